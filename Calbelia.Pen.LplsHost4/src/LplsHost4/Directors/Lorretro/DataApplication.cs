/*
 * Serves as a COM-visible data application for the Lorretro infrastructure. It reports the pen
 * data categories it accepts as one semicolon-separated string, and it logs each notification and
 * forwards it with its arguments unchanged to the shared Engine instance.
 */
namespace Calbelia.Pen.LplsHost4.Directors.Lorretro
{
    using Evmetix.Lorretro.PC_infrastructure;
    using Device.Server;
    using Diagnostics.Log;
    using System.Runtime.InteropServices;
    using System;

    [Guid("526DDD7D-BFAF-4174-848A-1C2C131EC6EE")]
    public class DataApplication : IDataApplication
    {
        [NonSerialized]
        private static Log Log = new Log();

        public string Category
        {
            get
            {
                Log.MethodEntry(new object[0]);
                return "evmetix::notepad;evmetix::unknown;evmetix::note";
            }
        }

        public void Notify(string penId, string category, object addresses, int syncID)
        {
            Log.MethodEntry(new object[] { penId, category, addresses, syncID });
            Engine.Instance.LplsNotifyDataApplication(penId, category, addresses, syncID);
        }
    }
}
