/*
 * Starts the download service's plug-in platform by initializing it, registering the download
 * application id, scanning and then starting it, all in that order.
 */
using System;

using Calbelia.Diagnostics.Log;

using Calbelia.PlugIns.Core.Runtime;

using Calbelia.Pen.Ink.PlugIns;

namespace Calbelia.Pen.Ink.Download.Server
{
    public class DownloadController
    {
        public static void InitializePlugIns()
        {
            try
            {
                Log.MethodEntry();

                Calbelia.PlugIns.Core.Runtime.IApplicationPlatform platform = Calbelia.Pen.Ink.PlugIns.Platform.Initialize();

                platform.AddApplicationId("Calbelia.Pen.Download");

                platform.Scan();

                platform.Start();

            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, so callers such as Engine.Init carry on even
                // when plug-in startup fails.
                Log.Error(e);
            }
        }

        protected static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();
    }
}
