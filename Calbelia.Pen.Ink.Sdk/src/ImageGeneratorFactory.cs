/*
 * Creates the page or area image generator for an SDK page or area after rejecting null through
 * Require.
 */
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.Ink.Sdk
{
    public class ImageGeneratorFactory
    {
        public static IImageGeneration Create(Calbelia.Pen.Ink.Sdk.IPage page)
        {
            Require.IsNotNull(page, "page");

            return new PageImageGenerator(page);
        }

        public static IImageGeneration Create(Calbelia.Pen.Ink.Sdk.IArea area)
        {
            Require.IsNotNull(area, "area");

            return new AreaImageGenerator(area);
        }
    }
}
