using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;

using Calbelia.Configuration;
using Calbelia.Configuration.Registry;
using Calbelia.PlugIns;

using Microsoft.Ink;                    // Used for InkCollector/StrokeCollection/Strokes

using Calbelia.Pen.Ink.PlugIns.Utilities;
using Calbelia.Pen.Ink.Sdk;

namespace Calbelia.Pen.Ink.PlugIns.Journal
{
    /// <summary>
    /// Journal PlugIn.
    /// </summary>
    public partial class PlugIn : AbstractPlugIn
    {
        #region [Private variables]

        const string JournalAppPathKey = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\Journal.exe\\";
        const string InkCollectorClsId = "{43FB1553-AD74-4EE8-88E4-3E6DAAC915DB}";

        InkCollector    m_inkCollector;
        Form            m_form;
        Graphics        m_graphics;
        string          m_journalAppPath;
        ISelection      m_selection;

        #endregion

        #region [Construction/Destruction]

        /// <summary>
        /// Initializes a new Journal PlugIn.
        /// </summary>
        /// <param name="platform">The platform.</param>
        public PlugIn(IPlatform platform) : base(platform)
        {
            m_inkCollector = new InkCollector();
            m_form = new Form();
            m_graphics = m_form.CreateGraphics();

            // Get the location of Journal
            IConfiguration config = new RegistryManager();
            // Holds an empty string when the registry value is absent.
            m_journalAppPath = config.GetString(JournalAppPathKey, String.Empty);
        }

        /// <summary>
        /// Frees resources and performs other cleanup operations before it is reclaimed by garbage collection.
        /// </summary>
        public override void Dispose()
        {
        }

        #endregion

        #region [Operation]

        /// <summary>
        /// This is the entry point of your plugin. For more details, care refers to the interface of IPlugin.Run(...)
        /// </summary>
        public override object Run(IAction action, ISelection selection, object[] parameters)
        {
            try
            {
                ISelectionHelper helper = new SelectionHelper(new ExportDataDialog());
                ISelection actualSelection = null;
                IExportContext exportContext = null;

                // Only the first parameter is used, and only when it is an IExportContext;
                // otherwise the helper receives null.
                if (parameters != null && parameters.Length > 0 && parameters[0] is IExportContext)
                {
                    exportContext = parameters[0] as IExportContext;
                }

                switch (action.Id)
                {
                    case "CreateJournalNote":
                        // The helper may replace exportContext through the ref argument. A null
                        // result ends the action without logging anything.
                        actualSelection = helper.GetActualSelection(selection, ref exportContext);
                        if (actualSelection == null)
                        {
                            return null;
                        }

                        CreateJournalNote(actualSelection);
                        break;

                    default:
                        // Unknown action ids are logged rather than thrown, and Run still returns
                        // null.
                        Platform.LogMessage(true, String.Format("Failed to run action: Id = '{0}' is unknown.", action.Id));
                        break;
                }
            }
            catch (JournalPlugInException jpiEx)
            {
                Platform.LogMessage(true, jpiEx.Message);
            }
            catch (Exception ex)
            {
                Platform.LogMessage(true, ex.Message);
            }

            return null;
        }

        #endregion

        #region [Journal method]

        private void CreateJournalNote(ISelection selection)
        {
            // Passed through a field because ThreadStart takes no argument.
            m_selection = selection;

            // Create the journal note as an apartment thread (necessary to use the COM threading model)
            Thread thread = new Thread(new ThreadStart(ThreadCreateJournalNote));
            thread.ApartmentState = ApartmentState.STA;
            thread.Start();
            // Join makes Run wait for the note, so the next call cannot overwrite m_selection
            // while the worker is reading it. Exceptions raised on the worker thread do not reach
            // Run's catch blocks.
            thread.Join();
        }
        #endregion
    }
}
