/*
 * Mirrors the Lorretro data application for the Lpls30 notification handler interface: same
 * categories, same logging and the same Engine call, so notifications from both interfaces reach
 * one engine path.
 */
namespace Calbelia.Pen.LplsHost4.Directors.Lpls30
{
    using Evmetix.Lpls30.NotificationHandler;
    using Device.Server;
    using Diagnostics.Log;
    using System.Runtime.InteropServices;
    using System;

    [Guid("D9A7DF74-6E68-4358-BBA9-473A3FEC1463")]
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
            // Nothing is validated here; null or unexpected arguments go to the engine as
            // received.
            Engine.Instance.LplsNotifyDataApplication(penId, category, addresses, syncID);
        }
    }
}
