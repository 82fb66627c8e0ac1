using System;
using System.Drawing.Printing;

namespace Calbelia.Pen.Printing
{
    /// <summary>
    /// This class is encapsulate all the parameters which can be configured in the print setting dialog ( <see cref="PrintSettingsForm"/> )
    /// </summary>
    public class PrintSettings
    {


        /// <summary>
        /// When <see cref="PrinterSettings.PrintRange"/> is equal to <see cref="PrintRange.CurrentPage"/>, this attribute contains the index of
        /// the page to be printed.
        /// This attribute is restricted to the bounds of the document.
        /// Databinding works with this attribute accessed by the property <see cref="CurrentPage"/>
        /// </summary>
        protected int m_currentPage;

        /// <summary> 
        /// The Document choosen to print.
        /// Databinding works with this attribute accessed by the property <see cref="PrintDocument"/>
        /// </summary>
        protected PrintDocument m_printDocument;

        /// <summary>
        /// Choosing to print a full page ( see <see cref="PrintSettings.PrintWhatEnum.FullPage" />) or
        /// an handout ( see <see cref="PrintSettings.PrintWhatEnum.Handout" />)
        /// Databinding works with this attribute accessed by the property <see cref="PrintWhat"/>
        /// </summary>
        protected PrintWhatEnum m_printWhat;

        /// <summary>
        /// Choosing an action among : print now, print preview, cancel, ...
        /// Please refer to our IOPScustomdialog box to find the meaning of <see cref="PrintSettings.ActionEnum.Print"/> ,  <see cref="PrintSettings.ActionEnum.Cancel"/>
        /// Databinding works with this attribute accessed by the property <see cref="Action"/>
        /// </summary>
        protected ActionEnum m_action;

        /// <summary>
        /// Dower we print background ( background image and handwritting)
        /// Databinding works with this attribute accessed by the property <see cref="PrintBackground"/>
        /// </summary>
        protected bool m_printBackground;

        /// <summary>
        /// Dower we must draw a frame around background and handwritting
        /// Databinding works with this attribute accessed by the property <see cref="PrintFrame"/>
        /// </summary>
        protected bool m_printFrame;

        /// <summary>
        /// Dower we must print the document properties
        /// Databinding works with this attribute accessed by the property <see cref="PrintProperties"/>
        /// </summary>
        protected bool m_printProperties;

        /// <summary>
        /// Dower we print to a printer or to a file 
        /// Databinding works with this attribute accessed by the property <see cref="PrintToFile"/>
        /// Not used yet
        /// </summary>
        protected bool m_printToFile;

        /// <summary>
        /// Dower we use original bounds of a page size or bounds calculated by the SDK.
        /// </summary>
        protected UsePhysicalPageBoundsEnum m_usePhysicalPageBounds;
        
        
        #region Action Enums

        /// <summary>
        /// This Enum work for the dialog <see cref="PrintSettingsForm"/>
        /// </summary>
        public enum ActionEnum
        {
            /// <summary>
            /// Choosing to print the document (See button Print in the Dialog box)
            /// </summary>
            Print = 0x00,

            /// <summary>
            /// Cancel the print.
            /// </summary>
            Cancel = 0x01,

            /// <summary>
            /// Preview the print.
            /// </summary>
            Preview = 0x02,

            /// <summary>
            /// Print after preview.
            /// </summary>
            PrintFromPreview = 0x03,
        }

        #endregion

        #region PrintWModeFhat Enums

        /// <summary>
        /// This Enum work for the dialog <see cref="PrintSettingsForm"/>
        /// </summary>
        public enum PrintWhatEnum
        {

            /// <summary>
            /// Printing a full page.
            /// </summary>
            FullPage = 0x00,

            /// <summary>
            /// Printing an handout ( with several virtual page on a physical sheet of paper)
            /// </summary>
            Handout = 0x01
        }

        #endregion

        #region usePhysicalPageBounds Enums

        /// <summary>
        /// All options for UsePhysicalPageBounds setting.
        /// </summary>
        public enum UsePhysicalPageBoundsEnum
        {
            /// <summary>
            /// Don't ask, always calculate our own page bounds.
            /// </summary>
            NeverAsk = 0x00,

            /// <summary>
            /// Uses the bounds of the physical page.
            /// </summary>                            
            Yes = 0x01,

            /// <summary>
            /// Uses calcualted ordinary page bounds (See <see cref="PageSize"/>.
            /// </summary>
            No = 0x02,
        }
        #endregion

        #region Attributes accessors

        /// <summary> 
        /// The Document choosen to print.
        /// </summary>
        public PrintDocument PrintDocument
        {
            get
            {
                return m_printDocument;
            }
            set
            {
                m_printDocument = value;
            }
        }

        /// <summary>
        /// Gets or Sets the number of the current page.
        /// </summary>
        public int CurrentPage
        {
            get
            {
                return m_currentPage;
            }
            set
            {
                m_currentPage = value;
            }
        }


        /// <summary>
        /// Gets or sets what to print.
        /// </summary>
        public PrintWhatEnum PrintWhat
        {
            get
            {
                return m_printWhat;
            }
            set
            {
                m_printWhat = value;
            }
        }

