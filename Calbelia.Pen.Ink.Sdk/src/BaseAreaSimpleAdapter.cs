/*
 * Adapts a handwritten-data area to IImageGeneration. The constructor creates a throwaway 1-by-1
 * area only to learn the concrete type the factory returns, and records it as the type this
 * adapter accepts.
 */
using Calbelia.ExtensionInterface;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Ink.Sdk
{
    internal class BaseAreaSimpleAdapter : Calbelia.ExtensionInterface.SimpleAdapter
    {
        public BaseAreaSimpleAdapter() : base()
        {
            this.AdaptationType = typeof(IImageGeneration);
            Calbelia.Pen.Ink.HandwrittenData.IArea area = Calbelia.Pen.Ink.HandwrittenData.Factory.CreateArea("dummyname", "dummytype", new System.Drawing.Rectangle(0, 0, 1, 1));
            this.InitialImplementationType = area.GetType();
        }

        public override object Adapt(object obj)
        {
            // The cast throws InvalidCastException when obj is not a handwritten-data IArea.
            return new AreaImageGenerator((Calbelia.Pen.Ink.HandwrittenData.IArea)obj);
        }
    }
}
