/*
 * Holds the three image option flags as plain fields behind virtual properties. The flags start
 * false; the page and area generators set their own defaults in their constructors and override
 * the properties so that some setters are ignored. The output methods are abstract, so each
 * subclass builds its own image.
 */
using System.Drawing;
using Calbelia.Diagnostics;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.ExtensionInterface;

namespace Calbelia.Pen.Ink.Sdk
{
    internal abstract class ImageGenerator : AdaptableObject, IImageGeneration
    {
        #region Abstract methods and Properties

        public abstract Bitmap GetBitmap();
        public abstract Bitmap GetBitmap(float resolution);
        public abstract Bitmap GetBitmap(Size maxSize);

        public abstract System.Drawing.Imaging.Metafile GetMetafile();
        public abstract System.Drawing.Imaging.Metafile GetMetafile(Size maxSize);
        #endregion //Abstract methods and Properties

        #region Implementation of IImageGeneration

        /// <summary>
        /// These properties are virtual so that a subclass can fix a flag by overriding its setter
        /// to discard the value.
        /// </summary>
        public virtual bool Crop
        {
            get { return m_crop; }
            set { m_crop = value; }
        }

        public virtual bool IncludePaperBackground
        {
            get { return m_includeBackground; }
            set { m_includeBackground = value; }
        }

        public virtual bool IncludePageComments
        {
            get { return m_includeComments; }
            set { m_includeComments = value; }
        }

        #endregion //Implementation of IImageGeneration

        #region Data Members

        private bool m_crop;
        private bool m_includeBackground;
        private bool m_includeComments;
        #endregion //Data Members
    }
}