        /// <summary>
        /// Gets or sets the action chosen by the user.
        /// </summary>
        public ActionEnum Action
        {
            get
            {
                return m_action;
            }
            set
            {
                m_action = value;
            }
        }


        /// <summary>
        /// Gets or sets whether the background will be printed.
        /// </summary>
        public bool PrintBackground
        {
            get
            {
                return m_printBackground;
            }
            set
            {
                m_printBackground = value;
            }
        }

        /// <summary>
        /// Gets or sets whether a frame will be drawn around background and handwritting on the printed document.
        /// </summary>
        public bool PrintFrame
        {
            get
            {
                return m_printFrame;
            }
            set
            {
                m_printFrame = value;
            }
        }

        /// <summary>
        /// Gets or sets whether a page with document properties will be printed at the end of the document.
        /// </summary>
        public bool PrintProperties
        {
            get
            {
                return m_printProperties;
            }
            set
            {
                m_printProperties = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the document should be printed into a file instead of a printer.
        /// </summary>
        /// Not Used in this implementation of the PrintDialog
        public bool PrintToFile
        {
            get
            {
                return m_printToFile;
            }
            set
            {
                m_printToFile = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the physical page bounds or the calculated page bounds are used.
        /// </summary>
        public UsePhysicalPageBoundsEnum UsePhysicalPageBounds
        {
            get
            {
                return m_usePhysicalPageBounds;
            }
            set
            {
                m_usePhysicalPageBounds = value;
            }
        }

        #endregion

        /// <summary>
        /// Constructor. Attach provided <see cref="PrintSettings"/> instance to view printerSettings, if not null,
        /// Give default value to all fields.
        /// </summary>
        /// <param name="printDocument">The PrintDocument associated with this print page</param>
        public PrintSettings(PrintDocument printDocument)
        {
            m_printDocument = printDocument;
            // CurrentPage is 1-based.
            this.CurrentPage = 1;
            this.PrintWhat = PrintWhatEnum.FullPage;
            // Action starts as Print, so with no settings manager PrintManager.Print prints right
            // away.
            this.Action = ActionEnum.Print;
            this.PrintBackground = true;
            this.PrintFrame = false;
            this.PrintProperties = false;
            this.PrintToFile = false;
            // NeverAsk makes onPrintPage ask the user the first time a page is larger than its
            // physical bounds.
            this.UsePhysicalPageBounds = UsePhysicalPageBoundsEnum.NeverAsk;
        }


        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="ps">A print settings</param>
        public PrintSettings(PrintSettings ps)
        {
            // Action is not copied, so a copy always starts with Print. The PrintDocument is
            // shared with the original.
            m_currentPage = ps.CurrentPage;
            m_printDocument = ps.PrintDocument;
            m_printWhat = ps.PrintWhat;
            m_printBackground = ps.PrintBackground;
            m_printFrame = ps.PrintFrame;
            m_printProperties = ps.PrintProperties;
            m_printToFile = ps.PrintToFile;
            m_usePhysicalPageBounds = ps.UsePhysicalPageBounds;
        }

        /// <summary>
        /// Method used to snapshot the <see cref="PrintSettings"/> between printing sessions.
        /// This state can be restored any time, when <see cref="Restore(PrintSettingsState)"/> method is called
        /// </summary>
        /// <returns></returns>
        public PrintSettingsState Save()
        {
            return new PrintSettingsState(this);
        }

        /// <summary>
        /// Method used to reset the <see cref="PrintSettings"/> back to the values saved when you called the <see cref="Save()"/> method
        /// </summary>
        /// <param name="pss"></param>
        public void Restore(PrintSettingsState pss)
        {
            // PrinterSettings
            PrintDocument.PrinterSettings.Duplex = pss.Duplex;
            // Printer options, page range and orientation are written back into the shared
            // PrintDocument, not into this object.
            PrintDocument.PrinterSettings.Collate = pss.Collate;
            PrintDocument.PrinterSettings.Copies = pss.Copies;
            PrintDocument.PrinterSettings.FromPage = pss.FromPage;
            // MaximumPage is restored before ToPage, and MinimumPage before FromPage. Callers such
            // as PrintManager set the page bounds again afterwards for each document.
            PrintDocument.PrinterSettings.MaximumPage = pss.MaximumPage;
            PrintDocument.PrinterSettings.MinimumPage = pss.MinimumPage;
            PrintDocument.PrinterSettings.PrintRange = pss.PrintRange;
            PrintDocument.PrinterSettings.PrintToFile = pss.PrintToFile;
            PrintDocument.PrinterSettings.ToPage = pss.ToPage;

            PrintDocument.DefaultPageSettings.Landscape = pss.Landscape;

            // Print Settings
            this.PrintWhat = pss.PrintWhat;
            this.PrintBackground = pss.PrintBackground;
            this.PrintFrame = pss.PrintFrame;
            this.PrintProperties = pss.PrintProperties;
            this.UsePhysicalPageBounds = pss.UsePhysicalPageBounds;
        }

        /// <summary>
        /// Create a copy of the print settings. Useful if multiple documents are printed,
        /// where each document has different print settings.
        /// </summary>
        /// <returns></returns>
        public PrintSettings Clone()
        {
            // Clone shares the PrintDocument, so printer settings changed on the clone also show
            // up on the original.
            return new PrintSettings(this);
        }
    }
}
