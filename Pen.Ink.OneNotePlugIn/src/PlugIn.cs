/*
 * Handles the plug-in's export action. Run checks the action id, resolves the selection through a
 * dialog-backed helper and exports the selection to OneNote. The export runs on a separate STA
 * thread while the caller waits on Join; the selection, tag info and any exception pass between
 * the two threads through instance fields. The constructor sets the static Instance and Dispose
 * clears it, and the page classes log through it.
 */
using System;
using System.Windows.Forms;
using System.Threading;

using Calbelia.ApplicationInterfacers;
using Calbelia.PlugIns;

using Calbelia.Pen.Ink.Sdk;
using Calbelia.Pen.Ink.PlugIns.Utilities;

namespace Calbelia.Pen.Ink.PlugIns.OneNote
{
	/// <summary>
	/// Summary description for PlugIn.
	/// </summary>
	public class PlugIn : AbstractPlugIn
	{
        #region Public Methods and Constructors

        public PlugIn(IPlatform platform)
            : base(platform)
        {
            m_instance = this;
        }

        ~PlugIn()
        {
            Dispose(false);
        }
        #endregion

        #region Public Properties
        public static PlugIn Instance
        {
            get
            {
                return m_instance;
            }
        }

        #endregion

        #region Public Methods
        public override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(Boolean disposing)
        {
            m_instance = null;
        }

        /// <summary>
        /// Always returns null. Errors, including those rethrown from the worker thread, are logged
        /// and not passed on to the host.
        /// </summary>
        public override object Run(IAction action, ISelection selection, object[] parameters)
		{
			try
			{
                ISelectionHelper helper = new SelectionHelper(new ExportDataDialog());
                ISelection actualSelection = null;
                IExportContext exportContext = null;
                ITagInfo info = null;

                // Tag info is taken only from an IExportContext in the first parameter. Otherwise
                // it stays null and the pages fall back to the recognition text stored in the ink.
                if (parameters != null && parameters.Length > 0 && parameters[0] is IExportContext)
                {
                    exportContext = parameters[0] as IExportContext;
                    info = exportContext.TagInfo;
                }

                if (action.Id == "CreateOneNoteDocument")
                {
                    // The helper may replace the export context by ref. A null selection ends the
                    // action without exporting.
                    actualSelection = helper.GetActualSelection(selection, ref exportContext);
                    if (actualSelection == null)
                    {
                        return null;
                    }
                    this.CreateOneNoteDocument(actualSelection, info);
                }
                else
                {
                    Platform.LogMessage(true, String.Format("Failed to run action: Id = '{0}' is unknown.", action.Id));
                }
			}
			catch(OneNotePlugInException oope)
			{
				Platform.LogMessage(true, oope.Message);
			}
			catch(System.Exception ex)
			{
				Platform.LogMessage(true, ex.Message);
			}
			
			return null;
		}
        #endregion

        #region Private Methods
        
        private void CreateOneNoteDocument(ISelection selection, ITagInfo info)
        {
            // If OneNote is not installed, nothing happens and nothing is logged.
            if (MicrosoftOneNote.IsInstalled)
            {
                // The ThreadStart delegate takes no arguments, so its inputs are handed over in
                // fields, and the exception is reset so that a failure from an earlier run is not
                // rethrown.
                m_selection = selection;
                m_info = info;
                m_threadException = null;

                Thread thread = new Thread(new ThreadStart(this.ThreadCreateOneNoteDocument));
                thread.ApartmentState = ApartmentState.STA;
                thread.Start();

                thread.Join();

                // Errors raised on the export thread are passed back so the caller can handle them.
                if (m_threadException != null)
                {
                    throw m_threadException;
                }
            }
       }

        /// <summary>
        /// Sets the UI culture on the new thread so that resource strings are localized. The
        /// section, and with it the temp images, is disposed only after Import and NavigateToPage
        /// have run.
        /// </summary>
        private void ThreadCreateOneNoteDocument()
        {
            Configuration.SetCurrentUICulture();
            try
            {
            using (MicrosoftOneNote oneNote = new MicrosoftOneNote())
            {
                ISelectedItem[] selItems = m_selection.SelectedItems;

                using (OneNoteSection section = new OneNoteSection())
                {
                    foreach (ISelectedItem selItem in selItems)
                    {
                        section.AddDocument(selItem.Object as IDocument, m_info);
                    }

                    oneNote.Import(section);
                    oneNote.NavigateToPage(section);
                }
            }
            }
            catch (System.Exception ex)
            {
                // The exception is stored rather than thrown, because an exception escaping the
                // thread's start method would not reach CreateOneNoteDocument.
                m_threadException = ex;
            }
        }

        #endregion

        #region Private Fields
        private ISelection m_selection;
        private ITagInfo m_info;
        private System.Exception m_threadException;
        static private PlugIn m_instance = null;
        #endregion

	}
}
