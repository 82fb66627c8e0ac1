using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Summary description for CommandDragSelection.
	/// </summary>
    public class CommandDragSelection : AbstractReversibleCommand
	{
        private PageControl m_pageControl;
        private DrawingManager m_originalDrawingManager;
        /// <summary>
        /// After Execute this holds a reference to the live manager, not a separate copy.
        /// </summary>
        private DrawingManager m_finalDrawingManager;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CommandDragSelection"/> class.
        /// </summary>
        /// <param name="tag">The tag.</param>
        /// <param name="pageControl">The page control.</param>
		public CommandDragSelection(string tag, PageControl pageControl) : base(tag)
		{
            m_pageControl = pageControl;
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="CommandDragSelection"/> is runnable.
        /// </summary>
        /// <value><c>true</c> if runnable; otherwise, <c>false</c>.</value>
        public override bool Runnable
		{
			get
			{
                // Allowed on read-only pages as well: Execute turns a move out of a read-only page
                // into a copy.
                if (m_pageControl.DrawingManager == null)
                {
                    return false;
                }
                if (m_pageControl.DrawingManager.Selection.IsEmpty)
                {
                    return false;
                }
                return m_pageControl.CurrentSelectionTool == PageControl.SelectionToolEnum.DragDrop;
            }
		}

        /// <summary>
		/// Configuration de la commande avec les paramètres de lancement.
		/// </summary>
		/// <param name="commandArgs">Paramètres de lancement à utiliser pour configurer la commande.</param>
		public override void SetUp(object commandArgs)
		{
            // DragOffset is the selection's top-left corner minus the grab point. For a rect at
            // (100,40) grabbed at (130,55) it is (-30,-15). DragOver adds it to the cursor so the
            // preview keeps its place relative to the pointer.
            RectangleF boundingRect = m_pageControl.DrawingManager.GetSelectedRect();
            m_pageControl.DragOffset = new PointF(boundingRect.X - m_pageControl.SelectionPoint.X,
                                                    boundingRect.Y - m_pageControl.SelectionPoint.Y);

			// Get a copy of the original drawing manager
            m_originalDrawingManager = m_pageControl.DrawingManager.Clone();
		}

        /// <summary>
		/// Invocation du service.
		/// </summary>
		/// <param name="sender">Emetteur du message.</param>
		/// <param name="e">Arguments de l'événement.</param>
		public override void Execute(object sender, EventArgs e)
		{
            DraggedSelection selection = new DraggedSelection(m_pageControl.DrawingManager.Selection, m_pageControl.DrawingManager.DrawingContext);
			// Cleared before the drag. A drop into this same control sets it to true.
			m_pageControl.DropOccured = false;
			// Tells the drop side that the drag started here, which switches the modifier-key
			// meaning in SetDragDropEffect.
			m_pageControl.DragDropInitiated = true;
            // DoDragDrop blocks until the drop completes or the drag is cancelled.
            DragDropEffects results = m_pageControl.DoDragDrop(selection, DragDropEffects.Copy | DragDropEffects.Move);
            // A read-only source never loses items: a Move reported by the target is treated as a
            // Copy.
            if(m_pageControl.IsReadOnly && results == DragDropEffects.Move)
            {
                results = DragDropEffects.Copy;
            }
            if (results == DragDropEffects.Move)
			{
				// A Move that did not land in this control went elsewhere, so the originals are
				// removed here.
				if(!m_pageControl.DropOccured)
				{
					// Cut the selection
                    m_pageControl.DrawingManager.DeleteSelection();
                    m_pageControl.UpdateSize();
                }
				else
				{
					// A drop into this control already deleted and re-inserted the items, so this
					// command joins the drop command's transaction.
					this.SameTransaction = true;
				}
			}
			else
			{
				// Not a drop effect, so consider this command as not reversible
				this.Reversible = false;
			}
			// Refresh Flags
			m_pageControl.DropOccured = false;
			// These flags are reset on every outcome, so the next drag starts clean.
			m_pageControl.DragDropInitiated = false;
            m_pageControl.DragOffset = Point.Empty;

			// Get a copy of the drawing manager modified
            m_finalDrawingManager = m_pageControl.DrawingManager;
			// render
            m_pageControl.Invalidate();
        }

		/// <summary>
		/// Traitement de la commande de rejeu.
		/// </summary>
		public override void Redo()
		{
            // Redo puts back the manager that Execute ended with.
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
            m_pageControl.DrawingManager = m_originalDrawingManager;
            m_pageControl.UpdateSize();
			// render
            m_pageControl.Invalidate();
		}

		#region ICloneable Members

		public override object Clone()
		{
            CommandDragSelection clone = new CommandDragSelection(this.CommandName, m_pageControl);
            clone.m_originalDrawingManager = this.m_originalDrawingManager.Clone();
            clone.m_finalDrawingManager = this.m_finalDrawingManager.Clone();
			this.CopyTo(clone);

			return clone;
		}

		#endregion
	}
}
