using System.Drawing;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Summary description for CommandModifyComment.
	/// </summary>
    public class CommandModifyComment : AbstractReversibleCommand
	{
        private PageControl m_pageControl;
        private DrawingManager m_originalDrawingManager;
        private IComment m_comment;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandModifyComment"/> class.
        /// </summary>
        /// <param name="tag">The tag.</param>
        /// <param name="pageControl">The page control.</param>
        public CommandModifyComment(string tag, PageControl pageControl)
			: base(tag)
		{
            m_pageControl = pageControl;
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="CommandModifyComment"/> is runnable.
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
                return m_pageControl.CurrentSelectionTool == PageControl.SelectionToolEnum.EditComment;
			}
		}
        /// <summary>
		/// Invocation du service.
		/// </summary>
		/// <param name="sender">Emetteur du message.</param>
		/// <param name="e">Arguments de l'événement.</param>
		public override void Execute(object sender, System.EventArgs e)
		{
			// Snapshot for Undo, taken before the comment lookup and the dialog.
			m_originalDrawingManager = m_pageControl.DrawingManager.Clone();

            // Null means no comment lies under the selection point, and nothing else happens.
            m_comment = m_pageControl.DrawingManager.GetComment(m_pageControl.SelectionPoint);
			if(m_comment == null)
			{
				this.Reversible = false;
				return;
			}
			
			// A cancelled dialog marks the command as not reversible, but the sync flag below is
			// still updated.
			if(m_pageControl.ModifyComment(m_comment) != DialogResult.OK)
			{
                this.Reversible = false;
			}

            // The sync flag can only be cleared here.
            m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable &= Configuration.PageEditor.AllowEditedFileUpdate;
		}

		/// <summary>
		/// Traitement de la commande de retour arrière.
		/// </summary>
		public override void Undo()
		{
			// Undo restores the snapshot, so both edited and removed comments come back as they
			// were.
			m_pageControl.DrawingManager = m_originalDrawingManager;
			m_pageControl.Invalidate();
		}

		/// <summary>
		/// Traitement de la commande de rejeu.
		/// </summary>
		public override void Redo()
		{
			// On Redo, a comment whose text was emptied is removed rather than kept blank.
			if(m_comment.Text == string.Empty)
			{
				m_pageControl.DrawingManager.RemoveComment(m_comment.Id);
			}
			else
			{
				m_pageControl.DrawingManager.ModifyComment(m_comment);
			}

            m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable &= Configuration.PageEditor.AllowEditedFileUpdate;
			// render
			m_pageControl.Invalidate();
		}

		#region ICloneable Members

		public override object Clone()
		{
            CommandModifyComment clone = new CommandModifyComment(this.CommandName, m_pageControl);
            clone.m_originalDrawingManager = this.m_originalDrawingManager.Clone();
            // The comment is cloned so that editing the clone's comment does not change this
            // command's copy.
            clone.m_comment = (IComment) this.m_comment.Clone();
			this.CopyTo(clone);

			return clone;
        }

		#endregion
	}
}
