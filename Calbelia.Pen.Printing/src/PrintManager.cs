using System;
using System.Drawing.Printing;
using System.Windows.Forms;

using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Printing
{
    /// <summary>
    /// This IO Shared class smooth all print process : Making page setup, printing, poping up print dialog,
    /// making cutom controls to the print dialog ...
    /// </summary>
    public class PrintManager
    {
        #region Constants & Attributes


        /// <summary>
        /// The print Job.
        /// </summary>
        protected PrintJob m_printJob;

        /// <summary>
        /// The page setup managaer
        /// </summary>
        protected IPageSetupManager m_pageSetupManager;

        /// <summary>
        /// The print setting manager.
        /// </summary>
        protected IPrintSettingsManager m_printSettingsManager;

        /// <summary>
        /// Is we print more than one document
        /// </summary>
        protected bool m_printMultiDoc;

        /// <summary>
        /// The documents to be printed.
        /// </summary>
        protected IDocument[] m_docs;

        /// <summary>
        /// The PS for multidoc
        /// </summary>
        private PageSetup m_pageSetup;

        #endregion

        #region Accessors


        /// <summary>
        /// Gets or sets the print controller of the current print job.
        /// </summary>
        public PrintController PrintController
        {
            get
            {
                return m_printJob.PrintController;
            }
            set
            {
                m_printJob.PrintController = value;
            }
        }

        /// <summary>
        /// Gets or sets the print manager of the current print job.
        /// </summary>
        public IPrintSettingsManager PrintSettingsManager
        {
            set
            {
                m_printSettingsManager = value;
            }
        }

        /// <summary>
        /// Gets or sets the page set up of the current print job.
        /// </summary>
        public IPageSetupManager PageSetupManager
        {
            set
            {
                m_pageSetupManager = value;
            }
        }


        /// <summary>
        /// Tells if the system has printers installed.
        /// </summary>
        /// Return false if the there is problem with printers.
        public static bool Available
        {
            get
            {
                bool printSystemAvailable = false;

                try
                {
                    // Enumerate printers
                    printSystemAvailable = PrinterSettings.InstalledPrinters.Count > 0;
                }
                catch
                {
                }

                return printSystemAvailable;
            }
        }

        /// <summary>
        /// Gets or sets if the print job use a thread when printing async.
        /// </summary>
        public bool UseThreadToPrint
        {
            get
            {
                return m_printJob.UseThreadToPrint;
            }
            set
            {
                m_printJob.UseThreadToPrint = value;
            }
        }


        /// <summary>
        /// Gets or sets the current page number.
        /// </summary>
        public int CurrentPageIndex
        {
            get
            {
                // The index is 0-based over the 1-based page number and is clamped to the print
                // range the same way.
                return m_printJob.CurrentPageNumber - 1;
            }
            set
            {
                m_printJob.CurrentPageNumber = value + 1;
            }
        }

        /// <summary>
        /// Gets or sets if we print multidocs
        /// </summary>
        public bool PrintMultiDoc
        {
            get
            {
                return m_printMultiDoc;
            }
            set
            {
                m_printMultiDoc = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Create a new <see cref="PrintManager"/>.
        /// </summary>
        /// <param name="aDoc">The document to print. Cannot be <see cref="null"/>.</param>
        /// <param name="pasm">Dialog box where the user can choose paper size, page setup and UI settings. Can be <see cref="null"/>.</param>
        /// <param name="prsm">Dialog box where the user can choose printer, rendering settings and UI settings. Can be <see cref="null"/>.</param>
        public PrintManager(IDocument aDoc, IPageSetupManager pasm, IPrintSettingsManager prsm)
        {
            // Only a document with pages is accepted. An empty one fails here even though PrintJob
            // alone would take it.
            Calbelia.Diagnostics.DesignByContract.Require.IsNotNull(aDoc, "aDoc");
            Calbelia.Diagnostics.DesignByContract.Require.IsTrue(aDoc.Pages.Count > 0, "The document must contain at least one page", typeof(ApplicationException));

            // First we create a print job with the document
            m_printJob = new PrintJob(aDoc);

            // Then we set the print job's attributes
            this.PageSetupManager = pasm;
            this.PrintSettingsManager = prsm;

            m_printMultiDoc = false;
        }

        /// <summary>
        /// Create a new <see cref="PrintManager"/>.
        /// </summary>
        /// <param name="docs">Documents to print. Cannot be <see cref="null"/>.</param>
        /// <param name="pasm">Dialog box where the user can choose paper size, page setup and UI settings. Can be <see cref="null"/>.</param>
        /// <param name="prsm">Dialog box where the user can choose printer, rendering settings and UI settings. Can be <see cref="null"/>.</param>
        public PrintManager(IDocument[] docs, IPageSetupManager pasm, IPrintSettingsManager prsm)
        {
            // A null array fails in the foreach. Each document must be non-null and contain pages.
            foreach (IDocument doc in docs)
            {
                Calbelia.Diagnostics.DesignByContract.Require.IsTrue(doc != null, "The document cannot be null", typeof(ApplicationException));
                Calbelia.Diagnostics.DesignByContract.Require.IsTrue(doc.Pages.Count > 0, "The document must contain at least one page", typeof(ApplicationException));
            }

            // In batch mode no PrintJob is made here. Properties that forward to m_printJob need
            // PageSetup or Print to run first.
            m_printMultiDoc = true;
            m_docs = docs;

            // Then we set the print job's attributes
            this.PageSetupManager = pasm;
            this.PrintSettingsManager = prsm;
        }


        #endregion

        /// <summary>
        /// In batch mode one page setup is kept and edited over and over, and every document takes
        /// its page settings from it. The first call uses a job for the first document only to get
        /// default values.
        /// </summary>
        public void PageSetup()
        {
            if (m_printMultiDoc == true)
            {
                if (m_pageSetupManager != null)
                {
                    if (m_pageSetup == null)
                    {
                        // This temporary job only provides the starting page setup, and Print
                        // replaces it.
                        m_printJob = new PrintJob(m_docs[0]);
                        m_pageSetup = m_pageSetupManager.CustomizePageSetup(m_printJob.PageSetup);
                    }
                    else
                    {
                        m_pageSetup = m_pageSetupManager.CustomizePageSetup(m_pageSetup);
                    }
                }
            }
            else
            {
                // Is there an IOPageSetupManager for this document to be generated ?
                if (m_pageSetupManager != null)
                {
                    // Call the pagesetup right now.
                    m_printJob.PageSetup = m_pageSetupManager.CustomizePageSetup(m_printJob.PageSetup);
                }
            }
        }

        /// <summary>
        /// Prints the document.
        /// </summary>
        public void Print()
        {
            // This function can be call by the IO 3.x for opening their own print dialog.
            // For this reason we test if the user click on cancel and stop processing if he does.
            if (m_printMultiDoc == true)
            {
                // The first document's dialog result is saved and later documents restore it, so
                // the user picks settings once for the batch.
                bool mustRestoreOriginalValues = true;
                PrintSettingsState originalPrintValues = null;

                foreach (IDocument doc in m_docs)
                {
                    // Make the current printjob
                    m_printJob = new PrintJob(doc);

                    // Newly intanciated so the UI treads will be called on the first parameter passing
                    // to our custom dialog ( wich will show the current pagerange
                    // So we do not want async printing to make the customdialog return before it will be opened.
                    m_printJob.UseThreadToPrint = false;

                    // Is there an IOPageSetupManager ?
                    if (m_pageSetup != null)
                        m_printJob.PrintSettings.PrintDocument.DefaultPageSettings = m_pageSetup.PrintDocument.DefaultPageSettings;

                    // Is there an IOPrintManager ?
                    if (m_printSettingsManager != null)
                    {
                        // We want to show the print properties check button only one time !
                        // So the first time (when ther'es more than once document to print)
                        // the user has the possibility to select this property.
                        // This checked propert, will be applyed on all the currently prented documents

                        if (mustRestoreOriginalValues == true)
                        {
                            // Only the first document shows the settings dialog. Its answer is
                            // saved right away and reused for the rest.
                            m_printJob.PrintSettings = m_printSettingsManager.CustomizePrintSettings(m_printJob.PrintSettings, m_printMultiDoc);

                            originalPrintValues = m_printJob.PrintSettings.Save();
                        }
                        else
                        {
                            // Restoring also brings back the first document's page bounds and range,
                            // so they are reset to this document's page count below.
                            m_printJob.PrintSettings.Restore(originalPrintValues);

                            // We want to zap the fact that the user has selected a range in page.
                            {
                                m_printJob.PrintSettings.PrintDocument.PrinterSettings.MinimumPage = 1;
                                m_printJob.PrintSettings.PrintDocument.PrinterSettings.MaximumPage = doc.Pages.Count;
                                m_printJob.PrintSettings.PrintDocument.PrinterSettings.PrintRange = System.Drawing.Printing.PrintRange.AllPages;
                                m_printJob.PrintSettings.PrintDocument.PrinterSettings.FromPage = 1;
                                m_printJob.PrintSettings.PrintDocument.PrinterSettings.ToPage = doc.Pages.Count;
                            }
                        }

                        // Cancel on the first dialog stops the whole batch. Later documents
                        // restore settings without Action, so its value carries over unchanged.
                        if (m_printJob.PrintSettings.Action == PrintSettings.ActionEnum.Cancel)
                        {
                            return;
                        }
                    }

                    // If the user didnt decide to cancel printing
                    // By Default the action is print
                    if (m_printJob.PrintSettings.Action == PrintSettings.ActionEnum.Print)
                        // We do printing
                        m_printJob.Print();

                    // This runs after each document, so from the second one on the saved values
                    // are reused and no dialog is shown.
                    mustRestoreOriginalValues = false;
                }

            }
            else
            {
                // Print Housekeeping, Does the user print with or without ?
                if (m_printSettingsManager != null)
                {
                    // Since there can be something else than just a printsetting dialog
                    // that can ask from a print or print preview from the PSManager
                    do
                    {
                        // The dialog is shown again after each preview, until the user picks
                        // Print, Cancel, or prints from the preview.
                        m_printJob.PrintSettings = m_printSettingsManager.CustomizePrintSettings(m_printJob.PrintSettings, m_printMultiDoc);
                        if (m_printJob.PrintSettings.Action == PrintSettings.ActionEnum.Preview)
                        {
                            // Printing from inside the preview sets Action to PrintFromPreview,
                            // and that ends the loop.
                            PrintPreview();
                        }
                        else if (m_printJob.PrintSettings.Action == PrintSettings.ActionEnum.Print) // Print the given file
                        {
                            break;
                        }
                    }
                    while ((m_printJob.PrintSettings.Action != PrintSettings.ActionEnum.Cancel) && (m_printJob.PrintSettings.Action != PrintSettings.ActionEnum.PrintFromPreview));

                }

                // Only print when it's needed
                if (m_printJob.PrintSettings.Action == PrintSettings.ActionEnum.Print)
                {
                    // A job printed from the preview has already gone out, and its Action is
                    // PrintFromPreview, so it is not printed twice here.
                    m_printJob.Print();
                }
            }
        }

        /// <summary>
        /// Opens up a print preview dialog.
        /// </summary>
        public void PrintPreview()
        {
            // Preview exists only for a single document, and in batch mode it does nothing.
            if (m_printMultiDoc == false)
                m_printJob.PrintPreview();
        }

        protected static Diagnostics.Log.Log t = new Diagnostics.Log.Log();

    }
}
