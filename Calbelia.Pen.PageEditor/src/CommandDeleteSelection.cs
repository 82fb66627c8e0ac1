using System.Drawing;
using Calbelia.CommandManagement;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Summary description for CommandDeleteSelection.
	/// </summary>
	public class CommandDeleteSelection : AbstractReversibleCommand
	{	
		/// <summary>
		/// No Redo override here; undo relies on a drawing manager snapshot.
		/// </summary>
		private PageControl m_pageControl;
        private DrawingManager m_originalDrawingManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandDeleteSelection"/> class.
        /// </summary>
        /// <param name="commandName">Name of the command.</param>
        /// <param name="pageControl">The page control.</param>
        public CommandDeleteSelection(string commandName, PageControl pageControl) : base(commandName)
		{
            m_pageControl = pageControl;
		}

        /// <summary>
        /// Gets a value indicating whether this <see cref="CommandDeleteSelection"/> is runnable.
        /// </summary>
        /// <value><c>true</c> if runnable; otherwise, <c>false</c>.</value>
		public override bool Runnable
		{
			get
			{
                // Requires a loaded, editable page and a non-empty selection.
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
            // Snapshot for Undo, taken before anything is deleted.
            m_originalDrawingManager = m_pageControl.DrawingManager.Clone();
		}

        /// <summary>
		/// Invocation du service.
		/// </summary>
		/// <param name="sender">Emetteur du message.</param>
		/// <param name="e">Arguments de l'événement.</param>
		public override void Execute(object sender, System.EventArgs e)
		{
            // After DeleteSelection the sync and recognition flags below must still be updated,
            // because the page content changed.
            m_pageControl.DrawingManager.DeleteSelection();

            // The sync flag can only be cleared here, never set back to true.
            m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable &= Configuration.PageEditor.AllowEditedFileUpdate;
            // Pages without a drawing area only get the sync flag change.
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
		/// Gets the tool tip.
		/// </summary>
		/// <value>a string</value>
		public override string ToolTip
		{
			get
			{
				return Resources.Manager.GetString("CommandDeleteSelectionToolTip");
			}
		}

		/// <summary>
		/// Gets the description.
		/// </summary>
		/// <value>a string</value>
		public override string Description
		{
			get
			{
				return Resources.Manager.GetString("CommandDeleteSelectionDescription");
			}
		}

		/// <summary>
		/// Traitement de la commande de retour arrière.
		/// </summary>
		public override void Undo()
		{
			// Restoring the snapshot also brings back both flags and the selection, not just the
			// deleted items.
			m_pageControl.DrawingManager = m_originalDrawingManager;
            m_pageControl.UpdateSize();
			// render
            m_pageControl.Invalidate();
		}

		#region ICloneable Members

		public override object Clone()
		{
            CommandDeleteSelection clone = new CommandDeleteSelection(this.CommandName, m_pageControl);
            clone.m_originalDrawingManager = this.m_originalDrawingManager.Clone();
			this.CopyTo(clone);

			return clone;
		}

		#endregion
	}
}
