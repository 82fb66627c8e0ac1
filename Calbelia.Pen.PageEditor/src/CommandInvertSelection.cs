using Calbelia.CommandManagement;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Summary description for CommandInvertSelection.
	/// </summary>
	public class CommandInvertSelection : AbstractReversibleCommand
	{
		/// <summary>
		/// No snapshot is kept: inverting twice restores the selection, so Undo simply inverts
		/// again.
		/// </summary>
		private PageControl m_pageControl;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandInvertSelection"/> class.
        /// </summary>
        /// <param name="tag">The tag.</param>
        /// <param name="pageControl">The page control.</param>
		public CommandInvertSelection(string tag, PageControl pageControl) : base(tag)
		{
            m_pageControl = pageControl;
		}

        /// <summary>
        /// Gets a value indicating whether this <see cref="CommandInvertSelection"/> is runnable.
        /// </summary>
        /// <value><c>true</c> if runnable; otherwise, <c>false</c>.</value>
		public override bool Runnable
		{
			get
			{
                // Allowed on read-only pages, because only the selection changes, not the page
                // content.
                if (m_pageControl.DrawingManager == null)
                {
                    return false;
                }
                return true;
            }
		}

        /// <summary>
		/// Invocation du service.
		/// </summary>
		/// <param name="sender">Emetteur du message.</param>
		/// <param name="e">Arguments de l'événement.</param>
		public override void Execute(object sender, System.EventArgs e)
		{
            // A false result marks the command as not reversible and skips the repaint.
            if(!m_pageControl.DrawingManager.InvertSelection())
            {
                this.Reversible = false;
                return;
            }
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
				return Resources.Manager.GetString("CommandInvertSelectionToolTip");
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
				return Resources.Manager.GetString("CommandInvertSelectionDescription");
			}
		}

		/// <summary>
		/// Traitement de la commande de retour arrière.
		/// </summary>
		public override void Undo()
		{
            // A second inversion restores the selection that existed before Execute.
            m_pageControl.DrawingManager.InvertSelection();
            // render
            m_pageControl.Invalidate();
		}

		#region ICloneable Members

		public override object Clone()
		{
            // There is no state to copy; the clone only shares the page control.
            CommandInvertSelection clone = new CommandInvertSelection(this.CommandName, m_pageControl);
			this.CopyTo(clone);

			return clone;
		}

		#endregion
	}
}
