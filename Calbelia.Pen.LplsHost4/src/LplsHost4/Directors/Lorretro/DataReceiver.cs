/*
 * Acts as a COM-visible notification receiver that reports the same semicolon-separated categories
 * as the data applications; each notification's category and data are logged and handed to the
 * shared Engine instance.
 */
namespace Calbelia.Pen.LplsHost4.Directors.Lorretro
{
    using Evmetix.Notification;
    using Device.Server;
    using Diagnostics.Log;
    using System.Runtime.InteropServices;
    using System;

    [Guid("40F29A50-ED6A-49CD-8077-9210C8BAED95")]
    public class DataReceiver : IDataReceiver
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

        public void Notify(string cat, object inData)
        {
            Log.MethodEntry(new object[] { cat, inData });
            // Engine exceptions are not caught here and reach the caller.
            Engine.Instance.LplsNotifyDataReceiver(cat, inData);
        }
    }
}
