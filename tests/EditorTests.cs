using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows.Forms;
using Calbelia.FileSystem.AccessManager;
using Calbelia.Pen.DocumentEditor;
using Calbelia.Pen.Editor;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.Ink.Sdk;
using Xunit;
using IDocument = Calbelia.Pen.Ink.HandwrittenData.IDocument;
using IPage = Calbelia.Pen.Ink.HandwrittenData.IPage;

namespace Calbelia.Tests
{
    /// <summary>
    /// The Editor (Pen.Editor, Calbelia.Pen.Editor, Calbelia.Pen.DocumentEditor) started through EditorComponent.Main as Pen.Editor's Launcher starts it,
    /// on a copy of the sample; its jobs run from its menus and tool bars as a user clicks them.
    /// </summary>
    public class EditorTests
    {
        private static readonly string DataDir = Path.Combine(Path.GetDirectoryName(typeof(EditorTests).Assembly.Location), "data");

        private static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        private static void Click(Form view, string menuItem)
        {
            ((MenuItem)Field(view, menuItem)).PerformClick();
        }

        private static void Click(ToolBarButton button)
        {
            ((Calbelia.UI.Extensions.ToolBarEx)button.Parent).OnButtonClick(button, new ToolBarButtonClickEventArgs(button));
        }

