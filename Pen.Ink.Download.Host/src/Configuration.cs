/*
 * Holds the host's static settings and its device engine extension hooks. The static constructor
 * initializes pen settings first, then opens the "Download" profile section and creates the ready
 * event from the extension id, so this setup runs before any member below is used. AttachDebugger
 * reads and writes one entry of that section. The other methods register or remove the extension
 * id with the device configuration and set the ready event.
 */
using System;
using Calbelia.Profile;
using Calbelia.Threading;
using Calbelia.Pen.Ink.Download.Server;

namespace Calbelia.Pen.Ink.Download.Host
{
    public class Configuration
    {
        [NonSerialized] private static readonly ISingleSectionProfile m_inkDownload;
        /// <summary>
        /// Created from the extension id by the device configuration, so it belongs to the
        /// "Pen.Ink.Download" extension; SignalDeviceEngineExtensionReady is the only place that
        /// sets it.
        /// </summary>
        [NonSerialized] private static readonly NamedManualResetEvent m_extensionReady;

        private class Constants
        {
            public class InkDownload
            {
                public const string Section      = "Download";
                public const string ExtensionId  = "Pen.Ink.Download";

                public class Entry
                {
                    public const string AttachDebugger      = "AttachDebugger";
                }
                public class Default
                {
                    public const bool   AttachDebugger      = false;
                }
            }
        }

        static Configuration()
        {
            Calbelia.Pen.Settings.Initialize();
            m_inkDownload = new SingleSectionProfile(ProfileRepository.CurrentProduct, Constants.InkDownload.Section);
            m_extensionReady = Calbelia.Pen.Device.Configuration.Extension.CreateReadyEvent(Constants.InkDownload.ExtensionId);
        }

        public static ISingleSectionProfile Profile
        {
            get {
                return m_inkDownload;
            }
        }

        public static bool AttachDebugger
        {
            // Gives false when the entry is absent, through the default constant.
            get { return m_inkDownload.GetValue(Constants.InkDownload.Entry.AttachDebugger, Constants.InkDownload.Default.AttachDebugger); }
            set { m_inkDownload.SetValue(Constants.InkDownload.Entry.AttachDebugger, value); }
        }

        public static void RegisterAsDeviceEngineExtension()
        {
            // Registers the extension id against the synchronizer service's Uri, which the device
            // engine resolves to the server's code base; Install and every launch both call this.
            Calbelia.Pen.Device.Configuration.SetExtensionRemoteUri(Constants.InkDownload.ExtensionId, Synchronizer.ServiceType.Uri);
        }

        public static void UnregisterAsDeviceEngineExtension()
        {
            // Undoes RegisterAsDeviceEngineExtension; the installer calls it before unregistering
            // the server.
            Calbelia.Pen.Device.Configuration.RemoveExtension(Constants.InkDownload.ExtensionId);
        }

        public static void SignalDeviceEngineExtensionReady()
        {
            // MainApp may call this twice: once after engine init and again in its finally block.
            m_extensionReady.Set();
        }
    }
}
