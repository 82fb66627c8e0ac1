/*
 * Adapts an SDK area to IImageGeneration. The constructor creates a throwaway handwritten-data
 * area and adapts it to the SDK IArea only to learn the concrete wrapper type, which it records as
 * the type this adapter accepts.
 */
using Calbelia.ExtensionInterface;
using IArea = Calbelia.Pen.Ink.Sdk.IArea;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Ink.Sdk
{
    internal class SdkAreaSimpleAdapter : Calbelia.ExtensionInterface.SimpleAdapter
    {
        public SdkAreaSimpleAdapter() : base()
        {
            this.AdaptationType = typeof(IImageGeneration);
            Calbelia.Pen.Ink.HandwrittenData.IArea area = Calbelia.Pen.Ink.HandwrittenData.Factory.CreateArea("dummyname", "dummytype", new System.Drawing.Rectangle(0, 0, 1, 1));
            this.InitialImplementationType = ((IArea)area.GetAdapter(typeof(IArea))).GetType();
        }

        public override object Adapt(object obj)
        {
            // IArea here is the SDK alias, so the AreaImageGenerator constructor taking an SDK
            // area is chosen, and it converts the area back to handwritten data.
            return new AreaImageGenerator((IArea)obj);
        }
    }
}
