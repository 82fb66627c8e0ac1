using System;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.PageEditor;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Printing
{
    /// <summary>
    /// This class is the Calbelia.Pen.Ink's type of a basic printing class.
    /// </summary>
    public class PrintJob
    {
        /// <summary>
        /// The width of the frame pen.
        /// </summary>
        private const float FRAME_PEN_WIDTH = 2f;

        /// <summary>
        /// The space between two page images on the same sheet.
        /// </summary>
        private const float SPACE_BETWEEN_THUMBNAILS = 10f;

        /// <summary>
        /// The print document.
        /// </summary>
        protected PrintDocument m_prnDoc;

        /// <summary>
        /// The print controller.
        /// </summary>
        protected PrintController m_printController;

        /// <summary>
        /// This object holds all print settings, including the <see cref="PrintDocument"/> to which they are applied.
        /// </summary>
        protected PrintSettings m_printSettings;

        /// <summary>
        /// The ViewPage object. Defines the document, the page headers and footers and all related print settings.
        /// </summary>
        protected PageSetup m_pageSetup;

        /// <summary>
        /// The object that calculates rectangles where every page image should be drawn on the page.
        /// </summary>
        protected PrintHelper m_printHelper;

        /// <summary>       
        /// The document to be printed.
        /// </summary>
        protected IDocument m_doc;

        /// <summary>
        /// The number of the sheet we print right now.
        /// </summary>
        private int m_sheetNumber;

        /// <summary>
        /// The number of the currently printed page.
        /// </summary>
        private int m_startPageNumber;

        /// <summary>
        /// The last page number that should be printed in this range.
        /// </summary>
        private int m_endPageNumber;

        /// <summary>
        /// The current page number.
        /// </summary>
        private int m_currentPageNumber;

        /// <summary>        
        /// Stores the total number of sheets we have to print. 
        /// </summary>
        private int m_numberOfSheets;

        /// <summary>        
        /// This object is used to render the page images in color or in grayscale
        /// </summary>
        private ImageAttributes m_imageAttr;

        /// <summary>
        /// print preview dialog
        /// </summary>
        private PrintPreviewDialog m_ppd;

        /// <summary>
        /// Use a thread when printing async in the print capacity.
        /// Use no thread when printing async in the multidoc capacity
        /// </summary>
        private bool m_useThreadToPrint;

        /// <summary>
        /// The print controller.
        /// </summary>
        public PrintController PrintController
        {
            get
            {
                return m_printController;
            }
            set
            {
                m_printController = value;
            }
        }

        /// <summary>
        /// Calculates the total number of pages that user wants to print.
        /// </summary>
        protected int PagesCount
        {
            get
            {
                // Inclusive range count: FromPage 3 and ToPage 7 give 7 - (3 - 1) = 5 pages.
                return m_printSettings.PrintDocument.PrinterSettings.ToPage - (m_printSettings.PrintDocument.PrinterSettings.FromPage - 1);
            }
        }

        /// <summary>
        /// The ViewPage object. Defines the document, the page headers and footers and all related print settings.
        /// </summary>
        public PageSetup PageSetup
        {
            get
            {
                return m_pageSetup;
            }
            set
            {
                // Rejects null so onPrintPage and PrintHelper can read page settings without
                // checks.
                Calbelia.Diagnostics.DesignByContract.Require.IsTrue(value != null, "PageSetup property cannot be null", typeof(ApplicationException));
                m_pageSetup = value;
            }
        }

        /// <summary>
        /// This object holds all print settings, including the <see cref="PrintDocument"/> to which they are applied.
        /// </summary>
        public PrintSettings PrintSettings
        {
            get
            {
                return m_printSettings;
            }
            set
            {
                // Rejects null because every print step reads the PrintDocument and options
                // through this object.
                Calbelia.Diagnostics.DesignByContract.Require.IsTrue(value != null, "PrintSettings property cannot be null", typeof(ApplicationException));
                m_printSettings = value;
            }
        }

        /// <summary>
        /// Gets or sets if the print job use a thread when printing async.
        /// </summary>
        public bool UseThreadToPrint
        {
            get
            {
                return m_useThreadToPrint;
            }
            set
            {
                m_useThreadToPrint = value;
            }
        }

        /// <summary>
        /// Gets or sets the current page number.
        /// </summary>
        public int CurrentPageNumber
        {
            get
            {
                return m_currentPageNumber;
            }
            set
            {
                // The value is clamped into FromPage..ToPage. With FromPage 1 and ToPage 4,
                // setting 9 stores 4 and setting 0 stores 1.
                m_currentPageNumber = value;
                if (m_currentPageNumber < this.PrintSettings.PrintDocument.PrinterSettings.FromPage)
                {
                    m_currentPageNumber = this.PrintSettings.PrintDocument.PrinterSettings.FromPage;
                }
                if (m_currentPageNumber > this.PrintSettings.PrintDocument.PrinterSettings.ToPage)
                {
                    m_currentPageNumber = this.PrintSettings.PrintDocument.PrinterSettings.ToPage;
                }
            }
        }

        /// <summary>
        /// Creates an instance of the <see cref="PrintJob"/> class. 
        /// </summary>
        /// <param name="aDoc">The <see cref="IDocument"/> we'll print. Cannot be null.</param>
        public PrintJob(IDocument aDoc)
        {
            // Rejects a null document, because the page range below is read from it.
            Calbelia.Diagnostics.DesignByContract.Require.IsTrue(aDoc != null, "The document cannot be null", typeof(ApplicationException));
            m_doc = aDoc;

            // We create a print job even if there's no page in the document
            // This way, selecting 'print' won't do anything but 'print preview' will be able to open our dialog

            m_prnDoc = new PrintDocument();
            // The four handlers drive every sheet; onPrintPage keeps its own sheet and page
            // counters between calls.
            m_prnDoc.BeginPrint += new PrintEventHandler(onBeginPrint);
            m_prnDoc.QueryPageSettings += new QueryPageSettingsEventHandler(onQueryPageSettings);
            m_prnDoc.PrintPage += new PrintPageEventHandler(onPrintPage);
            m_prnDoc.EndPrint += new PrintEventHandler(onEndPrint);

            // Print puts this controller back on the document, because PrintPreview swaps in a
            // preview controller.
            m_printController = new DefaultPrintController();

            m_printSettings = new PrintSettings(m_prnDoc);
            // The range starts as the whole document. For an empty document ToPage and MaximumPage
            // are 0, so the range is empty.
            m_printSettings.PrintDocument.PrinterSettings.FromPage = 1;
            m_printSettings.PrintDocument.PrinterSettings.MinimumPage = 1;
            m_printSettings.PrintDocument.PrinterSettings.ToPage = m_doc.Pages.Count;
            m_printSettings.PrintDocument.PrinterSettings.MaximumPage = m_doc.Pages.Count;

            // The current page is 1-based, matching FromPage and ToPage.
            m_currentPageNumber = 1;

            m_pageSetup = new PageSetup(m_prnDoc);
            // The default margins are 60 on each side, in hundredths of an inch as PageSettings
            // uses.
            m_pageSetup.PrintDocument.DefaultPageSettings.Margins = new Margins(60, 60, 60, 60);

            m_useThreadToPrint = true;
        }

        /// <summary>
        /// Updates print settings when user selects a number of pages that is
        /// larger than the total number of pages in the document.
        /// </summary>
        public void UpdatePrintSettings()
        {
            // MaximumPage is set to the count of the range the user chose, not to the document
            // length.
            m_printSettings.PrintDocument.PrinterSettings.MaximumPage = PagesCount;
        }

        /// <summary>
        /// Prints current document.
        /// </summary>
        public void Print()
        {
            // Counters, the page range and the grayscale attributes are reset first, so a job can
            // be printed more than once.
            PrintAndPrintPreviewCommonTasks();

            // Just in case we use a PrintPreviewDialog then a standard print
            m_prnDoc.PrintController = m_printController;

            // With the thread, Print returns before the job finishes. PrintManager turns this off
            // for batches so the next document's dialog waits for the current one.
            if (m_useThreadToPrint)
            {
                // The sheet handlers then run on this worker thread, including the MessageBox in
                // onPrintPage.
                ThreadStart printProcess = new ThreadStart(PrintNow);
                Thread printThread = new Thread(printProcess);
                printThread.Name = "IOPrintProcess";
                printThread.Start();
            }
            else
            {
                PrintNow();
            }
        }

        /// <summary>
        /// Open up a print preview dialog.
        /// </summary>
        public void PrintPreview()
        {
            // PrintPreview resets the same counters as Print, because the preview runs the whole
            // job through onPrintPage.
            PrintAndPrintPreviewCommonTasks();

            // Just in case we use a standard printing then a print preview
            PreviewPrintController preview = new PreviewPrintController();
            // A new preview controller is made for each preview, so the controller from an earlier
            // print is not reused.
            preview.UseAntiAlias = true;
            m_prnDoc.PrintController = preview;

            // Print preview dialog.
            m_ppd = new PrintPreviewDialog();
            m_ppd.Document = m_prnDoc;

            // This is a hack to intercept pushing the print button
            // The toolbar is found by type: its index among the dialog's controls is 1 on .NET
            // and differs under Mono.
            ToolBar toolBar = null;
            foreach (Control control in m_ppd.Controls)
                if (control is ToolBar)
                    toolBar = (ToolBar)control;
            // The tag marks the button so the click handler can tell it apart from the other
            // toolbar buttons.
            toolBar.Buttons[0].Tag = "PrintButton";
            toolBar.ButtonClick += new ToolBarButtonClickEventHandler(OnToolBarPrintButtonClick);

            // ShowDialog blocks until the preview closes, also when the Print button closes it.
            m_ppd.ShowDialog();


        }

        /// <summary>
        /// register this handled for the print preview form tool bar.
        /// We will print only when the user click on the print button and close the print preview form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="tbcea"></param>
        private void OnToolBarPrintButtonClick(object sender, ToolBarButtonClickEventArgs tbcea)
        {
            // Extract the tag we added previously
            ToolBarButton button = tbcea.Button;
            // Other preview buttons carry no tag (under Mono, one that is no string) and are ignored.
            if (button.Tag is string)
            {
                string role = (string)button.Tag;
                if (role.CompareTo("PrintButton") == 0)
                {
                    // The preview is closed before printing, so the real job does not run while
                    // the preview dialog is still open.
                    m_ppd.Close();
                    m_ppd = null;

                    // PrintFromPreview ends the dialog loop in PrintManager.Print without printing
                    // a second time.
                    m_printSettings.Action = PrintSettings.ActionEnum.PrintFromPreview;
                    // We can print now !
                    Print();
                }
            }
        }

        /// <summary>
        /// Performs tasks that are common in print and print preview dialog
        /// </summary>
        protected void PrintAndPrintPreviewCommonTasks()
        {
            // The sheet counter must be zeroed before each run, because onPrintPage uses it to
            // decide the properties sheet and HasMorePages.
            m_sheetNumber = 0;

            // Start is a 0-based index and end is exclusive. Pages 2 to 4 give start 1 and end 4,
            // which is three pages. Any other PrintRange value leaves the bounds from the previous
            // run.
            switch (m_printSettings.PrintDocument.PrinterSettings.PrintRange)
            {
                case PrintRange.AllPages:
                    m_startPageNumber = this.PrintSettings.PrintDocument.PrinterSettings.MinimumPage - 1;
                    m_endPageNumber = this.PrintSettings.PrintDocument.PrinterSettings.MaximumPage;
                    break;
                case PrintRange.Selection:
                    // Selection prints only the current page, the one CurrentPageNumber holds.
                    m_startPageNumber = m_currentPageNumber - 1;
                    m_endPageNumber = m_currentPageNumber;
                    break;
                case PrintRange.SomePages:
                    m_startPageNumber = this.PrintSettings.PrintDocument.PrinterSettings.FromPage - 1;
                    m_endPageNumber = this.PrintSettings.PrintDocument.PrinterSettings.ToPage;
                    break;
            }

            m_printHelper = new PrintHelper(m_printSettings, m_pageSetup);

            // The page count passed is end minus start, so empty ranges give 0.
            m_numberOfSheets = m_printHelper.GetNumberOfSheets(m_endPageNumber - m_startPageNumber);

            // This matrix converts the page images to grayscale
            // when the page setup does not ask for color printing.
            float[][] ptsArray =
                   {	new float[5]{0.299f, 0.299f, 0.299f, 0, 0},
						new float[5]{0.587f, 0.587f, 0.587f, 0, 0},
						new float[5]{0.114f, 0.114f, 0.114f, 0, 0},
						new float[5]{0,     0,     0,     1, 0},
						new float[5]{0,     0,     0,     0, 1}
					};
            // Rows weight red 0.299, green 0.587 and blue 0.114 into each output channel. Pure red
            // (1,0,0) becomes (0.299,0.299,0.299). Alpha is kept.
            ColorMatrix colorMatrix = new ColorMatrix(ptsArray);

            // The matrix is always installed. onPrintPage turns it on or off for each image with
            // ClearNoOp and SetNoOp.
            m_imageAttr = new ImageAttributes();
            m_imageAttr.SetColorMatrix(colorMatrix);

            m_prnDoc.DocumentName = m_doc.Name;
        }

        /// <summary>
        /// Starts the actual printing.
        /// </summary>
        private void PrintNow()
        {
            // The framework raises BeginPrint, then QueryPageSettings and PrintPage for each
            // sheet, then EndPrint, all on the calling thread.
            m_prnDoc.Print();
        }

        /// <summary>
        /// Print Call back methods !
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="pea"></param>
        protected void onBeginPrint(object sender, PrintEventArgs pea)
        {
        }

        /// <summary>
        /// Changes the paper orientation on the last page if needed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="qpsea"></param>
        protected void onQueryPageSettings(object sender, QueryPageSettingsEventArgs qpsea)
        {
            // The properties sheet is the last one, with index numberOfSheets - 1. It is always
            // printed in portrait, whatever orientation the user chose.
            if (m_printSettings.PrintProperties && (m_sheetNumber == (m_numberOfSheets - 1)))
            {
                qpsea.PageSettings.Landscape = false;
            }
        }

        /// <summary>
        /// Prints current sheet (at least one page of a document)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ppea"></param>
        protected void onPrintPage(object sender, PrintPageEventArgs ppea)
        {
            Graphics g = ppea.Graphics;

            // Print area is a printer graphic device rectange minus margins
            RectangleF printArea = m_printHelper.GetPrintArea(ppea);

            // Header and footer are printed inside a print aread hence available printing area is less or equal to print area
            RectangleF availablePrintArea = m_printHelper.GetAvailablePrintArea(printArea);

            // We don't print last sheet on when print properties also selected
            int freeSheets = m_printSettings.PrintProperties ? 1 : 0;

            if (m_sheetNumber < (m_numberOfSheets - freeSheets))
            {
                // Get space for pages images ( note that point is upper left corner with page added header and footer)
                // with spaces between them
                RectangleF[] imageAreas = m_printHelper.GetImageAreas(availablePrintArea, SPACE_BETWEEN_THUMBNAILS);

                // i moves forward only inside the two GetScaledImageRect calls, once for each
                // drawn page. The loop also stops when the range runs out, so the last sheet can
                // be partly filled.
                for (int i = 0; (i < m_printHelper.GetNumberOfPagesPerSheet()) && (m_startPageNumber < m_endPageNumber); )
                {
                    IPage currPage = m_doc.Pages[m_startPageNumber];

                    // A new drawing manager is made for each page, so no background or bounds
                    // settings carry over from the page before.
                    DrawingManager DrawingManager = new DrawingManager(currPage);
                    // Print app background only if requested
                    if (!m_printSettings.PrintBackground)
                    {
                        // Without the background, bounds are worked out again so the image fits
                        // the handwriting only.
                        DrawingManager.GraphicsPage.Settings = new GraphicsPageSettings(1);
                        DrawingManager.DrawingContext.Bounds = DrawingContext.BoundsType.RemovedBackground;

                        DrawingManager.CalculateBounds();
                    }
                    else
                    {
                        DrawingManager.DrawingContext.Bounds = DrawingContext.BoundsType.All;
                    }
                    DrawingManager.DrawingContext.RotationAngle = currPage.Properties.Orientation;

                    ImageGenerator ig = new ImageGenerator(DrawingManager);
                    // A null metafile, which can happen when bounds without background come out
                    // empty, is made again with all bounds.
                    Metafile pageMetafile = ig.GetMetafile();

                    if (pageMetafile == null)
                    {
                        DrawingManager.DrawingContext.Bounds = DrawingContext.BoundsType.All;

                        ImageGenerator ig2 = new ImageGenerator(DrawingManager);
                        pageMetafile = ig2.GetMetafile();
                    }

                    // If the page is to big we ask the user what to do.
                    if (!DrawingManager.GraphicsPage.Page.Bounds.IsEmpty)
                        if (!DrawingManager.GraphicsPage.Page.Bounds.Contains(Rectangle.Ceiling(DrawingManager.GraphicsPage.BoundingRect)))
                            if (m_printSettings.UsePhysicalPageBounds == PrintSettings.UsePhysicalPageBoundsEnum.NeverAsk)
                                if (m_printSettings.PrintBackground && DrawingManager.BackgroundImage != null)
                                    // We have to crop down the drawing to fit on the physical page.
                                    // Else the printer driver will crop the image on "any" size.
                                    if (MessageBox.Show(Resources.StringCropToPhysicalPageBoundsText,
                                                        Resources.StringCropToPhysicalPageBoundsTitle,
                                                        MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Question,
                                                        MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                        m_printSettings.UsePhysicalPageBounds = PrintSettings.UsePhysicalPageBoundsEnum.No;
                                    else
                                        m_printSettings.UsePhysicalPageBounds = PrintSettings.UsePhysicalPageBoundsEnum.Yes;

                    // Scale image to fill available print area
                    RectangleF newImgRect;
                    // With physical bounds the image is scaled to the background's dot size and
                    // not to the metafile bounds. Only the ratio of the two resolutions counts: the
                    // sheet's stands for the metafile's, which libgdiplus (Mono) leaves unset.
                    if (m_printSettings.UsePhysicalPageBounds == PrintSettings.UsePhysicalPageBoundsEnum.Yes)
                        newImgRect = m_printHelper.GetScaledImageRect(new RectangleF(new PointF(0, 0), DrawingManager.BackgroundImageEvmetixDotSize),
                                                                      g.DpiX, g.DpiY,
                                                                      imageAreas[i++]);
                    else
                    {
                        GraphicsUnit graphicsUnit = GraphicsUnit.Pixel;
                        newImgRect = m_printHelper.GetScaledImageRect(pageMetafile.GetBounds(ref graphicsUnit),
                                                                      g.DpiX,
                                                                      g.DpiY, imageAreas[i++]);
                    }

                    // Add margin window left and top
                    newImgRect.Offset(m_printSettings.PrintDocument.DefaultPageSettings.Margins.Left,
                                      m_printSettings.PrintDocument.DefaultPageSettings.Margins.Top);

                    // SetNoOp skips the grayscale matrix and ClearNoOp applies it again. It is
                    // decided per page from the page setup's Color flag.
                    if (m_pageSetup.PrintDocument.DefaultPageSettings.Color)
                    {
                        m_imageAttr.SetNoOp();
                    }
                    else
                    {
                        m_imageAttr.ClearNoOp();
                    }

                    // The rectangle is rounded outward to whole units, and the frame uses the same
                    // rectangle as the image.
                    Rectangle rect = Rectangle.Ceiling(newImgRect);
                    float sourceX = m_printSettings.UsePhysicalPageBounds == PrintSettings.UsePhysicalPageBoundsEnum.Yes ? -DrawingManager.GraphicsPage.BoundingRect.X : 0;
                    float sourceY = m_printSettings.UsePhysicalPageBounds == PrintSettings.UsePhysicalPageBoundsEnum.Yes ? -DrawingManager.GraphicsPage.BoundingRect.Y : 0;
                    float sourceWidth = m_printSettings.UsePhysicalPageBounds == PrintSettings.UsePhysicalPageBoundsEnum.Yes ? DrawingManager.BackgroundImageEvmetixDotSize.Width : pageMetafile.Width;
                    float sourceHeight = m_printSettings.UsePhysicalPageBounds == PrintSettings.UsePhysicalPageBoundsEnum.Yes ? DrawingManager.BackgroundImageEvmetixDotSize.Height : pageMetafile.Height;
                    try
                    {
                        g.DrawImage(pageMetafile, rect, sourceX, sourceY, sourceWidth, sourceHeight, GraphicsUnit.Pixel, m_imageAttr);
                    }
                    catch (NotImplementedException)
                    {
                        // libgdiplus (Mono) neither plays nor records a metafile: the page is drawn
                        // straight onto the sheet, placed as the metafile's source rectangle would be.
                        GraphicsState state = g.Save();
                        g.SetClip(rect);
                        g.TranslateTransform(rect.X, rect.Y);
                        g.ScaleTransform(rect.Width / sourceWidth, rect.Height / sourceHeight);
                        g.TranslateTransform(-sourceX, -sourceY);
                        DrawingManager.Draw(g, Extractor.StrokesFilterType.AllStrokes);
                        g.Restore(state);
                    }

                    if (m_printSettings.PrintFrame)
                    {
                        g.DrawRectangle(Pens.Black, rect);
                    }

                    // Now increase current page number
                    m_startPageNumber++;
                }
            }

            // -------------------------------- Specific printing of Document properties -------------------
            // Print properties page (last page of print - sheet of paper is given for extra margins)
            if (m_printSettings.PrintProperties && (m_sheetNumber == (m_numberOfSheets - 1)))
            {
                Font titleFont = null;
                Font itemDataFont = null;
                Font itemFont = null;

                // If the font cannot be made, the control default font family is used at the same
                // sizes.
                try
                {
                    titleFont = new Font("Times New Roman", 20, FontStyle.Underline);
                    itemFont = new Font("Times New Roman", 12, FontStyle.Bold);
                    itemDataFont = new Font("Times New Roman", 12, FontStyle.Regular);
                }
                catch
                {
                    // We run on a different system with no "Times New Roman"
                    titleFont = new Font(Control.DefaultFont.FontFamily, 20, FontStyle.Underline);
                    itemFont = new Font(Control.DefaultFont.FontFamily, 12, FontStyle.Bold);
                    itemDataFont = new Font(Control.DefaultFont.FontFamily, 12, FontStyle.Regular);
                }

                string colon = ":";

                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

                // Title
                string docTitle = Resources.StringPropertiesPageTitle;
                SizeF propTitleSize = g.MeasureString(docTitle, titleFont);
                // The title is drawn at fixed coordinates (50,50) and property rows start at y =
                // 120, with no use of the page margins.
                g.DrawString(docTitle, titleFont, Brushes.Black, 50, 50);

                string itemData = null;
                string item = null;

                // Author
                itemData = m_doc.Properties.Author;
                item = Resources.StringPropertyAuthor;
                item += colon;
                // Each call returns the position under the row just drawn, so the rows stack down
                // the page.
                PointF lastPoint = PrintProperty(g, new PointF(50, 120), itemData, item, itemDataFont, itemFont, availablePrintArea);

                // Company
                itemData = m_doc.Properties.Company;
                item = Resources.StringPropertyCompany;
                item += colon;
                lastPoint = PrintProperty(g, lastPoint, itemData, item, itemDataFont, itemFont, availablePrintArea);

                // Subject
                itemData = m_doc.Properties.Lss.Subject;
                item = Resources.StringPropertySubject;
                item += colon;
                lastPoint = PrintProperty(g, lastPoint, itemData, item, itemDataFont, itemFont, availablePrintArea);

                // To
                itemData = m_doc.Properties.Lss.To;
                item = Resources.StringPropertyTo;
                item += colon;
                lastPoint = PrintProperty(g, lastPoint, itemData, item, itemDataFont, itemFont, availablePrintArea);

                // Empty row
                itemData = "";
                item = "";
                lastPoint = PrintProperty(g, lastPoint, itemData, item, itemDataFont, itemFont, availablePrintArea);

                // Keywords
                itemData = m_doc.Properties.Keywords.ToString();
                item = Resources.StringPropertyKeywords;
                item += colon;
                lastPoint = PrintProperty(g, lastPoint, itemData, item, itemDataFont, itemFont, availablePrintArea);

                // Empty row
                itemData = "";
                item = "";
                lastPoint = PrintProperty(g, lastPoint, itemData, item, itemDataFont, itemFont, availablePrintArea);

                // Comments
                itemData = m_doc.Properties.Comment;
                item = Resources.StringPropertyComment;
                item += colon;
                lastPoint = PrintProperty(g, lastPoint, itemData, item, itemDataFont, itemFont, availablePrintArea);

                // Empty row
                itemData = "";
                item = "";
                lastPoint = PrintProperty(g, lastPoint, itemData, item, itemDataFont, itemFont, availablePrintArea);

                // Pages
                itemData = m_doc.Pages.Count.ToString();
                item = Resources.StringPropertyNumberOfPages;
                item += colon;
                lastPoint = PrintProperty(g, lastPoint, itemData, item, itemDataFont, itemFont, availablePrintArea);
            }

            // The sheet counter goes up after every PrintPage call, whether it drew images,
            // properties or nothing.
            m_sheetNumber++;

            // This is to ask .NET to fire another print event, (if we still have something to print).
            ppea.HasMorePages = m_sheetNumber < m_numberOfSheets;
        }

        // Draws a printed property
        private PointF PrintProperty(Graphics grfx, PointF location, string itemData, string item, Font itemDataFont, Font itemFont, RectangleF availablePrintArea)
        {
            // Draws a label and wraps its value to the right, and returns the start point of the
            // next row.
            PointF lastPoint = new PointF(location.X, location.Y);

            grfx.DrawString(item, itemFont, Brushes.Black, location);

            RectangleF rect = new RectangleF(availablePrintArea.Location, availablePrintArea.Size);

            // The value column starts 160 units right of the label. The width loses 190 so the
            // text stays inside the print area.
            rect.X = location.X + 160;
            rect.Width -= 190;
            rect.Y = location.Y;
            rect.Height -= (location.Y);

            StringFormat sf = new StringFormat();
            sf.Trimming = StringTrimming.Word;

            // The text is measured with the same rectangle and format as it is drawn, so the
            // height returned matches the wrapped lines.
            SizeF size = grfx.MeasureString(itemData, itemDataFont, rect.Size, sf);

            grfx.DrawString(itemData, itemDataFont, Brushes.Black, rect, sf);

            // A row is never shorter than the taller of the two fonts, so a short value still
            // moves the position a full line down.
            float rowHeight = itemDataFont.GetHeight(grfx) > itemFont.GetHeight(grfx) ? itemDataFont.GetHeight(grfx) : itemFont.GetHeight(grfx);

            float realHeight = size.Height > rowHeight ? size.Height : rowHeight;

            // An extra 0.2 of a row separates entries. A 12-unit row with a 36-unit wrapped value
            // moves down by 38.4.
            lastPoint.Y += realHeight + 0.2f * rowHeight;

            return lastPoint;
        }

        /// <summary>
        /// Call back method.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="pea"></param>
        protected void onEndPrint(object sender, PrintEventArgs pea)
        {
        }

        protected static Calbelia.Diagnostics.Log.Log t = new Calbelia.Diagnostics.Log.Log();
    }
}
