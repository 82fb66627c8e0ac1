using System.Drawing.Printing;

namespace Calbelia.Pen.Printing
{
    /// <summary>
    /// This class is encapsulate all the parameters which can be configured in the page setup dialog ( <see cref="PageSetupForm"/> )
    /// </summary>
    public class PageSetup
    {
        /// <summary>
        /// The print document. 
        /// Databinding works with this attribute accessed by the property <see cref="PrintDocument"/>
        /// </summary>
        protected PrintDocument m_printDocument;

        /// <summary>
        /// The header.
        /// Databinding works with this attribute accessed by the property <see cref="Header"/>
        /// </summary>
        protected HeaderFooter m_header;

        /// <summary>
        /// The footer.
        /// Databinding works with this attribute accessed by the property <see cref="Footer"/>
        /// </summary>
        protected HeaderFooter m_footer;

        /// <summary>
        /// Property to read or write the print document.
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
        /// Property to read or write the header.
        /// </summary>
        public HeaderFooter Header
        {
            get
            {
                return m_header;
            }
            set
            {
                m_header = value;
            }
        }

        /// <summary>
        /// Property to read or write the footer.
        /// </summary>
        public HeaderFooter Footer
        {
            get
            {
                return m_footer;
            }
            set
            {
                m_footer = value;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="printDocument">The <see cref="PrintDocument"/> associated with this page setup</param>
        public PageSetup(PrintDocument printDocument)
        {
            // The page setup shares the PrintDocument passed in, so margins, color and orientation
            // changed through it change that document directly.
            m_printDocument = printDocument;
            // Header and footer start as fresh objects so they are never null after this
            // constructor.
            m_header = new HeaderFooter();
            m_footer = new HeaderFooter();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="ps">A page setup</param>
        public PageSetup(PageSetup ps)
        {
            // This copy is shallow: the PrintDocument, header and footer are the same objects, so
            // changing the clone's page settings changes the original too. Use Save and Restore to
            // keep values apart.
            m_printDocument = ps.PrintDocument;
            m_header = ps.Header;
            m_footer = ps.Footer;
        }

        // State engine

        /// <summary>
        /// Method used to snapshot the <see cref="PageSetup"/>.
        /// This state can be restored any time, when <see cref="Restore(PageSetupState)"/> method is called
        /// </summary>
        /// <returns></returns>
        public PageSetupState Save()
        {
            // The snapshot copies color, orientation and the four margins by value, so later edits
            // to the document do not alter it.
            return new PageSetupState(this);
        }

        /// <summary>
        /// Method used to set the current status back to the one saved with a previous <see cref="PageSetupState"/>
        /// </summary>
        /// <param name="pss">A snapshot of a page setup</param>
        public void Restore(PageSetupState pss)
        {
            // Only color, orientation and margins come back from the snapshot; header, footer and
            // the PrintDocument reference are left as they are.
            PrintDocument.DefaultPageSettings.Color = pss.Color;
            PrintDocument.DefaultPageSettings.Landscape = pss.Landscape;
            // A new Margins object is built so the document never shares its margins with the
            // snapshot, and the snapshot can be restored again.
            PrintDocument.DefaultPageSettings.Margins = new Margins(pss.Margins.Left, pss.Margins.Right,
                                                        pss.Margins.Top, pss.Margins.Bottom);
        }

        /// <summary>
        /// Create and return an return identical <see cref="PageSetup"/> object.
        /// </summary>
        /// <returns>A copy of the current <see cref="PageSetup"/>.</returns>
        public PageSetup Clone()
        {
            // Clone goes through the shallow copy constructor, so the clone and this object share
            // PrintDocument, header and footer.
            return new PageSetup(this);
        }
    }
}
