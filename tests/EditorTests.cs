using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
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
    /// The Editor (024/025/023) started through EditorComponent.Main as 024's Launcher starts it,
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

        [Fact]
        public void EditorOpensTheSampleAddsARotatedPageUndoesAndSavesIt()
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

                    // File > Save writes the file in place.
                    Click(view, "m_fileSaveMenuItem");
                    Assert.False(controller.DocumentIsModified);
                });

                IDocument saved = DocumentSerializerFactory.Create().Load(path, ModelType.All);
                Assert.Equal(2, saved.Pages.Count);
                Assert.Equal(OrientationType.Angle_0, saved.Pages[0].Properties.Orientation);
                Assert.Equal(OrientationType.Rotate90, saved.Pages[1].Properties.Orientation);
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
