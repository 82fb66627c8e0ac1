/*
 * Removes the selected page after a confirmation box and can put it back on undo. SetUp snapshots
 * the selected index, that page's drawing manager and the document's modified flag. Execute
 * removes the page at that index, and Undo reinserts the stored drawing manager at the same index
 * and restores the flag. Declining the prompt marks the command as not reversible.
 */
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen;
using Calbelia.Pen.PageEditor;
using Calbelia.Pen.Ink.HandwrittenData;


namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// This command allows to remove the selected page.
    /// </summary>
    public class CommandRemovePage : AbstractReversibleCommand
    {
        /// <summary>
        /// Index of the removed page, fixed at SetUp; Execute and Undo both use it rather than the
        /// live selection.
        /// </summary>
        private int m_currentIndex;
        /// <summary>
        /// Drawing manager of the removed page, kept so that Undo can reinsert the page.
        /// </summary>
        private DrawingManager m_drawingManager;

        protected bool m_docPreviouslyModified;
        protected DocumentEditorController m_controller = null;

        public CommandRemovePage(string commandName, DocumentEditorController controller) : base(commandName)
        {
            m_controller = controller;
        }

        public override bool Runnable
        {
            get
            {
                // A document with one page or none cannot lose a page, so the command is not
                // runnable.
                if ((m_controller.Document == null) || (m_controller.Document.Pages.Count <= 1) )
                        {
                    return false;
                }
                // Documents in the trash defer to IsEditor and skip the form check below.
                if( m_controller.Document.NestedInTrash) 
                {
                    return m_controller.IsEditor; 
                }
                // can't remove pages from a form
                return !m_controller.Document.Properties.IsForm; 
            }
        }

        public override void SetUp(object commandArgs)
        {
            m_currentIndex = m_controller.SelectedPageIndex;
            m_drawingManager = m_controller.View.SelectedPageControl.DrawingManager;
            m_docPreviouslyModified = m_controller.DocumentIsModified;
        }

        public override void Execute(object sender, System.EventArgs e)
        {
            // The warning shows a one-based page number: removing index 2 shows page 3.
            string message = string.Format(Resources.Manager.GetString("RemovePageWarningMessage"), m_currentIndex+1);
            DialogResult result = MessageBox.Show(
                Manager.ApplicationMainControl, 
                message, 
                Resources.Manager.GetString("RemovePageWarningTitle"), 
                MessageBoxButtons.YesNo, 
                MessageBoxIcon.Exclamation);

            if ( result == DialogResult.Yes )
            {
                m_controller.RemovePage(m_currentIndex);
                m_controller.DocumentIsModified = true;
            }
            else
            {
                // Nothing was removed, so the command is flagged as not reversible.
                this.Reversible = false;
            }
        }

        public override string ToolTip
        {
            get
            {
                return Resources.Manager.GetString("CommandRemovePageToolTip");
            }
        }

        public override string Description
        {
            get
            {
                return Resources.Manager.GetString("CommandRemovePageDescription");
            }
        }

        public override void Undo()
        {
            m_controller.View.InsertPage(m_drawingManager, m_currentIndex);
            // Restores the flag captured in SetUp, so undoing a removal made on an unmodified
            // document leaves that document unmodified again.
            m_controller.DocumentIsModified = m_docPreviouslyModified;
        }
        public override object Clone()
        {
            CommandRemovePage command = new CommandRemovePage(CommandName, m_controller);
            command.m_currentIndex = this.m_currentIndex;
            // The copy receives the result of Clone on the drawing manager together with the index
            // and flag, and CopyTo then passes on the base command state.
            command.m_drawingManager = this.m_drawingManager.Clone();
            command.m_docPreviouslyModified = this.m_docPreviouslyModified;

            this.CopyTo(command);
            return command;
        }
    }
}
