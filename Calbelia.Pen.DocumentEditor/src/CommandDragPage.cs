using System;
using System.Collections;
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.PageEditor;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// Command to drag pages in the library. 
    /// </summary>
    public class CommandDragPage : AbstractReversibleCommand
    {
        /// <summary>
        /// The managed element of this command.
        /// </summary>
        protected DocumentEditorController	m_controller;
        /// <summary>
        /// Holds the film-strip selection taken in SetUp; it is also the data object handed to the
        /// drag-drop.
        /// </summary>
        protected DraggedPages				m_draggedPages;
        /// <summary>
        /// The original positions of the moved pages in ascending order, used by Undo to put them
        /// back.
        /// </summary>
        protected ArrayList					m_previousIndexes;
        protected bool						m_docPreviouslyModified;

        /// <summary>
        /// Initialize command.
        /// </summary>
        /// <param name="tag">Text for the command.</param>
        /// <param name="controller">Command handler.</param>
        public CommandDragPage(string tag, DocumentEditorController controller) : base(tag)
        {
            m_controller = controller;
        }

        /// <summary>
        /// Is command runnable
        /// </summary>
        public override bool Runnable
        {
            get
            {
                // A drag needs at least one selected page in the film strip.
                return (m_controller.View.FilmStrip.SelectedPages.Length > 0);
            }
        }

        /// <summary>
        /// Setup command parameter
        /// </summary>
        /// <param name="commandArgs">The parameters.</param>
        public override void SetUp(object commandArgs)
        {
            m_draggedPages = new DraggedPages();
            m_draggedPages.Pages = m_controller.View.FilmStrip.SelectedPages;
            m_docPreviouslyModified = m_controller.DocumentIsModified;
        }

        /// <summary>
        /// Execute method
        /// </summary>
        public override void Execute(object sender, EventArgs e)
        {
            IPage destPage = null;
            // The flags are reset before the drag. The drop context and CommandDropPage set them
            // to report a drop inside this editor.
            m_controller.View.FilmStrip.DropOccured = false;
            m_controller.View.FilmStrip.DragDropInitiated = true;

            DragDropEffects allowedEffect = DragDropEffects.All;
            // When every page is dragged, only copying is allowed, so a move can never empty the
            // document.
            if (m_draggedPages.Pages.Length >= m_controller.Document.Pages.Count)
            {
                allowedEffect = DragDropEffects.Copy;
            }
            // DoDragDrop blocks until the drop ends, and the drop command runs inside it. On
            // return, the copies are already inserted.
            DragDropEffects dragDropEffect = m_controller.View.FilmStrip.DoDragDrop(m_draggedPages, allowedEffect);
            if (m_controller.View.FilmStrip.DropOccured)
            {
                dragDropEffect = m_controller.View.FilmStrip.DropEffect;
                // After the drop, the last selected page is the dropped one; it is selected again
                // at the end, once a move has removed the originals.
                if(m_controller.View.FilmStrip.SelectedPageIndexes.Length != 0)
                    destPage = m_controller.View.FilmStrip.SelectedPages[m_controller.View.FilmStrip.SelectedPageIndexes.Length-1];
            }
            m_previousIndexes = new ArrayList();
            if (dragDropEffect == DragDropEffects.Move)
            {
                if (m_controller.View.FilmStrip.DropOccured)
                {
                    // The removal joins the drop's transaction, so one undo reverts both.
                    SameTransaction = true;
                }

                // Removing from the end keeps the earlier indexes valid. Indexes are looked up
                // again because the drop may have shifted them.
                for (int i = m_draggedPages.Pages.Length - 1; i >= 0; i--)
                {
                    int indexPage = m_controller.View.FilmStrip.GetPageIndex(m_draggedPages.Pages[i]);
                    m_controller.RemovePage(indexPage);
                    // Inserting at the front keeps the list ascending, in the same order as the
                    // pages.
                    m_previousIndexes.Insert(0, indexPage);
                }
                m_controller.DocumentIsModified = true;
            }
            else
            {
                // A copy, or a drop outside the editor, removes nothing here, so there is nothing
                // to undo.
                Reversible = false;
                if ((dragDropEffect == DragDropEffects.Copy) && (m_controller.View.FilmStrip.DropOccured))
                    m_controller.DocumentIsModified = true;
            }

            if (m_controller.View.FilmStrip.DropOccured)
            {
                // The page reference is used instead of an index because a move's removal has
                // shifted the positions.
                int destIndex = 0;
                if(destPage != null)
                {
                    destIndex = m_controller.View.FilmStrip.GetPageIndex(destPage);
                }
                m_controller.SelectPage(destIndex);
            }

            // Both flags are cleared so that a later external drop is not taken for an internal
            // one.
            m_controller.View.FilmStrip.DropOccured = false;
            m_controller.View.FilmStrip.DragDropInitiated = false;
        }

        /// <summary>
        /// Redo method
        /// </summary>
        public override void Redo()
        {
            // Removal from the highest index down, so the lower indexes stay valid.
            for (int i = m_previousIndexes.Count - 1; i >= 0; i--)
            {
                m_controller.RemovePage((int)m_previousIndexes[i]);
            }
            m_controller.DocumentIsModified = true;
        }

        /// <summary>
        /// Undo method
        /// </summary>
        public override void Undo()
        {
            // Ascending reinsertion restores each page to its original slot; each insert shifts
            // only the later ones.
            for (int i = 0; i < m_draggedPages.Pages.Length; i++)
            {
                DrawingManager drawingManager = new DrawingManager(m_draggedPages.Pages[i]);
                m_controller.View.InsertPage(drawingManager, (int)m_previousIndexes[i]);
            }
            m_controller.DocumentIsModified = m_docPreviouslyModified;
        }

        /// <summary>
        /// Clone the command.
        /// </summary>
        /// <returns>Return a copy of the command</returns>
        public override object Clone()
        {
            CommandDragPage commandCloned = new CommandDragPage(CommandName, m_controller);
            commandCloned.m_docPreviouslyModified = m_docPreviouslyModified;

            commandCloned.m_draggedPages = new DraggedPages();
            // The page array is copied, but the IPage objects are shared with the original
            // command.
            commandCloned.m_draggedPages.Pages = (IPage[])m_draggedPages.Pages.Clone();

            commandCloned.m_previousIndexes = (ArrayList)m_previousIndexes.Clone();
            base.CopyTo(commandCloned);
            return commandCloned;
        }
    }
}
