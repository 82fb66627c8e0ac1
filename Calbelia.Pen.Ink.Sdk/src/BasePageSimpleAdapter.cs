/*
 * Adapts a handwritten-data page to IImageGeneration. The constructor creates a throwaway page
 * only to learn the concrete type the factory returns, and records it as the type this adapter
 * accepts.
 */
using Calbelia.ExtensionInterface;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Ink.Sdk
{
    internal class BasePageSimpleAdapter : Calbelia.ExtensionInterface.SimpleAdapter
    {
        public BasePageSimpleAdapter() : base()
        {
            this.AdaptationType = typeof(IImageGeneration);
            Calbelia.Pen.Ink.HandwrittenData.IPage page = Calbelia.Pen.Ink.HandwrittenData.Factory.CreatePage();
            this.InitialImplementationType = page.GetType();
        }

        public override object Adapt(object obj)
        {
            return new PageImageGenerator((Calbelia.Pen.Ink.HandwrittenData.IPage)obj);
        }
    }
}
