/*
 * Sets the image-output contract for a page or area: three option flags plus bitmap and metafile
 * methods. An implementation may ignore the setter of any flag it fixes.
 */
using System.Drawing;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.ExtensionInterface;

namespace Calbelia.Pen.Ink.Sdk
{
    public interface IImageGeneration: IAdaptable
    {
        bool Crop { get; set; }
        bool IncludePaperBackground { get; set; }
        bool IncludePageComments { get; set; }

        Bitmap GetBitmap();
        Bitmap GetBitmap(float resolution);
        Bitmap GetBitmap(Size maxSize);

        System.Drawing.Imaging.Metafile GetMetafile();
        System.Drawing.Imaging.Metafile GetMetafile(Size maxSize);
    }
}
