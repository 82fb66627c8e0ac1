/*
 * Moves the selected strokes of a page onto a new page inserted right after it, with undo. SetUp
 * records the page index, a clone of the page's drawing manager and both modified flags. Execute
 * builds a new drawing manager from the selected strokes of that clone, deletes the selection from
 * the live page, writes that page back to the document and inserts the new page. Undo puts the
 * clone back at the index, removes the inserted page and restores both flags.
 */
using System.Windows.Forms;
using System.Windows;
using System.Drawing;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events; 

using Calbelia.Pen.PageEditor;
using Calbelia.Pen.Ink.Sdk;
using Calbelia.Pen.Ink.HandwrittenData;
using IArea = Calbelia.Pen.Ink.HandwrittenData.IArea;


namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// This command allows to split a page into two new pages.
    /// </summary>
    public class CommandSplitPage : AbstractReversibleCommand
    {
        private int m_currentIndex;
        private bool m_documentPreviouslyModified = false;
        /// <summary>
        /// Clone taken at SetUp; it is both the source of the extraction and the state that Undo
        /// restores.
        /// </summary>
        private DrawingManager m_originalDrawingManager;
        /// <summary>
        /// New page holding the extracted strokes, inserted after the original.
        /// </summary>
        private DrawingManager m_drawingManager;

        protected bool m_somePagesPreviouslyModified;
        protected DocumentEditorController m_controller = null;

        public CommandSplitPage(string commandName, DocumentEditorController controller) : base(commandName)
        {
            m_controller = controller;
        }

        public override bool Runnable
        {
            get
            {
                // Requires a document, a drawing manager on the selected page and a non-empty
                // selection in it.
                return ((m_controller.Document != null) && 
                    (m_controller.View.SelectedPageControl.DrawingManager != null) && 
                    !m_controller.View.SelectedPageControl.DrawingManager.Selection.IsEmpty);
            }
        }

        public override void SetUp(object commandArgs)
        {
            m_currentIndex = m_controller.SelectedPageIndex;
            // Execute extracts from this clone and Undo restores it, rather than the live drawing
            // manager held in the view.
            m_originalDrawingManager = m_controller.View.SelectedPageControl.DrawingManager.Clone();
            m_somePagesPreviouslyModified = m_controller.SomePagesAreModified;
            m_documentPreviouslyModified = m_controller.DocumentIsModified;
        }

        public override void Execute(object sender, System.EventArgs e)
        {
            // Split the page into two
            Extractor extractor = new Extractor(m_originalDrawingManager);
            // KeepSelected builds the new drawing manager from the selected strokes of the clone.
            m_drawingManager = extractor.ExtractDrawingManager(65535, Extractor.StrokesFilterType.KeepSelected);

            // The &= can only clear Synchronizable: it stays true only if it was already true and
            // the configuration allows edited file updates.
            m_drawingManager.GraphicsPage.Page.Synchronizable &= Configuration.PageEditor.AllowEditedFileUpdate;

            // Set the new page dirty IsKnown
            IArea drawingArea = m_drawingManager.GraphicsPage.Page.Areas.Drawing;
            if (drawingArea != null)
            {
                // The new page's drawing area, when present, is flagged as needing recognition
                // again, because its strokes are new.
                drawingArea.RecognitionDirty = true;
            }

            // remove the selected strokes from the current page
            DrawingManager currentDrawingManager = (DrawingManager)m_controller.View.DrawingManagerList[m_currentIndex];

            // The selection is deleted on the live drawing manager from the view's list, while the
            // extraction above used the clone.
            currentDrawingManager.DeleteSelection();
            currentDrawingManager.GraphicsPage.Page.Synchronizable &= Configuration.PageEditor.AllowEditedFileUpdate;
            // Set the current page dirty IsKnown
            drawingArea = currentDrawingManager.GraphicsPage.Page.Areas.Drawing;
            if (drawingArea != null)
            {
                drawingArea.RecognitionDirty = true;
            }
            // Update the corresponding page of the document
            m_controller.UpdatePage(m_currentIndex, currentDrawingManager.GraphicsPage.Page);

            // Insert the new page next to the current one
            m_controller.View.InsertPage(m_drawingManager, m_currentIndex + 1);

            // If the original page was synchronizable but the new one is not, only
            // SomePagesAreModified is raised; in every other case the document is marked modified
            // instead.
            if (m_originalDrawingManager.GraphicsPage.Page.Synchronizable && !m_drawingManager.GraphicsPage.Page.Synchronizable)
            {
                m_controller.SomePagesAreModified = true;
            }
            else
            {
                m_controller.DocumentIsModified = true;
            }
            
            // Refreshes the film strip thumbnail of the page that lost its strokes.
            m_controller.View.FilmStrip.RefreshPage(m_currentIndex, currentDrawingManager);
        }

        public override string ToolTip
        {
            get
            {
                return Resources.Manager.GetString("CommandSplitPageToolTip");
            }
        }

        public override string Description
        {
            get
            {
                return Resources.Manager.GetString("CommandSplitPageDescription");
            }
        }

        public override void Undo()
        {
            // Restore the previously selected page
            m_controller.View.DrawingManagerList[m_currentIndex] = m_originalDrawingManager;
            // The clone replaces the view's drawing manager and its page is written back, so the
            // moved strokes return to the original page.
            m_controller.UpdatePage(m_currentIndex, m_originalDrawingManager.GraphicsPage.Page);

            // remove the last page
            m_controller.RemovePage(m_currentIndex + 1);
            // Both flags return to their SetUp values, whichever one Execute raised.
            m_controller.SomePagesAreModified = m_somePagesPreviouslyModified;
            m_controller.DocumentIsModified = m_documentPreviouslyModified;
            m_controller.View.FilmStrip.RefreshPage(m_currentIndex, m_originalDrawingManager);
        }

        public override object Clone()
        {
            CommandSplitPage command = new CommandSplitPage(CommandName, m_controller);
            command.m_currentIndex = this.m_currentIndex;
            // Clone is called on both drawing managers; the index and flags are copied, and CopyTo
            // then passes on the base command state.
            command.m_originalDrawingManager = this.m_originalDrawingManager.Clone();
            command.m_drawingManager = this.m_drawingManager.Clone();
            command.m_somePagesPreviouslyModified = this.m_somePagesPreviouslyModified;
            command.m_documentPreviouslyModified = this.m_documentPreviouslyModified;
            this.CopyTo(command);
            return command;
        }
    }
}
