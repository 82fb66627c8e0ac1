/*
 * Handles drag-and-drop on a PageControl for a dragged selection. DragEnter rejects read-only
 * pages and foreign data, picks an effect, and renders the selection to a metafile shown while
 * dragging. DragOver shifts the dragging point and re-chooses the effect only when the page has a
 * drawing area. DragLeave clears the drag state. The matrix and selection captured in DragEnter
 * reach the drop command through CommandArgs, so DragEnter must run before CommandArgs is read.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.Log;
using Calbelia.Pen.Ink.HandwrittenData;
using System.Windows.Forms;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Summary description for CommandDropSelectionInvocationContext.
	/// </summary>
	public class CommandDropSelectionInvocationContext : DefaultCommandInvocationContext
	{
		protected Matrix            m_dropMatrix;
		protected DraggedSelection  m_draggedSelection;
        protected PageControl       m_pageControl;

		/// <summary>
		/// Contient la liste des logs actives de la classe.
		/// </summary>
		protected static Log t = new Log();

		public CommandDropSelectionInvocationContext(object control, DragDropEvents eventType) : base(control, eventType)
		{
            m_pageControl = (PageControl) control;
        }

        public override DragDropEffects DragEnter(object sender, DragEventArgs e)
        {
            m_pageControl.DropOccured = false;
            if(m_pageControl.IsReadOnly)
            {
                return DragDropEffects.None;
            }
            if (!e.Data.GetDataPresent(typeof(DraggedSelection)) || m_pageControl.DrawingManager == null)
            {
                return DragDropEffects.None;
            }
            // The effect is set before rendering so that the catch can lower it to None; the
            // method returns whatever e.Effect ends up as.
            SetDragDropEffect(e);
            try
            {
                m_draggedSelection = (DraggedSelection)e.Data.GetData(typeof(DraggedSelection));

                DrawingContext drawingContext = new DrawingContext();
                // Take the inlarging factor from the original drawing context
                drawingContext.RotationAngle = m_draggedSelection.OriginalDrawingContext.RotationAngle;
                drawingContext.ScaleFactor = m_pageControl.Scale;
                drawingContext.Bounds = DrawingContext.BoundsType.StrokesBounds;

                // Create a new drawing manager with the source drawing context
                DrawingManager drawingManager = m_draggedSelection.GetDrawingManager(drawingContext);
                // Retrieves the dropping transformation matrix
                // Calculated by the inner classes that co-operate with DraggedSelection
                m_dropMatrix = drawingManager.GetTransformationMatrix();
                // Background must be transparent : PenSelections can't draw anything
                drawingManager.BackgroundBrush = Brushes.Transparent;
                ImageGenerator generator = new ImageGenerator(drawingManager);

                Metafile emf = generator.GetMetafile();
                m_pageControl.DraggedImage = emf;
            }
            catch (Exception ex)
            {
                t.Error(ex);
                e.Effect = DragDropEffects.None;
            }
            return e.Effect;
        }

        public override DragDropEffects DragOver(object sender, DragEventArgs e)
        {
            // If DragEnter refused the data, no dragging point is recorded and nothing is redrawn.
            if(e.Effect == DragDropEffects.None)
            {
                return e.Effect;
            }

            // Screen coordinates become client coordinates, then shift by DragOffset, which is
            // truncated to int: client (100,80) with offset (-12.6,-5) gives (88,75).
            Point pt = m_pageControl.PointToClient(new Point(e.X, e.Y));
            pt.X += (int) m_pageControl.DragOffset.X;
            pt.Y += (int) m_pageControl.DragOffset.Y;

            m_pageControl.DraggingPoint = pt;

            // Reset to None so the drop is refused when the page has no drawing area or the check
            // throws.
            e.Effect = DragDropEffects.None;

            try
            {
                if (m_pageControl.DrawingManager.GraphicsPage.Page.Areas.Drawing != null)
                {
                    SetDragDropEffect(e);
                }
            }
            catch (Exception ex)
            {
                t.Error(ex);
            }

            m_pageControl.Invalidate();

            return e.Effect;
        }

        public override void DragLeave(object sender, EventArgs e)
        {
            m_pageControl.ResetDragInfo();
            // Back to the identity matrix so a later CommandArgs does not carry the transform from
            // an abandoned drag.
            m_dropMatrix = new Matrix();
            m_pageControl.Invalidate();
        }

		protected void SetDragDropEffect(DragEventArgs e)
		{
			// A drag started from this control defaults to Move, and Control alone gives Copy; a
			// drag from elsewhere defaults to Copy, and Shift alone gives Move. Because the keys
			// are compared with ==, holding any extra modifier falls back to the default.
			if(m_pageControl.DragDropInitiated)
			{
				if(Control.ModifierKeys == Keys.Control)
				{
					e.Effect = DragDropEffects.Copy;
				}
				else
				{
					e.Effect = DragDropEffects.Move;
				}
			}
			else
			{
				if(Control.ModifierKeys == Keys.Shift)
				{
					e.Effect = DragDropEffects.Move;
				}
				else
				{
					e.Effect = DragDropEffects.Copy;
				}
			}
		}

		public override object CommandArgs
		{
			get
			{
				// Each read builds a new args object that refers to the current selection and
				// matrix fields.
				DropSelectionArgs args = new DropSelectionArgs();

				args.draggedSelection = m_draggedSelection;
				args.dropMatrix = m_dropMatrix;

				return args;
			}
		}
	}
}
