using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.Organizer;
using Xunit;
using IDocument = Calbelia.Pen.Ink.HandwrittenData.IDocument;
using IFolder = Calbelia.Pen.Ink.HandwrittenData.IFolder;

namespace Calbelia.Tests
{
    /// <summary>
    /// The Organizer (Pen.Organizer, Calbelia.Pen.Organizer) started through Organizer.Main as Launcher starts it: the main
    /// window on a first launch, its folder and trash jobs, and the headless /group and /ungroup.
    /// </summary>
    public class OrganizerTests
    {
        private static string NewDocumentsDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "calbelia-organizer-" + Guid.NewGuid().ToString("N"), "Documents") + "/";
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static string SetUp(string documentsDir)
        {
            // As Launcher and the setup do: settings first, the access manager server registered.
            Calbelia.Pen.Settings.Initialize();
            Calbelia.FileSystem.AccessManager.Server.Installer installer = new Calbelia.FileSystem.AccessManager.Server.Installer();
            installer.Context = new InstallContext();
            installer.Install(new Hashtable());
            string previous = Calbelia.Pen.Configuration.DocumentsDir;
            Calbelia.Pen.Configuration.DocumentsDir = documentsDir;
            return previous;
        }

        /// <summary>The controls under a control, with those Mono keeps out of Controls (a list
        /// view's label editor).</summary>
        private static IEnumerable<Control> Descendants(Control control)
        {
            MethodInfo all = typeof(Control.ControlCollection).GetMethod("GetAllControls", BindingFlags.Instance | BindingFlags.NonPublic);
            IEnumerable children = all != null ? (IEnumerable)all.Invoke(control.Controls, null) : control.Controls;
            foreach (Control child in children)
            {
                yield return child;
                foreach (Control grandChild in Descendants(child))
                    yield return grandChild;
            }
        }

