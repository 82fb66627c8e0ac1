/*
 * Renders one handwritten area to a bitmap or metafile by building a fresh PageEditor image
 * generator on every call. The constructors default to no paper background, no page comments and
 * cropping on; the SDK-area constructor first converts the area to its handwritten-data form
 * through GetAdapter. Each output method goes through GetImageGenerator, which reads the current
 * Crop and IncludePageComments values, so changing them affects the next image produced.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Calbelia.ExtensionInterface;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.PageEditor;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.Ink.Sdk
{
    internal class AreaImageGenerator : ImageGenerator
    {
        #region creators

        private AreaImageGenerator()
            : base()
        {
        }

        public AreaImageGenerator(Calbelia.Pen.Ink.HandwrittenData.IArea area)
            : this()
        {
            m_area = area;

            base.IncludePaperBackground = false;
            base.IncludePageComments = false;
            base.Crop = true;
        }

        /// <summary>
        /// The SDK area is converted through its adapter; a null area is passed on as null rather
        /// than converted.
        /// </summary>
        public AreaImageGenerator(Pen.Ink.Sdk.IArea area)
            : this(area != null ? (Calbelia.Pen.Ink.HandwrittenData.IArea)area.GetAdapter(typeof(Calbelia.Pen.Ink.HandwrittenData.IArea)) : null)
        {
        }
        #endregion //creators

        #region implementation of ImageGenerator (abstract class PageEditor)

        public override Bitmap GetBitmap()
        {
            return GetImageGenerator().GetBitmap();
        }

        public override Bitmap GetBitmap(float resolution)
        {
            // Resolution must be strictly greater than zero; Require raises
            // ArgumentOutOfRangeException otherwise.
            Require.IsTrue(resolution > 0, "resolution parameter must be positive.", typeof(ArgumentOutOfRangeException));
            return GetImageGenerator().GetBitmap(resolution);
        }

        public override Bitmap GetBitmap(Size maxSize)
        {
            // Both dimensions must be positive, so a size such as 0 by 100 is rejected with
            // ArgumentOutOfRangeException.
            Require.IsTrue(maxSize.Width > 0 && maxSize.Height > 0, "maxSize parameter", typeof(ArgumentOutOfRangeException));
            return GetImageGenerator().GetBitmap(maxSize);
        }

        public override System.Drawing.Imaging.Metafile GetMetafile()
        {
            return GetImageGenerator().GetMetafile();
        }

        public override System.Drawing.Imaging.Metafile GetMetafile(Size maxSize)
        {
            Require.IsTrue(maxSize.Width > 0 && maxSize.Height > 0, "maxSize parameter", typeof(ArgumentOutOfRangeException));
            return GetImageGenerator().GetMetafile(maxSize);
        }

        #endregion //implementation of ImageGenerator (abstract class PageEditor)

        #region implementation of IImageGeneration (local interface)

        public override bool Crop
        {
            get
            {
                return base.Crop;
            }
            set
            {
                base.Crop = value;
            }
        }

        public override bool IncludePaperBackground
        {
            get
            {
                return base.IncludePaperBackground;
            }
            // The setter discards the value, so the flag keeps the false set by the constructor
            // and area images are drawn without paper background.
            set
            {
            }
        }

        public override bool IncludePageComments
        {
            get
            {
                return base.IncludePageComments;
            }
            set
            {
                base.IncludePageComments = value;
            }
        }

        #endregion //implementation of IImageGeneration (local interface)

        #region Helpers

        private Calbelia.Pen.Ink.HandwrittenData.IArea Area
        {
            get { return m_area; }
        }

        private Calbelia.Pen.PageEditor.ImageGenerator GetImageGenerator()
        {
            Calbelia.Pen.PageEditor.ImageGenerator imagegenerator;
            // With comments off or none on the page, the area is drawn directly; otherwise a
            // temporary page is built so the page comments can be drawn together with the area's
            // ink.
            if ((IncludePageComments == false) || (Area.Page.Comments.Count == 0))
            {
                imagegenerator = new Calbelia.Pen.PageEditor.ImageGenerator(Area);
                // Content bounds are used only when Crop is on and the area has at least one
                // layer; an area with zero layers falls back to Document bounds even with Crop on.
                imagegenerator.ImageSettings.DrawingContext.Bounds = Crop && Area.Layers.Count > 0 ? DrawingContext.BoundsType.Content : DrawingContext.BoundsType.Document;
            }
            else
            {
                Calbelia.Pen.Ink.HandwrittenData.IPage page = Calbelia.Pen.Ink.HandwrittenData.Factory.CreatePage();
                Calbelia.Pen.Ink.HandwrittenData.IArea tempArea = Calbelia.Pen.Ink.HandwrittenData.Factory.CreateArea(Area.Name, Area.Type, Area.Bounds);
                page.Areas.Add(tempArea);
                page.InsertStrokes(Area.Strokes, tempArea, 0);
                page.Comments.AddRange(Area.Page.Comments);

                imagegenerator = new Calbelia.Pen.PageEditor.ImageGenerator(page);
                // Unlike the direct branch, no layer count is checked here, so Crop alone selects
                // Content bounds.
                imagegenerator.ImageSettings.DrawingContext.Bounds = Crop ? DrawingContext.BoundsType.Content : DrawingContext.BoundsType.Document;
            }

            return imagegenerator;
        }

        private Calbelia.Pen.Ink.HandwrittenData.IArea m_area;

        #endregion //Helpers
    }
}
