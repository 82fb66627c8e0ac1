using System.Drawing;
using Calbelia.CommandManagement;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Summary description for CommandInflateSelection.
	/// </summary>
	public class CommandInflateSelection : AbstractReversibleCommand
	{
        private PageControl m_pageControl;
        private float m_inflateFactor;
        /// <summary>
        /// Undo restores only the selection and the two page flags, not a whole drawing manager.
        /// </summary>
        private Selection m_previousSelection;
        private bool m_previouslySynchronizable;
        private bool m_previouslyDirty;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandInflateSelection"/> class.
        /// </summary>
        /// <param name="tag">The tag.</param>
        /// <param name="pageControl">The page control.</param>
        public CommandInflateSelection(string tag, PageControl pageControl) : base(tag)
		{
            m_pageControl = pageControl;
		}

        /// <summary>
        /// Gets a value indicating whether this <see cref="CommandInflateSelection"/> is runnable.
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
                return !m_pageControl.DrawingManager.Selection.IsEmpty;
            }
		}

        /// <summary>
		/// Configuration de la commande avec les paramètres de lancement.
		/// </summary>
		/// <param name="commandArgs">Paramètres de lancement à utiliser pour configurer la commande.</param>
		public override void SetUp(object commandArgs)
		{
            // A null argument leaves the factor at 0 and nothing captured.
            if(commandArgs == null)
            {
                return;
            }
            // Unboxing requires a boxed float exactly. A boxed double throws InvalidCastException.
            m_inflateFactor = (float) commandArgs;
            m_previousSelection = m_pageControl.DrawingManager.Selection.Clone();

            // Both flags are recorded so Undo can restore them exactly, including setting
            // Synchronizable back to true.
            m_previouslySynchronizable = m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable;
            IArea drawingArea = m_pageControl.DrawingManager.GraphicsPage.Page.Areas.Drawing;
            if (drawingArea != null)
            {
                // Stays false when the page has no drawing area.
                m_previouslyDirty = drawingArea.RecognitionDirty;
            }
		}

        /// <summary>
		/// Invocation du service.
		/// </summary>
		/// <param name="sender">Emetteur du message.</param>
		/// <param name="e">Arguments de l'événement.</param>
		public override void Execute(object sender, System.EventArgs e)
		{
            // The same factor is applied on both axes around the centre. A false result leaves the
            // command not reversible and the flags unchanged.
            if (!m_pageControl.DrawingManager.Selection.Inflate(m_inflateFactor, m_inflateFactor, Selection.ReferencePoint.Center, true))
            {
                this.Reversible = false;
                return;
            }

            m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable &= Configuration.PageEditor.AllowEditedFileUpdate;
            IArea drawingArea = m_pageControl.DrawingManager.GraphicsPage.Page.Areas.Drawing;
            if (drawingArea != null)
            {
                drawingArea.RecognitionDirty = true;
            }
            
            m_pageControl.UpdateSize();
            // render
            m_pageControl.Invalidate();
		}

		/// <summary>
		/// Traitement de la commande de retour arrière.
		/// </summary>
		public override void Undo()
		{
            // The selection cloned in SetUp is reassigned, and the flags get their recorded values
            // rather than the one-way &= used in Execute.
            m_pageControl.DrawingManager.Selection = m_previousSelection;

            m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = m_previouslySynchronizable;
            IArea drawingArea = m_pageControl.DrawingManager.GraphicsPage.Page.Areas.Drawing;
            if (drawingArea != null)
            {
                drawingArea.RecognitionDirty = m_previouslyDirty;
            }
            m_pageControl.UpdateSize();
			// render
            m_pageControl.Invalidate();
		}

		#region ICloneable Members

		public override object Clone()
		{
            CommandInflateSelection clone = new CommandInflateSelection(this.CommandName, m_pageControl);
			clone.m_inflateFactor = this.m_inflateFactor;
            // The stored selection is cloned so the clone's Undo does not share it with this
            // command.
            clone.m_previousSelection = this.m_previousSelection.Clone();
            clone.m_previouslySynchronizable = this.m_previouslySynchronizable;
            clone.m_previouslyDirty = this.m_previouslyDirty;
			this.CopyTo(clone);

			return clone;
		}

		#endregion
	}
}
