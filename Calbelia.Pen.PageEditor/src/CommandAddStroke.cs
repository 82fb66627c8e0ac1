using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Calbelia.CommandManagement;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Summary description for CommandAddStroke.
	/// </summary>
	public class CommandAddStroke : AbstractReversibleCommand
	{
		/// <summary>
		/// Held in model coordinates, so it does not depend on the display transform at the time it
		/// was drawn.
		/// </summary>
		private GraphicsPath m_strokePath;
		private System.Drawing.Pen m_pen;
        private PageControl m_pageControl;
        private DrawingManager m_originalDrawingManager;
        private PageControl.SelectionToolEnum m_selectionTool;
        private string m_descriptionId = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandAddStroke"/> class.
        /// </summary>
        /// <param name="tag">The tag.</param>
        /// <param name="pageControl">The page control.</param>
		public CommandAddStroke(string tag, PageControl pageControl) : base(tag)
		{
            m_pageControl = pageControl;
		}

        /// <summary>
        /// Gets a value indicating whether this <see cref="CommandAddStroke"/> is runnable.
        /// </summary>
        /// <value><c>true</c> if runnable; otherwise, <c>false</c>.</value>
		public override bool Runnable
		{
			get
			{
                if (m_pageControl.DrawingManager == null || m_pageControl.IsReadOnly)
                {
                    return false;
                }
                return m_pageControl.CurrentSelectionTool == PageControl.SelectionToolEnum.Pen
                    || m_pageControl.CurrentSelectionTool == PageControl.SelectionToolEnum.Line;
			}
		}

        /// <summary>
		/// Configuration de la commande avec les paramètres de lancement.
		/// </summary>
		/// <param name="commandArgs">Paramètres de lancement à utiliser pour configurer la commande.</param>
		public override void SetUp(object commandArgs)
		{
            // Snapshot for Undo, taken before the stroke is added.
            m_originalDrawingManager = m_pageControl.DrawingManager.Clone();

            // A copy is needed because the control's StrokePath is reset once the stroke has been
            // added.
            m_strokePath = (GraphicsPath)m_pageControl.StrokePath.Clone();
            // GetTransformationMatrix maps model to display. Its inverse brings the on-screen path
            // back into model space.
            Matrix UIToModelMatrix = m_pageControl.DrawingManager.GetTransformationMatrix();
            UIToModelMatrix.Invert();
            m_strokePath.Transform(UIToModelMatrix);
            
            // The pen is cloned so that later changes to DrawingPen do not alter this stroke.
            m_pen = (System.Drawing.Pen)m_pageControl.DrawingPen.Clone();
		}

        /// <summary>
		/// Invocation du service.
		/// </summary>
		/// <param name="sender">Emetteur du message.</param>
		/// <param name="e">Arguments de l'événement.</param>
		public override void Execute(object sender, System.EventArgs e)
		{
            AddStroke();
		}

		/// <summary>
		/// Gets the description.
		/// </summary>
		/// <value>a string</value>
		public override string Description
		{
			get
			{
                if (m_descriptionId == null)
                {
                    // The id is built from the tool active at the first request and then cached.
                    // For example, Pen gives "CommandAddPenStrokeDescription", and the text stays
                    // the same if the user switches tools later.
                    m_descriptionId = "CommandAdd" + m_pageControl.CurrentSelectionTool.ToString() + "StrokeDescription";
                }
                return Resources.Manager.GetString(m_descriptionId);
			}
		}

        /// <summary>
        /// Adds the stroke.
        /// </summary>
        protected void AddStroke()
        {
            m_selectionTool = m_pageControl.CurrentSelectionTool;

            // Work on a copy so the stored model-space path stays intact for Clone. The copy is
            // mapped through the current display transform before it is handed to AddStroke.
            GraphicsPath strokePath = (GraphicsPath) m_strokePath.Clone();
            strokePath.Transform(m_pageControl.DrawingManager.GetTransformationMatrix());
            IStroke stroke = m_pageControl.DrawingManager.AddStroke(strokePath, m_pen);
            // The live path is cleared even when the stroke is rejected, so the preview never
            // keeps a stale stroke.
            m_pageControl.StrokePath.Reset();
            
            m_pageControl.UpdateSize();
            // render
            m_pageControl.Invalidate();

            // A null result means nothing was added. Size and rendering were already refreshed
            // above, so the early return only skips the flag updates.
            if(stroke == null)
            {
                this.Reversible = false;
                return;
            }

            m_pageControl.DrawingManager.Selection.Empty();

            // The sync flag can only be cleared here, and the drawing area, if present, is marked
            // for recognition again.
            m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable &= Configuration.PageEditor.AllowEditedFileUpdate;
            IArea drawingArea = m_pageControl.DrawingManager.GraphicsPage.Page.Areas.Drawing;
            if (drawingArea != null)
            {
                drawingArea.RecognitionDirty = true;
            }
        }

		/// <summary>
		/// Traitement de la commande de retour arrière.
		/// </summary>
		public override void Undo()
		{
			// Restoring the snapshot removes the stroke and reverts both flags.
			m_pageControl.DrawingManager = m_originalDrawingManager;
            m_pageControl.UpdateSize();
			// render
            m_pageControl.Invalidate();
		}

		#region ICloneable Members

		public override object Clone()
		{
            CommandAddStroke clone = new CommandAddStroke(this.CommandName, m_pageControl);
			clone.m_originalDrawingManager = this.m_originalDrawingManager.Clone();
			clone.m_strokePath = (GraphicsPath)this.m_strokePath.Clone();
			clone.m_pen = (System.Drawing.Pen)this.m_pen.Clone();
			clone.m_selectionTool = this.m_selectionTool;
            clone.m_descriptionId = this.m_descriptionId;
            
			this.CopyTo(clone);

			return clone;
		}

		#endregion
	}
}
