using System;
using System.Collections;
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.Pen.PageEditor;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// Arguments handed from CommandDropPageContext to CommandDropPage.SetUp.
    /// </summary>
    public class DropPageArgs
    {
        public IPage[] pages;
        public int insertAt;
    }

    /// <summary>
    /// A drag a drop of 1 or several pages.
    /// The drag source can be the filmstrip or the page selector
    /// </summary>
    public class CommandDropPage : AbstractReversibleCommand
    {
        /// <summary>
        /// The managed element of this command.
        /// </summary>
        protected DocumentEditorController	m_controller;
        protected IPage[]					m_pages;
        protected int						m_insertAt;
        protected ArrayList					m_previousIndexes;
        protected bool						m_docPreviouslyModified;

        public CommandDropPage(string tag, DocumentEditorController controller) : base(tag)
        {
            m_controller = controller;
        }

        /// <summary>
        /// Setup method
        /// </summary>
        /// <param name="commandArgs">The paramaters</param>
        public override void SetUp(object commandArgs)
        {
            // Other argument types leave the pages from an earlier setup in place.
            if (commandArgs is DropPageArgs)
            {
                DropPageArgs dragDropArgs = commandArgs as DropPageArgs;
                m_pages = dragDropArgs.pages;
                m_insertAt = dragDropArgs.insertAt;
            }
            m_docPreviouslyModified = m_controller.DocumentIsModified;
        }

        /// <summary>
        /// Execute command method
        /// </summary>
        public override void Execute(object sender, EventArgs e)
        {
            // An empty drop leaves nothing to undo.
            if (m_pages == null || m_pages.Length == 0)
            {
                Reversible = false;
                return;
            }

            m_previousIndexes = new ArrayList();
            // Reverse insertion at one index keeps the dropped pages in their order.
            for (int i = m_pages.Length - 1; i >= 0; i--)
            {
                // Copies are inserted, so the source pages are not shared with the document.
                IPage pageToInsert = (IPage) m_pages[i].Clone();

                DrawingManager drawingManager = new DrawingManager(pageToInsert);
                m_controller.View.InsertPage(drawingManager, m_insertAt);
                // Every entry equals m_insertAt; the list only records how many pages were
                // inserted.
                m_previousIndexes.Insert(0, m_insertAt);
            }
            // Tells CommandDragPage, which is still inside DoDragDrop, that the drop landed in
            // this editor, and with which effect (Mono's DoDragDrop returns None).
            m_controller.View.FilmStrip.DropOccured = true;
            m_controller.View.FilmStrip.DropEffect = ((DragEventArgs)e).Effect;

            // For an internal drag, CommandDragPage sets the modified flag once the drag
            // completes.
            if (!m_controller.View.FilmStrip.DragDropInitiated)
            {
                m_controller.DocumentIsModified = true;
            }
        }

        /// <summary>
        /// Redo method
        /// </summary>
        public override void Redo()
        {
            for (int i = m_previousIndexes.Count - 1; i >= 0; i--)
            {
                // Redo inserts fresh copies of the stored source pages.
                IPage pageToInsert = (IPage) m_pages[i].Clone();
                DrawingManager drawingManager = new DrawingManager(pageToInsert);
                m_controller.View.InsertPage(drawingManager, (int)m_previousIndexes[i]);
            }
            m_controller.DocumentIsModified = true;
        }

        /// <summary>
        /// Undo method
        /// </summary>
        public override void Undo()
        {
            // Each removal at m_insertAt takes out the next inserted page, because the rest shift
            // down.
            for (int i = 0; i < m_previousIndexes.Count; i++)
            {
                m_controller.RemovePage((int)m_previousIndexes[i]);
            }
            m_controller.DocumentIsModified = m_docPreviouslyModified;
        }

        /// <summary>
        /// Clone the command.
        /// </summary>
        /// <returns>Return a copy of the command</returns>
        public override object Clone()
        {
            CommandDropPage commandCloned = new CommandDropPage(CommandName, m_controller);
            commandCloned.m_pages               = (IPage[])m_pages.Clone();
            commandCloned.m_insertAt            = m_insertAt;
            commandCloned.m_previousIndexes     = (ArrayList)m_previousIndexes.Clone();
            commandCloned.m_docPreviouslyModified = m_docPreviouslyModified;

            base.CopyTo(commandCloned);
            return commandCloned;
        }
    }
}
