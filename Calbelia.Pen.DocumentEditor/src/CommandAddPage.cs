using System;

using Calbelia.CommandManagement;
using Calbelia.Diagnostics.Log;
using Calbelia.Pen.PageEditor;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// Summary description for CommandAddPage.
    /// </summary>
    public class CommandAddPage : AbstractReversibleCommand
    {
        /// <summary>
        /// Kept between Execute and Undo; Undo removes the page at this same index.
        /// </summary>
        private int m_insertIndex;
        private DrawingManager m_drawingManager;
        /// <summary>
        /// The modified flag saved before the change, so Undo can restore the document's clean
        /// state.
        /// </summary>
        protected bool m_docPreviouslyModified;
        protected DocumentEditorController  m_controller = null;

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="CommandAddPage"/>.
        /// </summary>
        /// <param name="commandName">Nom de la commande.</param>
        /// <param name="controller">Contrôleur.</param>
        public CommandAddPage(string commandName, DocumentEditorController controller) : base(commandName)
		{
            m_controller = controller;
		}

        /// <summary>
        /// Runs a this command.
        /// </summary>
        public override bool Runnable
        {
            get { return m_controller.Document != null; }
        }

        /// <summary>
        /// Configures this instance.
        /// Must be called before Execute is executed.
        /// </summary>
        /// <param name="commandArgs">The command args.</param>
        public override void SetUp(object commandArgs)
        {
            // Checks if an insert index is given
            if (commandArgs is int)
            {
                // An int argument is an explicit insert position, for example the page under the
                // mouse.
                m_insertIndex = (int) commandArgs;
            }
            else
            {
                // With no index, the page goes just after the current selection; selection 2 gives
                // index 3.
                m_insertIndex = m_controller.SelectedPageIndex + 1;
            }

            // Checks if new page is given
            if (commandArgs is DrawingManager)
            {
                // A DrawingManager argument supplies the page to insert; anything else yields a
                // blank page.
                m_drawingManager = commandArgs as DrawingManager;
            }
            else
            {
                // The blank page size comes from the page editor configuration, read as a
                // PaperKind value.
                m_drawingManager = new DrawingManager(Factory.CreatePage((System.Drawing.Printing.PaperKind) Configuration.PageEditor.PageSize));
            }
            // Captured in SetUp, before Execute marks the document modified.
            m_docPreviouslyModified = m_controller.DocumentIsModified;
        }

        /// <summary>
        /// Execute the command.
        /// </summary>
        public override void Execute(object sender, EventArgs e)
        {
            // The view inserts the page, which keeps the film strip and the preview in step with
            // the document.
            m_controller.View.InsertPage(m_drawingManager, m_insertIndex);
            m_controller.DocumentIsModified = true;
        }

        /// <summary>
        /// Gets the tool tip.
        /// </summary>
        /// <value>The tool tip.</value>
        public override string ToolTip
        {
            get { return Resources.Manager.GetString("CommandAddPageToolTip"); }
        }

        /// <summary>
        /// The description of the command.
        /// </summary>
        public override string Description
        {
            get { return Resources.Manager.GetString("CommandAddPageDescription"); }
        }

        /// <summary>
        /// Undo the command.
        /// </summary>
        public override void Undo()
        {
            // This assumes the page is still at m_insertIndex, so it relies on commands being
            // undone in reverse order.
            m_controller.RemovePage(m_insertIndex);
            m_controller.DocumentIsModified = m_docPreviouslyModified;
        }

        /// <summary>
        /// Clone the command.
        /// </summary>
        /// <returns>Return a copy of the command</returns>
        public override object Clone()
        {
            CommandAddPage commandCloned = new CommandAddPage(CommandName, m_controller);
            commandCloned.m_insertIndex = m_insertIndex;
            // The page is deep-copied so the clone does not share drawing state with this command.
            commandCloned.m_drawingManager = m_drawingManager.Clone();
            commandCloned.m_docPreviouslyModified = m_docPreviouslyModified;

            // The base copies its own state, such as the command name and the reversible and
            // transaction flags.
            base.CopyTo(commandCloned);
            return commandCloned;
        }
    }
}
