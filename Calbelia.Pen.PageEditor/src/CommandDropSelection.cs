using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Arguments of CommandDropSelection.
	/// </summary>
    public class DropSelectionArgs
    {
        /// <summary>
        /// Built by CommandDropSelectionInvocationContext.CommandArgs from the values captured on
        /// DragEnter.
        /// </summary>
        public Matrix dropMatrix;
        public DraggedSelection draggedSelection;
    }
    /// <summary>
    /// Undo and Redo swap whole drawing managers: the snapshot taken in SetUp and the manager as it
    /// was after Execute.
    /// </summary>
    public class CommandDropSelection : AbstractReversibleCommand
	{
        private PageControl m_pageControl;
        private DrawingManager m_originalDrawingManager;
        private DrawingManager m_finalDrawingManager;
        private DropSelectionArgs m_dropSelectionArgs;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandDropSelection"/> class.
        /// </summary>
        /// <param name="tag">The tag.</param>
        /// <param name="pageControl">The page control.</param>
		public CommandDropSelection(string tag, PageControl pageControl) : base(tag)
		{
            m_pageControl = pageControl;
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="CommandDropSelection"/> is runnable.
        /// </summary>
        /// <value><c>true</c> if runnable; otherwise, <c>false</c>.</value>
        public override bool Runnable
		{
			get
			{
                // No selection check: the items come from the drag payload, not from the page's
                // selection.
                if (m_pageControl.DrawingManager == null || m_pageControl.IsReadOnly)
                {
                    return false;
                }
                return true;
            }
		}

        /// <summary>
		/// Configuration de la commande avec les paramètres de lancement.
		/// </summary>
		/// <param name="commandArgs">Paramètres de lancement à utiliser pour configurer la commande.</param>
		public override void SetUp(object commandArgs)
		{
            // Only DropSelectionArgs configure the command. Any other value leaves both the
            // arguments and the snapshot unset.
            if(commandArgs == null)
            {
                return;
            }
			if(commandArgs is DropSelectionArgs)
			{
                m_dropSelectionArgs = (DropSelectionArgs) commandArgs;
				// Get a copy of the original drawing manager
                m_originalDrawingManager = m_pageControl.DrawingManager.Clone();
			}
		}

        /// <summary>
		/// Invocation du service.
		/// </summary>
		/// <param name="sender">Emetteur du message.</param>
		/// <param name="e">Arguments de l'événement.</param>
		public override void Execute(object sender, EventArgs e)
		{
            // The originals are deleted only for a Move that started in this control, so moving
            // within the page relocates items instead of duplicating them. The event args must be
            // DragEventArgs.
            if (m_pageControl.DragDropInitiated && ((DragEventArgs)e).Effect == DragDropEffects.Move)
            {
                // Cut the selection
                m_pageControl.DrawingManager.DeleteSelection();
            }
            // Drop the selection
            m_pageControl.DrawingManager.Drop(m_dropSelectionArgs.draggedSelection, m_dropSelectionArgs.dropMatrix, m_pageControl.DraggingPoint);
            // Update the page's selection object
            m_pageControl.DrawingManager.Selection.Empty();
            // The selection is rebuilt from the items of the dragged page, so the dropped content
            // ends up selected.
            foreach(IComment comment in m_dropSelectionArgs.draggedSelection.Page.Comments)
            {
                m_pageControl.DrawingManager.Selection.AddComment(comment);
            }
            foreach(IStroke stroke in m_dropSelectionArgs.draggedSelection.Page.Strokes)
            {
                m_pageControl.DrawingManager.Selection.AddStroke(stroke);
            }
            m_pageControl.UpdateSize();
            // Tells CommandDragSelection that the drop landed here, so it does not delete the
            // items a second time.
            m_pageControl.DropOccured = true;
            
            m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable &= Configuration.PageEditor.AllowEditedFileUpdate;
            IArea drawingArea = m_pageControl.DrawingManager.GraphicsPage.Page.Areas.Drawing;
            if (drawingArea != null)
            {
                drawingArea.RecognitionDirty = true;
            }

            // Get a copy of the drawing manager modified
            m_finalDrawingManager = m_pageControl.DrawingManager;
            // The drag preview state is cleared before repainting.
            m_pageControl.ResetDragInfo();
            // render
            m_pageControl.Invalidate();
        }

		/// <summary>
		/// Traitement de la commande de rejeu.
		/// </summary>
		public override void Redo()
		{
            // Redo restores the manager captured at the end of Execute.
            m_pageControl.DrawingManager = m_finalDrawingManager;
            m_pageControl.UpdateSize();
            // render
            m_pageControl.Invalidate();
		}

		/// <summary>
		/// Traitement de la commande de retour arrière.
		/// </summary>
		public override void Undo()
		{
            // Undo restores the snapshot taken in SetUp, which reverts both the deletion and the
            // drop.
            m_pageControl.DrawingManager = m_originalDrawingManager;
            m_pageControl.UpdateSize();
			// render
            m_pageControl.Invalidate();
		}

		#region ICloneable Members

		public override object Clone()
		{
            CommandDropSelection clone = new CommandDropSelection(this.CommandName, m_pageControl);
            clone.m_originalDrawingManager = this.m_originalDrawingManager.Clone();
            clone.m_finalDrawingManager = this.m_finalDrawingManager.Clone();
			this.CopyTo(clone);

			return clone;
		}

		#endregion
	}
}
