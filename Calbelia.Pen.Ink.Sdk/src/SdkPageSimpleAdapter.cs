/*
 * Adapts an SDK page to IImageGeneration. The constructor creates a throwaway handwritten-data
 * page and adapts it to the SDK IPage only to learn the concrete wrapper type, which it records as
 * the type this adapter accepts.
 */
using Calbelia.ExtensionInterface;
using IPage = Calbelia.Pen.Ink.Sdk.IPage;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Ink.Sdk
{
    internal class SdkPageSimpleAdapter : Calbelia.ExtensionInterface.SimpleAdapter
    {
        public SdkPageSimpleAdapter() : base()
        {
            this.AdaptationType = typeof(IImageGeneration);
            Calbelia.Pen.Ink.HandwrittenData.IPage page = Calbelia.Pen.Ink.HandwrittenData.Factory.CreatePage();
            this.InitialImplementationType = ((IPage)page.GetAdapter(typeof(IPage))).GetType();
        }

        public override object Adapt(object obj)
        {
            // IPage here is the SDK alias, so the PageImageGenerator constructor taking an SDK
            // page is chosen.
            return new PageImageGenerator((IPage)obj);
        }
    }
}
