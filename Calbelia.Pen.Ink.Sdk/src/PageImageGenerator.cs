/*
 * Renders a whole page to a bitmap or metafile by building a fresh PageEditor image generator on
 * every call. The constructors default to paper background on, comments on and cropping off; the
 * SDK-page constructor first converts the page to its handwritten-data form through GetAdapter.
 * The Crop and IncludePageComments setters discard their values, so these flags keep their
 * constructor defaults. Only IncludePaperBackground can be changed, and GetImageGenerator reads it
 * on each call, so a change applies to the next image.
 */
using System;
using System.Drawing;
using Calbelia.ExtensionInterface;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.PageEditor;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.Ink.Sdk
{
    /// <summary>
    /// This class provide image generation utilities
    /// </summary>
    internal class PageImageGenerator : ImageGenerator
    {
        #region creators

        private PageImageGenerator()
            : base()
        {
        }

        public PageImageGenerator(Calbelia.Pen.Ink.HandwrittenData.IPage page)
            : this()
        {
            m_page = page;

            base.IncludePaperBackground = true;
            base.IncludePageComments = true;
            base.Crop = false;
        }

        /// <summary>
        /// The SDK page is converted through its adapter; a null page is passed on as null rather
        /// than converted.
        /// </summary>
        public PageImageGenerator(Calbelia.Pen.Ink.Sdk.IPage page)
            : this(page != null ? (Calbelia.Pen.Ink.HandwrittenData.IPage)page.GetAdapter(typeof(Calbelia.Pen.Ink.HandwrittenData.IPage)) : null)
        {
        }

        #endregion //creators

        #region implementation of ImageGenerator (abstract class PageEditor)

        public override Bitmap GetBitmap()
        {
            return  GetImageGenerator().GetBitmap();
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
            // Both dimensions must be positive, so a size such as 100 by 0 is rejected with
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
            Require.IsTrue(maxSize.Width > 0 && maxSize.Height> 0, "maxSize parameter", typeof(ArgumentOutOfRangeException));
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
            // The setter discards the value, so Crop keeps the false set by the constructor and
            // pages are always drawn at full document extent.
            set
            {
            }
        }

        public override bool IncludePaperBackground
        {
            get
            {
                return base.IncludePaperBackground;
            }
            set
            {
                base.IncludePaperBackground = value;
            }
        }

        public override bool IncludePageComments
        {
            get
            {
                return base.IncludePageComments;
            }
            // The setter discards the value, so the flag keeps the true set by the constructor.
            set
            {
            }
        }

        #endregion //implementation of IImageGeneration (local interface)

        #region Helpers

        private Calbelia.Pen.Ink.HandwrittenData.IPage Page
        {
            get { return m_page; }
        }

        private Calbelia.Pen.PageEditor.ImageGenerator GetImageGenerator()
        {
            // Without background, a DrawingManager is built for the page and its BackgroundImage
            // cleared, and the generator draws from that manager; with background, the generator
            // draws from the page itself.
            if (IncludePaperBackground == false)
            {
                DrawingManager manager = new DrawingManager(Page);
                manager.BackgroundImage = null;
                return new Calbelia.Pen.PageEditor.ImageGenerator(manager);
            }
            else
            {
                return new Calbelia.Pen.PageEditor.ImageGenerator(Page);
            }
        }

        private Calbelia.Pen.Ink.HandwrittenData.IPage m_page;

        #endregion //Helpers
    }
}
