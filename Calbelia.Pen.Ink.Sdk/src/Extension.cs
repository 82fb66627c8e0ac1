/*
 * Initialize registers four adapters with AdapterManager, a base and an SDK adapter for areas and
 * the same pair for pages, so that both the handwritten-data and the SDK forms of areas and pages
 * can be adapted to IImageGeneration.
 */
using Calbelia.Diagnostics;
using static Calbelia.ExtensionInterface.Platform;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Ink.Sdk
{
    public class Extension
    {
        public static void Initialize()
        {
            RegisterAreaSimpleAdapters();
            RegisterPageSimpleAdapters();
        }

        private static void RegisterAreaSimpleAdapters()
        {
            AdapterManager.RegisterAdapter(new BaseAreaSimpleAdapter());
            AdapterManager.RegisterAdapter(new SdkAreaSimpleAdapter());
        }

        private static void RegisterPageSimpleAdapters()
        {
            AdapterManager.RegisterAdapter(new BasePageSimpleAdapter());
            AdapterManager.RegisterAdapter(new SdkPageSimpleAdapter());
        }
    }
}