        /// <summary>A press, a drag and a release of the left button on the control, as the mouse gives them.</summary>
        private static void Drag(Control control, int x1, int y1, int x2, int y2)
        {
            foreach (object[] e in new[] { new object[] { "OnMouseDown", x1, y1 }, new object[] { "OnMouseMove", (x1 + x2) / 2, (y1 + y2) / 2 }, new object[] { "OnMouseMove", x2, y2 }, new object[] { "OnMouseUp", x2, y2 } })
                typeof(Control).GetMethod((string)e[0], BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, (int)e[1], (int)e[2], 0) });
        }

        /// <summary>Clicks on the UI thread, and while the dialog the click opens is up, runs handle on it there.</summary>
        private static void WithDialog<T>(Form view, MethodInvoker click, Action<T> handle) where T : Form
        {
            IAsyncResult clicked = view.BeginInvoke(click);
            T dialog = null;
            for (int i = 0; i < 100 && dialog == null; i++)
            {
                Thread.Sleep(100);
                view.Invoke((MethodInvoker)delegate { dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f != view); });
            }
            Assert.NotNull(dialog);
            view.Invoke((MethodInvoker)delegate { handle(dialog); });
            Assert.True(clicked.AsyncWaitHandle.WaitOne(60000), "the dialog did not close");
            view.EndInvoke(clicked);
        }

        /// <summary>An access manager for which another program holds every file.</summary>
        private class HeldElsewhere : System.Runtime.Remoting.Proxies.RealProxy
        {
            public HeldElsewhere() : base(typeof(IAccessManager)) { }
            public override IMessage Invoke(IMessage message)
            {
                return new ReturnMessage(Calbelia.Logic.Bool.False, null, 0, null, (IMethodCallMessage)message);
            }
        }

        [Fact]
        public void EditorEditsTheSampleFromItsMenusAndToolBarsAndSavesIt()
        {
            // As Launcher and the setup do: settings first, the access manager server registered,
            // the documents folder there.
            Calbelia.Pen.Settings.Initialize();
            Calbelia.FileSystem.AccessManager.Server.Installer installer = new Calbelia.FileSystem.AccessManager.Server.Installer();
            installer.Context = new InstallContext();
            installer.Install(new Hashtable());
            Directory.CreateDirectory(Calbelia.Pen.Configuration.DocumentsDir);

            string dir = Path.Combine(Path.GetTempPath(), "calbelia-editor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, "sample.pen");
            File.Copy(Path.Combine(DataDir, "sample.pen"), path);

            // The view's Load ends with plug-ins started and the first selection given to them.
            Calbelia.PlugIns.Core.Runtime.Platform platformBefore = Calbelia.PlugIns.Core.Runtime.Platform.Instance;
            int exitCode = -2;
            Thread ui = new Thread(() => exitCode = EditorComponent.Main(new string[] { path }));
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            EditorView view = null;
            DateTime deadline = DateTime.Now.AddSeconds(60);
            while (view == null && DateTime.Now < deadline)
            {
                Thread.Sleep(200);
                view = Application.OpenForms.OfType<EditorView>().FirstOrDefault(v => v.IsHandleCreated && v.Visible);
                Calbelia.PlugIns.Core.Runtime.Platform platform = Calbelia.PlugIns.Core.Runtime.Platform.Instance;
                if (platform == null || platform == platformBefore || platform.CachedSelection == null)
                    view = null;
            }
            Assert.NotNull(view);

            try
            {
                IDocumentEditorView documentEditor = ((IEditorView)view).DocumentEditor;
                DocumentEditorController controller = documentEditor.Controller;
                EditionToolBar editionToolBar = (EditionToolBar)((IEditorView)view).EditionToolBar;
                view.Invoke((MethodInvoker)delegate
                {
                    Assert.Equal(path, controller.Document.FullName);
                    Assert.Equal(1, controller.Document.Pages.Count);
                    Assert.False(controller.DocumentIsModified);

                    // Insert > Blank Page adds a page after the one shown and shows it.
                    Click(view, "m_insertBlankPageMenuItem");
                    Assert.Equal(2, controller.Document.Pages.Count);
                    Assert.Equal(1, controller.SelectedPageIndex);
                    Assert.True(controller.DocumentIsModified);

                    // The previous and next page buttons of the edition tool bar.
                    Click(editionToolBar.ToolBarButtonPreviousPage);
                    Assert.Equal(0, controller.SelectedPageIndex);
                    Click(editionToolBar.ToolBarButtonNextPage);
                    Assert.Equal(1, controller.SelectedPageIndex);

                    // Format > Rotate Page > Right, then Edit > Undo and Edit > Redo.
                    IPage page = controller.Document.Pages[1];
                    Click(view, "menuItemRotatePageRight");
                    Assert.Equal(OrientationType.Rotate90, page.Properties.Orientation);
                    Click(view, "m_editUndoMenuItem");
                    Assert.Equal(OrientationType.Angle_0, page.Properties.Orientation);
                    Click(view, "m_editRedoMenuItem");
                    Assert.Equal(OrientationType.Rotate90, page.Properties.Orientation);

                    // A page dropped on the film strip over the second thumbnail goes in there; Edit > Undo takes it out.
                    IPage first = controller.Document.Pages[0];
                    ListView list = (ListView)Field(documentEditor.FilmStrip, "m_listView");
                    System.Drawing.Rectangle icon = list.GetItemRect(1, ItemBoundsPortion.Icon);
                    System.Drawing.Point point = list.PointToScreen(new System.Drawing.Point(icon.X + icon.Width / 2, icon.Y + icon.Height / 2));
                    DataObject data = new DataObject(new DraggedPages(new IPage[] { first }));
                    foreach (string handler in new[] { "OnDragEnter", "OnDragOver", "OnDragDrop" })
                        typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(documentEditor.FilmStrip, new object[] { new DragEventArgs(data, 0, point.X, point.Y, DragDropEffects.All, DragDropEffects.Copy) });
                    Assert.Equal(3, controller.Document.Pages.Count);
                    Assert.Same(first, controller.Document.Pages[0]);
                    Click(view, "m_editUndoMenuItem");
                    Assert.Equal(2, controller.Document.Pages.Count);
                });

                // File > Save that cannot write (a folder stands where the file was) offers Save As;
                // cancelled, the document is still modified.
                File.Delete(path);
                Directory.CreateDirectory(path);
                WithDialog<Form>(view, delegate { Click(view, "m_fileSaveMenuItem"); }, dialog => dialog.Close());
                Directory.Delete(path);
                // File > Save of a file another program holds offers Save As too.
                IAccessManager accessManager = controller.FileAccessManagerClient;
                controller.FileAccessManagerClient = (IAccessManager)new HeldElsewhere().GetTransparentProxy();
                WithDialog<Form>(view, delegate { Click(view, "m_fileSaveMenuItem"); }, dialog => dialog.Close());
                controller.FileAccessManagerClient = accessManager;
                view.Invoke((MethodInvoker)delegate
                {
                    Assert.True(controller.DocumentIsModified);

                    // File > Save writes the file in place.
                    Click(view, "m_fileSaveMenuItem");
                    Assert.False(controller.DocumentIsModified);
                });

                IDocument saved = DocumentSerializerFactory.Create().Load(path, ModelType.All);
                Assert.Equal(2, saved.Pages.Count);
                Assert.Equal(OrientationType.Angle_0, saved.Pages[0].Properties.Orientation);
                Assert.Equal(OrientationType.Rotate90, saved.Pages[1].Properties.Orientation);

                Calbelia.Pen.PageEditor.PageControl page0 = null;
                view.Invoke((MethodInvoker)delegate
                {
                    // On page 1, two pages on from the tool bar, off from View; one page leaves the second control hidden.
                    Click(editionToolBar.ToolBarButtonPreviousPage);
                    Click(editionToolBar.ToolBarButton2Pages);
                    Assert.True(documentEditor.UnselectedPageControl.Visible);
                    Click(view, "m_viewTwoPageViewMenuItem");
                    Assert.False(documentEditor.UnselectedPageControl.Visible);

                    // A stroke drawn with the stroke tool; the rectangle tool selects all, the rotate
                    // button turns the selection, Delete removes it and Edit > Undo brings it back.
                    page0 = documentEditor.SelectedPageControl;
                    Click(editionToolBar.ToolBarButtonstroke);
                    Drag(page0, 40, 40, 120, 90);
                    Assert.Equal(3, page0.DrawingManager.GraphicsPage.Page.Strokes.Count);
                    Click(editionToolBar.ToolBarButtonRectangle);
                    Drag(page0, 1, 1, page0.Width - 2, page0.Height - 2);
                    Assert.Equal(3, page0.DrawingManager.Selection.Strokes.Count);
                    System.Drawing.PointF before = page0.DrawingManager.GraphicsPage.Page.Strokes[0].Points[1];
                    Click(editionToolBar.ToolBarButtonRotateRight);
                    Assert.NotEqual(before, page0.DrawingManager.GraphicsPage.Page.Strokes[0].Points[1]);
                    typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page0, new object[] { new KeyEventArgs(Keys.Delete) });
                    Assert.Empty(page0.DrawingManager.GraphicsPage.Page.Strokes);
                    Click(view, "m_editUndoMenuItem");
                    Assert.Equal(3, page0.DrawingManager.GraphicsPage.Page.Strokes.Count);
                });

                // A comment typed in the box drawn with the text tool.
                WithDialog<Calbelia.Pen.PageEditor.CommentEditionDialog>(view, delegate
                {
                    Click(editionToolBar.ToolBarButtonText);
                    Drag(page0, 50, 200, 200, 260);
                }, dialog =>
                {
                    ((TextBox)Field(dialog, "m_textBox")).Text = "Call Bob";
                    ((Button)Field(dialog, "m_okButton")).PerformClick();
                });

                // File > Print Preview lays the pages out (Mono previews through the installed printer).
                object previewPages = null;
                WithDialog<PrintPreviewDialog>(view, delegate { Click(view, "m_filePrintPreviewMenuItem"); }, preview =>
                {
                    FieldInfo pages = typeof(PrintPreviewControl).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).First(f => f.FieldType == typeof(System.Drawing.Printing.PreviewPageInfo[]));
                    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                    int ticks = 0;
                    timer.Interval = 100;
                    timer.Tick += delegate
                    {
                        previewPages = pages.GetValue(preview.PrintPreviewControl);
                        if (previewPages != null || ++ticks > 100)
                        {
                            timer.Stop();
                            preview.Close();
                        }
                    };
                    timer.Start();
                });
                Assert.Equal(2, ((System.Drawing.Printing.PreviewPageInfo[])previewPages).Length);

                // File > Save of edited pages asks first; Save writes them.
                WithDialog<WarningPagesModified>(view, delegate { Click(view, "m_fileSaveMenuItem"); }, warning => ((Button)Field(warning, "buttonSave")).PerformClick());
                saved = DocumentSerializerFactory.Create().Load(path, ModelType.All);
                Assert.Equal(3, saved.Pages[0].Strokes.Count);
                Assert.Contains(saved.Pages[0].Comments.Cast<Calbelia.Pen.Ink.HandwrittenData.IComment>(), c => c.Text == "Call Bob");

                // Page 2 dragged with the mouse in the film strip (View > Film Strip) over page 1 moves
                // there, and File > Save keeps that order.
                view.Invoke((MethodInvoker)delegate { Click(view, "m_viewFilmstripViewMenuItem"); });
                System.Drawing.Point from = System.Drawing.Point.Empty, to = System.Drawing.Point.Empty;
                view.Invoke((MethodInvoker)delegate
                {
                    ListView list = (ListView)Field(documentEditor.FilmStrip, "m_listView");
                    from = list.PointToScreen(list.GetItemRect(1, ItemBoundsPortion.Icon).Location + new System.Drawing.Size(20, 20));
                    to = list.PointToScreen(list.GetItemRect(0, ItemBoundsPortion.Icon).Location + new System.Drawing.Size(20, 20));
                });
                // First, page 1 dragged with Ctrl held over page 2 is copied there and the copy selected;
                // Edit > Undo takes it out.
                string back = string.Concat(Enumerable.Range(1, 10).Select(i => string.Format(" mousemove {0} {1} sleep 0.1", to.X + (from.X - to.X) * i / 10, to.Y + (from.Y - to.Y) * i / 10)));
                System.Diagnostics.Process.Start("xdotool", string.Format("mousemove {0} {1} click 1 sleep 1 mousedown 1 keydown ctrl{2} mouseup 1 keyup ctrl", to.X, to.Y, back)).WaitForExit();
                Thread.Sleep(2000);
                view.Invoke((MethodInvoker)delegate
                {
                    Assert.Equal(3, controller.Document.Pages[1].Strokes.Count);
                    int selected = controller.SelectedPageIndex;
                    Click(view, "m_editUndoMenuItem");
                    Assert.Equal(2, controller.Document.Pages.Count);
                    Assert.Equal(1, selected);
                });
                string moves = string.Concat(Enumerable.Range(1, 10).Select(i => string.Format(" mousemove {0} {1} sleep 0.1", from.X + (to.X - from.X) * i / 10, from.Y + (to.Y - from.Y) * i / 10)));
                System.Diagnostics.Process.Start("xdotool", string.Format("mousemove {0} {1} click 1 sleep 1 mousedown 1{2} mouseup 1", from.X, from.Y, moves)).WaitForExit();
                Thread.Sleep(2000);
                view.Invoke((MethodInvoker)delegate
                {
                    Assert.Equal(2, controller.Document.Pages.Count);
                    Assert.Equal(OrientationType.Rotate90, controller.Document.Pages[0].Properties.Orientation);
                    Click(view, "m_fileSaveMenuItem");
                });
                saved = DocumentSerializerFactory.Create().Load(path, ModelType.All);
                Assert.Equal(OrientationType.Rotate90, saved.Pages[0].Properties.Orientation);
                Assert.Equal(3, saved.Pages[1].Strokes.Count);
            }
            finally
            {
                // File > Exit; the document is saved, so nothing is asked.
                view.BeginInvoke((MethodInvoker)delegate { Click(view, "m_fileExitMenuItem"); });
                Assert.True(ui.Join(TimeSpan.FromSeconds(60)), "the Editor did not close");
            }
            Assert.Equal(0, exitCode);
        }
    }
}
