/*
 * Drives the pen document UI on sample files loaded from a data folder beside the test assembly:
 * page controls drawn on a real form, commands fired programmatically, a search form run over a
 * temporary folder, thumbnails, property bags, the properties dialog and print preview. Run
 * attaches a context carrying arguments to a named command and then fires it, and DarkPixels
 * counts dark pixels to prove that ink was drawn. The properties and preview tests read their
 * results only after the opening call returns, so their dialogs are closed from inside the running
 * message loop by an Application.Idle handler or a WinForms timer.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Notifications;
using Calbelia.Pen.DocumentProperties;
using Calbelia.Pen.Ink.HandwrittenData;
using System.ComponentModel;
using Calbelia.Pen.PageEditor;
using Calbelia.Pen.Printing;
using Calbelia.Pen.Search;
using System.Drawing.Printing;
using System.Reflection;
using Xunit;
using IDocument = Calbelia.Pen.Ink.HandwrittenData.IDocument;
using IPage = Calbelia.Pen.Ink.HandwrittenData.IPage;
using IStroke = Calbelia.Pen.Ink.HandwrittenData.IStroke;

namespace Calbelia.Tests
{
    /// <summary>The page editor (Calbelia.Pen.PageEditor), preview (Calbelia.Pen.Preview), printing (Calbelia.Pen.Printing), properties (Calbelia.Pen.DocumentProperties) and search (Calbelia.Pen.Search).</summary>
    public class PageEditorTests
    {
        /// <summary>
        /// Resolved from the assembly's location rather than the working directory, so the data
        /// files are found wherever the runner starts.
        /// </summary>
        private static readonly string DataDir = Path.Combine(Path.GetDirectoryName(typeof(PageEditorTests).Assembly.Location), "data");

        private static IDocument Load(string name)
        {
            // Each call reads the file from disk again, so a test's edits to one loaded document
            // are not seen through another Load.
            return DocumentSerializerFactory.Create().Load(Path.Combine(DataDir, name), ModelType.All);
        }

        /// <summary>A programmatic context that hands the command its arguments, as the editor's menus do.</summary>
        private class ArgsContext : DefaultCommandInvocationContext
        {
            /// <summary>
            /// The arguments the command receives; null when Run is called without any.
            /// </summary>
            private readonly object m_args;
            public ArgsContext(ProgrammaticControl control, object args) : base(control, ProgrammaticEvents.Call) { m_args = args; }
            public override object CommandArgs { get { return m_args; } }
        }

        private static void Run(PageControl control, string command, object args = null)
        {
            ProgrammaticControl caller = new ProgrammaticControl();
            // The command is looked up in the given control's own command manager, so the same
            // command name acts on whichever control is passed, as in the copy on one control and
            // the paste on the other.
            control.CommandManager.Commands[command].InvocationContexts.Add(new ArgsContext(caller, args));
            // Calling the programmatic control raises ProgrammaticEvents.Call, which the context
            // just added answers by running the command with its arguments.
            caller.Call(new NotificationEventArgs(null));
        }

        private static PageControl Show(Form form, IPage page, Point location)
        {
            PageControl control = new PageControl();
            control.Location = location;
            // Two controls of this width, at x = 0 and x = 360, fit side by side in the 720-wide
            // client area of the editing test.
            control.Size = new Size(350, 495);
            form.Controls.Add(control);
            control.AssociateDocument(page);
            return control;
        }

        private static int DarkPixels(Control control)
        {
            // DrawToBitmap renders the control off screen at its own size, so the count reflects
            // only what the control paints, not what covers it on screen.
            using (Bitmap bitmap = new Bitmap(control.Width, control.Height))
            {
                control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
                return DarkPixels(bitmap);
            }
        }

        internal static int DarkPixels(Bitmap bitmap)
        {
            int dark = 0;
            for (int x = 0; x < bitmap.Width; x++)
                for (int y = 0; y < bitmap.Height; y++)
                    if (bitmap.GetPixel(x, y).GetBrightness() < 0.5f)
                        dark++;
            return dark;
        }

        [Fact]
        public void PageControlShowsSelectsEditsUndoesAndPastesStrokes()
        {
            IPage page = Load("sample.pen").Pages[0];
            IPage other = Load("words.pen").Pages[0];
            int otherStrokes = other.Strokes.Count;
            using (Form form = new Form())
            {
                form.ClientSize = new Size(720, 500);
                PageControl control = Show(form, page, Point.Empty);
                PageControl target = Show(form, other, new Point(360, 0));
                form.Show();
                // Lets the form create its handles and paint before the first capture.
                Application.DoEvents();
                Assert.True(DarkPixels(control) > 20);

                control.UserSelectionTool = PageControl.SelectionToolEnum.Rectangle;
                // A region covering the whole client rectangle makes the rectangle selection take
                // every stroke; the sample page has two, as the counts below show.
                control.SelectedRegion = new Region(control.ClientRectangle);
                Run(control, PageControlCommands.SelectRegion);
                Assert.Equal(2, control.DrawingManager.Selection.Strokes.Count);

                PointF before = page.Strokes[0].Points[1];
                // The 90-degree argument reaches the command through ArgsContext.CommandArgs.
                Run(control, PageControlCommands.RotateSelection, 90f);
                Assert.NotEqual(before, page.Strokes[0].Points[1]);
                Run(control, PageControlCommands.DeleteSelection);
                Assert.Empty(control.DrawingManager.GraphicsPage.Page.Strokes);
                // The first Undo restores the deleted strokes and the second reverses the
                // rotation, so the point comes back to its value before the rotation.
                Run(control, PredefinedCommands.Undo);
                Run(control, PredefinedCommands.Undo);
                // Read through the drawing manager, which holds the page the control currently
                // shows.
                IPage restored = control.DrawingManager.GraphicsPage.Page;
                Assert.Equal(2, restored.Strokes.Count);
                Assert.Equal(before, restored.Strokes[0].Points[1]);

                // The selection is made again after the undo steps before copying; pasting into
                // the other control adds both strokes to its page.
                control.SelectedRegion = new Region(control.ClientRectangle);
                Run(control, PageControlCommands.SelectRegion);
                Run(control, PageControlCommands.CopySelection);
                Run(target, PageControlCommands.PasteSelection);
                Assert.Equal(otherStrokes + 2, target.DrawingManager.GraphicsPage.Page.Strokes.Count);
            }
        }
        [Fact]
        public void PointSelectionTakesThePointWhereTheMouseIsReleased()
        {
            // Built with no control: Activated with a left-button MouseUp at (40, 60) must report
            // activation and expose that point as the command's arguments.
            CommandSelectPointInvocationContext context = new CommandSelectPointInvocationContext(null, ControlEvents.MouseUp);
            Assert.True(context.Activated(null, new MouseEventArgs(MouseButtons.Left, 1, 40, 60, 0)));
            Assert.Equal(new Point(40, 60), context.CommandArgs);
        }

        [Fact]
        public void PageWithAPadFileAndABackgroundImageIsFramedOnThePage()
        {
            IPage page = Load("sample.pen").Pages[0];
            // With a pad file and bounds of 840 x 1188, the drawing size follows the page bounds
            // and not the 84 x 119 background bitmap passed to the manager.
            page.PadFileProvided = true;
            page.Bounds = new Rectangle(0, 0, 840, 1188);
            DrawingManager manager = new DrawingManager(new GraphicsPage(page, new GraphicsPageSettings()), new DrawingContext(), new Bitmap(84, 119));
            Assert.Equal(new Size(840, 1188), manager.CurrentDrawingSize);
        }

        [Fact]
        public void SearchFormFindsTheSampleByAKeyword()
        {
            // A fresh folder for each run holds only the copied sample, which is why exactly one
            // result is expected.
            string dir = Path.Combine(Path.GetTempPath(), "search-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(DataDir, "sample.pen"), Path.Combine(dir, "sample.pen"));
            using (CriteriaForm form = new CriteriaForm())
            {
                IDocument[] found = null;
                // The search reports its results through this event's Data; found stays null until
                // it fires.
                form.SearchProgress += delegate(object sender, NotificationEventArgs e) { found = (IDocument[])e.Data; };
                form.Folder = dir;
                form.Show();
                // The first child of the form holds the keyword box and the Search button.
                Control criteria = form.Controls[0];
                criteria.Controls["m_textComboBox"].Text = "budget";
                FindButton(criteria, "Search").PerformClick();
                // Polls up to 200 times at 25 ms (about 5 seconds), pumping messages so that
                // events posted to the UI thread are delivered.
                for (int i = 0; i < 200 && found == null; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(25);
                }
                Assert.NotNull(found);
                Assert.Single(found);
                Assert.Equal("sample.pen", found[0].Name);
                Assert.Equal(new[] { "budget" }, form.SearchedWords);
            }
        }

        [Fact]
        public void ThumbnailOfAPageIsDrawnAtTheThumbnailSize()
        {
            Image thumbnail = Calbelia.Pen.Preview.ThumbnailMaker.MakeThumbnail(Load("sample.pen").Pages[0]);
            Assert.True(thumbnail.Height <= Calbelia.Pen.Preview.ThumbnailMaker.THUMBNAIL_EFFECTIVE_HEIGHT + 1);
            Assert.True(thumbnail.Width > 0 && thumbnail.Width <= Calbelia.Pen.Preview.ThumbnailMaker.THUMBNAIL_EFFECTIVE_WIDTH + 1);
            Assert.True(DarkPixels((Bitmap)thumbnail) > 5);
        }

        [Fact]
        public void PropertiesShowReadableNamesAndSaveAChangedSubject()
        {
            IDocument doc = Load("sample.pen");
            // The controller is a shared instance; Save writes a bag's edited values back to its
            // document.
            PropertyController controller = PropertyController.GetInstance();
            IPropertyBag bag = PropertyBagFactory.Create(doc);
            // TypeDescriptor goes through the bag's own descriptor, which supplies the display
            // names, categories and values checked here.
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(bag);
            Assert.Equal("Last Downloaded", properties["LastDownloaded"].DisplayName);
            PropertyDescriptor subject = properties["Subject"];
            Assert.Equal("Subject and E-mail", subject.Category);
            Assert.Equal("Project meeting", subject.GetValue(bag));

            // SetValue changes only the bag: the document keeps its old subject until the
            // controller saves the bag.
            subject.SetValue(bag, "Budget review");
            Assert.Equal("Project meeting", doc.Properties.Lss.Subject);
            controller.Save(bag);
            Assert.Equal("Budget review", doc.Properties.Lss.Subject);
        }

        [Fact]
        public void PropertiesOpenAtTheDialogSizeForANoteAndAForm()
        {
            IDocument form = Load("sample.pen");
            // The second copy is marked as a form, so the dialog's layout is checked for both a
            // note and a form.
            form.Properties.Activity = ActivityType.Form;
            foreach (IDocument doc in new[] { Load("sample.pen"), form })
            {
                Rectangle grid = Rectangle.Empty, client = Rectangle.Empty;
                EventHandler idle = null;
                // Runs on the first idle on which a visible PropertyPage exists: it unsubscribes
                // itself so later idles and the next loop pass leave it alone, records the grid
                // and client bounds, and closes the page.
                idle = delegate
                {
                    foreach (Form page in Application.OpenForms)
                        if (page is PropertyPage && page.Visible)
                        {
                            Application.Idle -= idle;
                            grid = ((PropertyPage)page).PropertyGrid.Bounds;
                            client = page.ClientRectangle;
                            page.Close();
                            break;
                        }
                };
                Application.Idle += idle;
                // The bounds are read after this call returns, so they are set only if the idle
                // handler found and closed the dialog meanwhile.
                PropertyController.GetInstance().ShowProperties(doc);
                Assert.True(grid.Width > 300 && grid.Height > 300 && client.Contains(grid), grid + " in " + client);
            }
        }

        [Fact]
        public void PrintPreviewLaysOutTheDocumentPages()
        {
            // Mono previews only through an installed printer (CUPS with printer-driver-cups-pdf).
            Assert.True(PrintManager.Available, "No printer is installed.");
            IDocument doc = Load("words.pen");
            PreviewPageInfo[] pages = null;
            int ticks = 0, ink = 0;
            // A WinForms timer ticks on the UI thread, which keeps pumping while the preview
            // dialog is open.
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                PrintPreviewDialog preview = null;
                foreach (Form form in Application.OpenForms)
                    if (form is PrintPreviewDialog)
                        preview = (PrintPreviewDialog)form;
                if (preview == null)
                    return;
                // Looks for the preview control's private PreviewPageInfo[] field by type; it
                // stays null until the pages have been laid out.
                foreach (FieldInfo field in typeof(PrintPreviewControl).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                    if (field.FieldType == typeof(PreviewPageInfo[]))
                        pages = (PreviewPageInfo[])field.GetValue(preview.PrintPreviewControl);
                // Gives up after 50 ticks of 200 ms (about 10 seconds); the dialog is closed
                // either way so the preview call can return.
                if (pages != null || ++ticks > 50)
                {
                    // The preview's page images go with it when it closes.
                    ink = pages == null ? 0 : DarkPixels((Bitmap)pages[0].Image);
                    timer.Stop();
                    preview.Close();
                }
            };
            timer.Start();
            IPrint print = new PrintComponent();
            print.Documents = new IDocument[] { doc };
            print.CurrentPageIndex = 0;
            Assert.True(print.PrinterAvailable);
            // The page array and ink count are checked after this returns, once the tick handler
            // has closed the preview.
            print.PrintPreview();
            timer.Dispose();
            Assert.NotNull(pages);
            Assert.Equal(doc.Pages.Count, pages.Length);
            Assert.True(ink > 5);
        }

        /// <summary>
        /// Searches direct children only and matches a button by its displayed text; returns null
        /// if none matches.
        /// </summary>
        private static Button FindButton(Control parent, string text)
        {
            foreach (Control control in parent.Controls)
                if (control is Button && control.Text == text)
                    return (Button)control;
            return null;
        }
    }
}