        private static void RunOnStaThread(ThreadStart start)
        {
            Thread thread = new Thread(start);
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(120)), "the Organizer did not finish");
        }

        /// <summary>Runs on the window's thread, then lets its timers (selection, message boxes) run.</summary>
        private static void Ui(Control view, Action action)
        {
            view.Invoke((MethodInvoker)delegate { action(); });
            Thread.Sleep(500);
        }

        private static IEnumerable<IDocument> Documents(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(i => (IDocument)i.Tag.GetType().GetProperty("Document").GetValue(i.Tag));
        }

        private static string[] Names(InteractiveView view, string listField)
        {
            ListView list = (ListView)view.NavigationPane.GetType().GetField(listField, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view.NavigationPane);
            return Documents(list).Select(d => d.Name).ToArray();
        }

        /// <summary>Clicks the folder pane's item of that name.</summary>
        private static void SelectContainer(InteractiveView view, string name)
        {
            ListView list = Descendants((Control)view.FolderPane).OfType<ListView>().First();
            foreach (ListViewItem item in list.Items)
                item.Selected = ((IDocumentContainer)item.Tag).Name == name;
        }

        /// <summary>The folder pane's item of that name.</summary>
        private static ListViewItem FolderItem(InteractiveView view, string name)
        {
            ListView list = Descendants((Control)view.FolderPane).OfType<ListView>().First();
            return list.Items.Cast<ListViewItem>().First(i => ((IDocumentContainer)i.Tag).Name == name);
        }

        /// <summary>Clicks, with the mouse, the label of the folder pane's item of that name.</summary>
        private static void ClickContainer(InteractiveView view, string name)
        {
            System.Drawing.Point point = System.Drawing.Point.Empty;
            Ui(view, () =>
            {
                ListViewItem item = FolderItem(view, name);
                ListView list = item.ListView;
                item.EnsureVisible();
                System.Drawing.Rectangle label = list.GetItemRect(item.Index, ItemBoundsPortion.Label);
                point = list.PointToScreen(new System.Drawing.Point(label.X + label.Width / 2, label.Y + label.Height / 2));
            });
            System.Diagnostics.Process.Start("xdotool", string.Format("mousemove {0} {1} click 1", point.X, point.Y)).WaitForExit();
            Thread.Sleep(1000);
        }

        /// <summary>Selects these documents of the navigation pane, as clicks (then Ctrl+clicks) do.</summary>
        private static void SelectDocuments(InteractiveView view, params string[] names)
        {
            ListView list = view.NavigationPane.CurrentListView;
            IDocument[] documents = Documents(list).ToArray();
            for (int i = 0; i < documents.Length; i++)
                list.Items[i].Selected = names.Contains(documents[i].Name);
        }

        /// <summary>Drags the selected documents from the navigation pane over a folder of the folder
        /// pane and drops them there when it accepts them; returns the effect it showed.</summary>
        private static DragDropEffects Drop(InteractiveView view, string folder)
        {
            ListViewItem item = FolderItem(view, folder);
            ListView list = item.ListView;
            System.Drawing.Point point = list.PointToScreen(new System.Drawing.Point(item.Bounds.X + 5, item.Bounds.Y + 5));
            DataObject data = new DataObject(typeof(IDocument[]).FullName, view.SelectedDocuments);
            view.NavigationPane.DragDropInitiated = true;
            DragEventArgs e = null;
            foreach (string handler in new[] { "OnDragEnter", "OnDragOver", "OnDragDrop" })
            {
                if (e != null && e.Effect == DragDropEffects.None)
                    break;
                e = new DragEventArgs(data, 0, point.X, point.Y, DragDropEffects.All, e == null ? DragDropEffects.None : e.Effect);
                typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view.FolderPane, new object[] { e });
            }
            view.NavigationPane.DragDropInitiated = false;
            return e.Effect;
        }

        [Fact]
        public void MainWindowOpensWithTheSampleAndManagesFoldersAndTheTrash()
        {
            string documents = NewDocumentsDir();
            string previous = SetUp(documents);
            // A user entry that differs from the machine's is a first launch after a reinstall.
            Calbelia.Pen.Organizer.Configuration.OrganizerProfile.CurrentUser.SetValue("InstallGuid", Guid.NewGuid().ToString());

            Thread ui = new Thread(() => Organizer.Main(new string[0]));
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            InteractiveView view = null;
            DateTime deadline = DateTime.Now.AddSeconds(60);
            while (view == null && DateTime.Now < deadline)
            {
                Thread.Sleep(200);
                view = Application.OpenForms.OfType<InteractiveView>().FirstOrDefault(v => v.IsHandleCreated && v.Visible);
            }
            Assert.NotNull(view);
            OrganizerController controller = view.Controller;

            // Every message box is answered Yes (or OK), but No when its title is `refused`, and its title kept.
            List<string> titles = new List<string>();
            string refused = null;
            System.Windows.Forms.Timer answer = null;
            view.Invoke((MethodInvoker)delegate
            {
                answer = new System.Windows.Forms.Timer();
                answer.Interval = 200;
                answer.Tick += delegate
                {
                    Form[] forms;
                    try { forms = Application.OpenForms.Cast<Form>().ToArray(); }
                    catch (InvalidOperationException) { return; } // the splash thread changed the list
                    foreach (Form box in forms)
                    {
                        if (box != view && box.Modal && !box.InvokeRequired && box.Visible)
                        {
                            lock (titles) titles.Add(box.Text);
                            box.DialogResult = box.Text == refused ? DialogResult.No : DialogResult.Yes;
                        }
                    }
                };
                answer.Start();
            });

            try
            {
                view.Invoke((MethodInvoker)delegate
                {
                    IRepository repository = controller.Repository;
                    Assert.Equal(Path.GetFullPath(documents), Path.GetFullPath(repository.FullName + "/"));
                    IFolder samples = repository.GetFolder(Folders.SamplesName);
                    Assert.True(samples.ContainsDocument("Sample.pen"));
                    Assert.True(File.Exists(Path.Combine(documents, Folders.SamplesName, "Sample.pen")));

                    // The Inbox is selected at start: a new folder is made with the repository selected.
                    // It opens its name for editing; the user types a name and leaves the box.
                    controller.SelectFolder(repository);
                    controller.NewFolder();
                    Assert.True(Directory.Exists(Path.Combine(documents, "New Folder")));
                    TextBox editor = Descendants((Control)view.FolderPane).OfType<TextBox>().First(t => t.Visible);
                    editor.Text = "Projects";
                    ((Control)view.NavigationPane).Focus();
                });
                // A click on the selected user folder opens its name for editing (Escape leaves it);
                // one on the selected Inbox opens none, and the Organizer goes on.
                ClickContainer(view, "Projects");
                ClickContainer(view, "Projects");
                Ui(view, () => Assert.Contains(Descendants((Control)view.FolderPane).OfType<TextBox>(), t => t.Visible));
                System.Diagnostics.Process.Start("xdotool", "key Escape").WaitForExit();
                ClickContainer(view, FolderViews.InboxName);
                ClickContainer(view, FolderViews.InboxName);
                Ui(view, () => Assert.DoesNotContain(Descendants((Control)view.FolderPane).OfType<TextBox>(), t => t.Visible));
                view.Invoke((MethodInvoker)delegate
                {
                    IRepository repository = controller.Repository;
                    Assert.True(Directory.Exists(Path.Combine(documents, "Projects")));
                    Assert.False(Directory.Exists(Path.Combine(documents, "New Folder")));
                    // A name another folder has is refused with the code's message.
                    Assert.False(controller.EndRenameFolder(repository.GetFolder("Projects"), Folders.SamplesName));
                });
                Assert.Contains("Error Renaming Folder", titles);
                // Projects gets a read-only document and one two folders down. Deleted with the
                // read-only question answered No, it keeps that document; deleted again with Yes,
                // both documents are in the trash.
                string data = Path.Combine(Path.GetDirectoryName(typeof(OrganizerTests).Assembly.Location), "data");
                string projects = Path.Combine(documents, "Projects");
                Directory.CreateDirectory(Path.Combine(projects, "Sub", "Sub2"));
                File.Copy(Path.Combine(data, "sample.pen"), Path.Combine(projects, "Sub", "Sub2", "Nested.pen"));
                File.Copy(Path.Combine(data, "sample.pen"), Path.Combine(projects, "Locked.pen"));
                File.SetAttributes(Path.Combine(projects, "Locked.pen"), FileAttributes.ReadOnly);
                view.Invoke((MethodInvoker)delegate
                {
                    controller.Refresh();
                    refused = "Confirm File Delete";
                    controller.DeleteFolders(controller.Repository.GetFolder("Projects"));
                    Assert.True(File.Exists(Path.Combine(projects, "Locked.pen")));
                    refused = null;
                    controller.DeleteFolders(controller.Repository.GetFolder("Projects"));
                    Assert.False(Directory.Exists(projects));
                    Assert.True(File.Exists(Path.Combine(controller.Repository.TrashFolder.FullName, "Locked.pen")));
                    Assert.True(File.Exists(Path.Combine(controller.Repository.TrashFolder.FullName, "Nested.pen")));

                    // The sample to the trash and back (restored documents go to the repository root).
                    IRepository repository = controller.Repository;
                    IDocument sample = repository.GetFolder(Folders.SamplesName).GetDocument("Sample.pen");
                    controller.MoveDocumentsToTrash(new IDocument[] { sample }, false);
                    Assert.True(File.Exists(Path.Combine(repository.TrashFolder.FullName, "Sample.pen")));
                    Assert.True(repository.TrashFolder.ContainsDocument("Sample.pen"));
                    controller.RestoreDocuments(new IDocument[] { repository.TrashFolder.GetDocument("Sample.pen") });
                    Assert.True(File.Exists(Path.Combine(documents, "Sample.pen")));
                    Assert.False(repository.TrashFolder.ContainsDocument("Sample.pen"));
                });

                // The views: All lists every document; Inbox shows the unfiled ones beside it.
                string samplesDir = Path.Combine(documents, Folders.SamplesName);
                Ui(view, () => SelectContainer(view, FolderViews.InboxName));
                Ui(view, () => Assert.Equal(new[] { "Sample.pen" }, Names(view, "m_unfiledListView")));
                Ui(view, () => SelectContainer(view, FolderViews.AllName));
                // Drag the sample onto the Samples folder: it moves there; onto its own folder is refused.
                Ui(view, () => SelectDocuments(view, "Sample.pen"));
                Ui(view, () => Assert.Equal(DragDropEffects.Move, Drop(view, Folders.SamplesName)));
                Assert.True(File.Exists(Path.Combine(samplesDir, "Sample.pen")));
                Ui(view, () => SelectContainer(view, Folders.SamplesName));
                Ui(view, () => SelectDocuments(view, "Sample.pen"));
                Ui(view, () => Assert.Equal(DragDropEffects.None, Drop(view, Folders.SamplesName)));
                // Rename the document in its label editor.
                Ui(view, () =>
                {
                    controller.BeginRenameDocument();
                    Descendants((Control)view.NavigationPane).OfType<TextBox>().First(t => t.Visible).Text = "Meeting";
                    ((Control)view.FolderPane).Focus();
                });
                Assert.Equal(new[] { "Meeting.pen" }, Directory.GetFiles(samplesDir).Select(Path.GetFileName));

                // Group it with a copy: the main window is enabled again once the grouping dialog is
                // closed (the message box answerer closes it) and once its OK has grouped them.
                Ui(view, () => SelectDocuments(view, "Meeting.pen"));
                Ui(view, () => controller.CopyDocuments(view.SelectedDocuments, controller.Repository));
                Ui(view, () => SelectContainer(view, FolderViews.AllName));
                foreach (bool ok in new[] { false, true })
                {
                    Ui(view, () => SelectDocuments(view, "Meeting.pen"));
                    IAsyncResult grouping = view.BeginInvoke((MethodInvoker)delegate
                    {
                        if (ok)
                            view.BeginInvoke((MethodInvoker)((Button)typeof(DocumentGroupingView).GetField("m_okButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(controller.DocumentGroupingView)).PerformClick);
                        controller.ShowDocumentGroupingView();
                    });
                    Assert.True(grouping.AsyncWaitHandle.WaitOne(30000), "the grouping dialog did not close");
                    Ui(view, () => Assert.True(view.Enabled));
                }
                Ui(view, () => Assert.Equal(2, controller.SelectedDocument.Pages.Count));

                // Two one-page documents (2 and 6 strokes) after View > Refresh: in the grouping dialog
                // (which the answerer must leave open), page 2 dragged with the mouse over page 1 moves
                // there, and Group saves that order.
                File.Copy(Path.Combine(data, "sample.pen"), Path.Combine(documents, "First.pen"));
                File.Copy(Path.Combine(data, "words.pen"), Path.Combine(documents, "Second.pen"));
                Ui(view, () => { answer.Stop(); controller.Refresh(); });
                Ui(view, () => SelectDocuments(view, "First.pen"));
                Ui(view, () => SelectDocuments(view, "First.pen", "Second.pen"));
                DocumentGroupingView dialog = (DocumentGroupingView)controller.DocumentGroupingView;
                IAsyncResult dragged = view.BeginInvoke((MethodInvoker)controller.ShowDocumentGroupingView);
                System.Drawing.Point from = System.Drawing.Point.Empty, to = System.Drawing.Point.Empty;
                Thread.Sleep(1500);
                Ui(view, () =>
                {
                    Assert.Equal(new[] { 2, 6 }, dialog.FilmStrip.AllPages.Select(p => p.Strokes.Count));
                    ListView list = (ListView)typeof(Calbelia.Pen.DocumentEditor.FilmStrip).GetField("m_listView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog.FilmStrip);
                    from = list.PointToScreen(list.GetItemRect(1, ItemBoundsPortion.Icon).Location + new System.Drawing.Size(20, 20));
                    to = list.PointToScreen(list.GetItemRect(0, ItemBoundsPortion.Icon).Location + new System.Drawing.Size(20, 20));
                });
                string moves = string.Concat(Enumerable.Range(1, 10).Select(i => string.Format(" mousemove {0} {1} sleep 0.1", from.X + (to.X - from.X) * i / 10, from.Y + (to.Y - from.Y) * i / 10)));
                System.Diagnostics.Process.Start("xdotool", string.Format("mousemove {0} {1} click 1 sleep 1 mousedown 1{2} mouseup 1", from.X, from.Y, moves)).WaitForExit();
                Thread.Sleep(2000);
                // Page 2 dragged there again with Ctrl held is copied before page 1 and the copy selected
                // (then removed).
                System.Diagnostics.Process.Start("xdotool", string.Format("mousemove {0} {1} click 1 sleep 1 mousedown 1 keydown ctrl{2} mouseup 1 keyup ctrl", from.X, from.Y, moves)).WaitForExit();
                // The drop may take a while on a loaded machine: waited for, up to 10 s.
                Func<int> pageCount = () => { int count = 0; Ui(view, () => count = dialog.FilmStrip.AllPages.Length); return count; };
                for (int i = 0; i < 50 && pageCount() < 3; i++) Thread.Sleep(200);
                Ui(view, () =>
                {
                    Assert.Equal(new[] { 2, 6, 2 }, dialog.FilmStrip.AllPages.Select(p => p.Strokes.Count));
                    Assert.Equal(new[] { 0 }, dialog.FilmStrip.SelectedPageIndexes);
                    dialog.RemovePage(0);
                });
                Ui(view, () =>
                {
                    Assert.Equal(new[] { 6, 2 }, dialog.FilmStrip.AllPages.Select(p => p.Strokes.Count));
                    ((Button)typeof(DocumentGroupingView).GetField("m_okButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick();
                });
                Assert.True(dragged.AsyncWaitHandle.WaitOne(30000), "the grouping dialog did not close");
                string grouped = new[] { "First.pen", "Second.pen" }.Select(n => Path.Combine(documents, n)).Single(File.Exists);
                IDocument group = DocumentSerializerFactory.Create().Load(grouped, ModelType.All);
                Assert.Equal(new[] { 6, 2 }, group.Pages.Cast<IPage>().Select(p => p.Strokes.Count));

                // A download as SynchronizerClient reports it: a new document and an update of the group
                // end New and Updated, and the Organizer leaves its download state.
                string downloaded = Path.Combine(documents, "Downloaded.pen");
                File.Copy(Path.Combine(data, "sample.pen"), downloaded);
                Ui(view, () => controller.DownloadStarted(new[] { downloaded }, new[] { grouped }));
                Ui(view, () => controller.DownloadCompleted(downloaded, true));
                Ui(view, () => controller.DownloadFinished(new[] { downloaded }, new[] { grouped }, new string[0]));
                Ui(view, () =>
                {
                    Assert.Equal(DownloadStatusType.New, controller.Repository.All.GetDocument(downloaded).DownloadStatus);
                    Assert.Equal(DownloadStatusType.Updated, controller.Repository.All.GetDocument(grouped).DownloadStatus);
                    Assert.False(controller.DownloadProcessing);
                });

                // A found document's Properties, changed and saved, keep the search results shown.
                Ui(view, () =>
                {
                    controller.SearchResults = new[] { controller.Repository.All.GetDocument(downloaded), controller.Repository.All.GetDocument(grouped) };
                    controller.DisplaySearchResult();
                    SelectDocuments(view, "Downloaded.pen");
                });
                Ui(view, () =>
                {
                    controller.SelectedDocument.Properties.Comment = "found";
                    view.DocumentEditor.Controller.DocumentIsModified = true;
                });
                Ui(view, () =>
                {
                    Assert.Equal(new[] { "Downloaded.pen", Path.GetFileName(grouped) }, Documents(view.NavigationPane.CurrentListView).Select(d => d.Name).OrderBy(n => n));
                    Assert.Equal("Downloaded.pen", controller.SelectedDocument.Name);
                });
                Assert.Equal("found", DocumentSerializerFactory.Create().Load(downloaded, ModelType.Properties).Properties.Comment);
            }
            finally
            {
                // The answerer closes a dialog a failed step left open, so the window can close.
                Ui(view, () => answer.Start());
                view.Invoke((MethodInvoker)delegate { view.Close(); });
                Assert.True(ui.Join(TimeSpan.FromSeconds(30)));
                Calbelia.Pen.Configuration.DocumentsDir = previous;
            }
        }

        [Fact]
        public void FormsPaneTitleReadsAsTheAllDocumentsOne()
        {
            Assert.Equal(" (0)", new FormsNavigationPaneDisplayer(new ListView()).Title);
        }

        [Fact]
        public void GroupAndUngroupRunHeadlessFromTheCommandLine()
        {
            string documents = NewDocumentsDir();
            string previous = SetUp(documents);
            string sample = Path.Combine(Path.GetDirectoryName(typeof(OrganizerTests).Assembly.Location), "data", "sample.pen");
            string first = Path.Combine(documents, "First.pen");
            string second = Path.Combine(documents, "Second.pen");
            File.Copy(sample, first);
            File.Copy(sample, second);

            try
            {
                RunOnStaThread(() => Organizer.Main(new string[] { "/group", first, second }));

                // The group takes the first document's place; the other goes to the trash.
                string trash = Path.Combine(documents, Folders.TrashName);
                string[] grouped = Directory.GetFiles(documents, "*.pen");
                Assert.Equal(new[] { first }, grouped);
                Assert.Equal(new[] { "Second.pen" }, Directory.GetFiles(trash, "*.pen").Select(Path.GetFileName));
                IRepository repository = new RepositorySerializer(".pen", documents).Load(ModelType.ShortInfoOnly);
                IDocument group = repository.GetDocument(Path.GetFileName(grouped[0]));
                Assert.Equal(2, group.Pages.Count);

                RunOnStaThread(() => Organizer.Main(new string[] { "/ungroup", grouped[0] }));

                // One document a page comes back; the group goes to the trash.
                Assert.Equal(2, Directory.GetFiles(documents, "*.pen").Length);
                Assert.Equal(2, Directory.GetFiles(trash, "*.pen").Length);
            }
            finally
            {
                Calbelia.Pen.Configuration.DocumentsDir = previous;
            }
        }
    }
}
