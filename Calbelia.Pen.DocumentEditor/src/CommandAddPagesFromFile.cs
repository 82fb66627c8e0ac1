using System;
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.Diagnostics.Log;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.PageEditor;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// Summary description for CommandAddPagesFromFile.
    /// </summary>
    public class CommandAddPagesFromFile : AbstractReversibleCommand
    {
        private int m_insertIndex;
        protected bool m_docPreviouslyModified;
        private DrawingManager[] m_drawingManagers = null;
        protected DocumentEditorController  m_controller = null;

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="CommandAddPagesFromFile"/>.
        /// </summary>
        /// <param name="commandName">Nom de la commande.</param>
        /// <param name="controller">Contrôleur.</param>
        public CommandAddPagesFromFile(string commandName, DocumentEditorController controller) : base(commandName)
		{
            m_controller = controller;
		}

        /// <summary>
        /// Runs a this command.
        /// </summary>
        public override bool Runnable
        {
            // Pages from a file cannot be added to a form document.
            get { return (m_controller.Document != null) && (!m_controller.Document.Properties.IsForm); }
        }

        /// <summary>
        /// Configures this instance.
        /// Must be called before Execute is executed.
        /// </summary>
        /// <param name="commandArgs">The command args.</param>
        public override void SetUp(object commandArgs)
        {
            // Identify the position of the new page
            m_insertIndex = (commandArgs is int? (int) commandArgs : m_controller.SelectedPageIndex + 1);

            // Open the dialog to locate the file.
            AddPageFromFileDialog d = new AddPageFromFileDialog(m_controller);

            // Choosing Cancel leaves the array null, and Execute then does nothing.
            if (DialogResult.OK == d.ShowDialog())
            {
                m_drawingManagers = new DrawingManager[d.Pages.Length];
                for (int i = 0; i < d.Pages.Length; i++)
                {
                    // Each chosen page gets its own DrawingManager.
                    m_drawingManagers[i] = new DrawingManager(d.Pages[i]);
                }
                // Captured only when pages were chosen.
                m_docPreviouslyModified = m_controller.DocumentIsModified;
            }
            else
                m_drawingManagers = null;
        }

        /// <summary>
        /// Execute the command.
        /// </summary>
        public override void Execute(object sender, EventArgs e)
        {
            if (m_drawingManagers == null || m_drawingManagers.Length <= 0)
            {
                // A cancelled or empty selection must not go on the undo stack.
                Reversible = false;
                return;
            }

            // Inserting in reverse at one fixed index leaves the pages in their original order.
            // Pages A, B, C at index 2 end up as 2 = A, 3 = B, 4 = C.
            for (int i = m_drawingManagers.Length - 1; i >= 0; i--)
            {
               // A clone is inserted so that a redo can insert fresh copies again.
               m_controller.View.InsertPage(m_drawingManagers[i].Clone(), m_insertIndex);
            }

            m_controller.DocumentIsModified = true;
        }

        /// <summary>
        /// Gets the tool tip.
        /// </summary>
        /// <value>The tool tip.</value>
        public override string ToolTip
        {
            get { return Resources.Manager.GetString("CommandAddPagesFromFileToolTip"); }
        }

        /// <summary>
        /// The description of the command.
        /// </summary>
        public override string Description
        {
            get { return Resources.Manager.GetString("CommandAddPagesFromFileDescription");}
        }

        /// <summary>
        /// Undo the command.
        /// </summary>
        public override void Undo()
        {
            // Every inserted page ends up at m_insertIndex in turn, so removing that index N times
            // takes them all out.
            for (int i = 0; i < m_drawingManagers.Length; i++)
            {
                m_controller.RemovePage(m_insertIndex);
            }
            m_controller.DocumentIsModified = m_docPreviouslyModified;
        }

        /// <summary>
        /// Clone the command.
        /// </summary>
        /// <returns>Return a copy of the command</returns>
        public override object Clone()
        {
            CommandAddPagesFromFile commandCloned = new CommandAddPagesFromFile(CommandName, m_controller);
            commandCloned.m_insertIndex = m_insertIndex;
            // This is a shallow array copy; the clone shares the DrawingManager instances, which
            // are cloned again when inserted.
            commandCloned.m_drawingManagers = (DrawingManager[])m_drawingManagers.Clone();
            commandCloned.m_docPreviouslyModified = m_docPreviouslyModified;

            base.CopyTo(commandCloned);
            return commandCloned;
        }
    }
}
