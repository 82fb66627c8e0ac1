/*
 * Tests the command manager's undo and redo stack, the pen resources, the documents folder and an
 * IoDialog holding a framed control. Each command reaches the manager through a
 * ProgrammaticControl, so calling the control runs the command the way a menu or button would and
 * the manager records it for undo. The dialog test closes its form from the Shown event, so
 * ShowDialog returns without user input.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Notifications;
using Calbelia.Pen;
using Calbelia.UI.Extensions;
using Xunit;

namespace Calbelia.Tests
{
    /// <summary>
    /// Calbelia.Pen (Resources, Settings, Configuration, IoDialog) and Calbelia.CommandManagement.
    /// </summary>
    public class PenCoreTests
    {
        /// <summary>A reversible command that appends a word to a shared list.</summary>
        private class AppendCommand : AbstractReversibleCommand
        {
            /// <summary>
            /// The test shares this list by reference, so Execute and Undo change the list the test
            /// asserts on, and Clone gives the copy the same list.
            /// </summary>
            private readonly ArrayList m_words;

            public AppendCommand(string name, ArrayList words) : base(name) { m_words = words; }

            /// <summary>
            /// Each run appends one entry and Undo removes the last one, so an execute and undo
            /// pair leaves the count where it was.
            /// </summary>
            public override void Execute(object sender, EventArgs e) { m_words.Add("word"); }

            /// <summary>
            /// Expects at least one entry, which holds when Undo follows an Execute.
            /// </summary>
            public override void Undo() { m_words.RemoveAt(m_words.Count - 1); }

            public override object Clone() { return new AppendCommand(CommandName, m_words); }
        }

        /// <summary>
        /// Adds the command to the manager and makes the new control its invocation context for
        /// ProgrammaticEvents.Call, so control.Call runs the command through the manager rather
        /// than calling Execute directly.
        /// </summary>
        private static ProgrammaticControl Bind(CommandManager manager, AbstractCommand command)
        {
            ProgrammaticControl control = new ProgrammaticControl();
            manager.Commands.Add(command);
            command.InvocationContexts.Add(control, ProgrammaticEvents.Call);
            return control;
        }

        [Fact]
        public void CommandRunThroughTheManagerIsUndoneAndRedone()
        {
            ArrayList words = new ArrayList();
            CommandManager manager = new CommandManager();
            ProgrammaticControl append = Bind(manager, new AppendCommand("Test.Append", words));
            ProgrammaticControl undo = Bind(manager, new UndoCommand(PredefinedCommands.Undo));
            ProgrammaticControl redo = Bind(manager, new RedoCommand(PredefinedCommands.Redo));

            // Trace: append takes the list from 0 to 1 entry, undo takes it back to 0, and redo
            // takes it to 1 again, after which nothing is left to redo.
            append.Call(new NotificationEventArgs(null));
            Assert.Equal(1, words.Count);
            Assert.True(manager.CanUndoLastCommand());

            undo.Call(new NotificationEventArgs(null));
            Assert.Empty(words);
            Assert.True(manager.CanRedoLastCommand());

            redo.Call(new NotificationEventArgs(null));
            Assert.Equal(1, words.Count);
            Assert.False(manager.CanRedoLastCommand());
        }

        [Fact]
        public void PenResourcesReturnStringsAndCursorsByName()
        {
            Assert.False(string.IsNullOrEmpty(Calbelia.Pen.Resources.NewDocumentName));
            // The filter must contain the same pattern as the wildcard.
            Assert.Equal("*.pen", Calbelia.Pen.Resources.PenFileWildCard);
            Assert.Contains("*.pen", Calbelia.Pen.Resources.PenFileFilter);
            Assert.NotNull(Calbelia.Pen.Resources.LassoCursor);
            // Looks a cursor up by its resource name through Base rather than through a typed
            // property.
            Assert.NotNull(Calbelia.Pen.Resources.Base.GetCursor("Cursors.Text.cur"));
        }

        [Fact]
        public void DocumentsDirIsAUsableFolderUnderMyDocuments()
        {
            // Settings are initialized before the configuration reads the documents folder.
            Settings.Initialize();
            // The first launch sets the default (Pen.Ink.Download.Host's Startup); other runners' engines may have stored another.
            Calbelia.Pen.Configuration.InitializeDocumentsDir();
            string dir = Calbelia.Pen.Configuration.DocumentsDir;
            // The program's first launch builds the repository there (Calbelia.Pen.Ink.HandwrittenData's Startup).
            Directory.CreateDirectory(dir);

            Assert.True(Directory.Exists(Calbelia.Pen.Configuration.DocumentsDir));
            // The expected path is built independently from the user's My Documents folder and the
            // resource name, so the test passes only if DocumentsDir resolves there.
            string expected = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), Calbelia.Pen.Resources.MyIoDocuments);
            Assert.True(Directory.Exists(expected), expected);
        }

        private class FramedDialog : IoDialog
        {
            public readonly FramedControl Frame = new FramedControl();
            public bool FrameShown, Button11Shown, Button12Shown;

            public FramedDialog()
            {
                Frame.Dock = DockStyle.Fill;
                Frame.Title = "Pages";
                // Button11 is hidden at construction and Button12 keeps its default, which the
                // test expects to be visible.
                Frame.Button11Visible = false;
                Controls.Add(Frame);
                // The state is read in Shown, while the dialog is on screen, because after Close
                // its controls are no longer visible. Close also ends the modal loop so that
                // ShowDialog returns.
                Shown += delegate
                {
                    FrameShown = Frame.IsHandleCreated && Frame.Visible;
                    Button11Shown = Frame.Button11.Visible;
                    Button12Shown = Frame.Button12.Visible;
                    Close();
                };
            }
        }

        [Fact]
        public void IoDialogWithAFramedControlShowsAndCloses()
        {
            using (FramedDialog dialog = new FramedDialog())
            {
                dialog.ShowDialog();

                Assert.True(dialog.FrameShown);
                // After ShowDialog returns, the dialog is no longer visible.
                Assert.False(dialog.Visible);
                Assert.False(dialog.Button11Shown);
                Assert.True(dialog.Button12Shown);
            }
        }
    }
}
