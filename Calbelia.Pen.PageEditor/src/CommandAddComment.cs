using System.Drawing;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Summary description for CommandAddComment.
	/// </summary>
    public class CommandAddComment : AbstractReversibleCommand
	{
        /// <summary>
        /// Undo swaps the whole drawing manager back to a snapshot instead of removing the added
        /// comment.
        /// </summary>
        private PageControl m_pageControl;
        private DrawingManager m_originalDrawingManager;
        private IComment m_comment;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandAddComment"/> class.
        /// </summary>
        /// <param name="tag">The tag.</param>
        /// <param name="pageControl">The page control.</param>
        public CommandAddComment(string tag, PageControl pageControl)
			: base(tag)
		{
            m_pageControl = pageControl;
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="CommandAddComment"/> is runnable.
        /// </summary>
        /// <value><c>true</c> if runnable; otherwise, <c>false</c>.</value>
		public override bool Runnable
		{
			get
			{
                // Runs only with the Text tool, on an editable page that has a drawing manager.
                if (m_pageControl.DrawingManager == null || m_pageControl.IsReadOnly)
                {
                    return false;
                }
                return m_pageControl.CurrentSelectionTool == PageControl.SelectionToolEnum.Text;
			}
		}
        /// <summary>
		/// Invocation du service.
		/// </summary>
		/// <param name="sender">Emetteur du message.</param>
		/// <param name="e">Arguments de l'événement.</param>
		public override void Execute(object sender, System.EventArgs e)
		{
			// The snapshot is taken before the dialog opens, so Undo restores the page as it was
			// before any change the dialog made.
			m_originalDrawingManager = m_pageControl.DrawingManager.Clone();

			// A cancelled dialog marks the command as not reversible and leaves m_comment null.
			if(m_pageControl.AddComment() != DialogResult.OK)
			{
				this.Reversible = false;
			}
			else
			{
				// Get the newly created comment
				m_comment = m_pageControl.DrawingManager.GraphicsPage.Page.Comments[m_pageControl.DrawingManager.GraphicsPage.Page.Comments.Count-1];
			}

            // With &= the flag can only be cleared, never set: when AllowEditedFileUpdate is false
            // any edit clears it, otherwise it keeps its value. This also runs after a cancelled
            // dialog.
            m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable &= Configuration.PageEditor.AllowEditedFileUpdate;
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
				return Resources.Manager.GetString("CommandAddCommentToolTip");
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
				return Resources.Manager.GetString("CommandAddCommentDescription");
			}
		}

		/// <summary>
		/// Traitement de la commande de retour arrière.
		/// </summary>
		public override void Undo()
		{
			// The snapshot replaces the live manager, which also restores the selection and every
			// other change made since Execute.
			m_pageControl.DrawingManager = m_originalDrawingManager;
            m_pageControl.Invalidate();
		}

		/// <summary>
		/// Traitement de la commande de rejeu.
		/// </summary>
		public override void Redo()
		{
            // The comment kept by Execute is appended again. Execute took it as the last entry of
            // Comments, so it relies on AddComment appending.
            m_pageControl.DrawingManager.GraphicsPage.Page.Comments.Add(m_comment);
            m_pageControl.DrawingManager.Selection.Empty();

            m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable &= Configuration.PageEditor.AllowEditedFileUpdate;
            m_pageControl.UpdateSize();
            m_pageControl.Invalidate();
		}

		#region ICloneable Members

		public override object Clone()
		{
            CommandAddComment clone = new CommandAddComment(this.CommandName, m_pageControl);
            // The snapshot and the comment are deep-copied so the clone shares no mutable state
            // with this command.
            clone.m_originalDrawingManager = this.m_originalDrawingManager.Clone();
            clone.m_comment = (IComment) this.m_comment.Clone();
			this.CopyTo(clone);

			return clone;
		}

		#endregion
	}
}
