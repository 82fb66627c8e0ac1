/*
 * Forwards document-level commands to the page control's command of the same name and, for
 * rescaling, handles the view's preview style and scroll position. GenericCommand looks up the
 * sub-command on the selected page control and sets it up with the same arguments. It then runs
 * the sub-command, writes the page back into the document and updates the view. CommandRescalePage
 * sets the Zoom preview style and restores the scroll position around that run. Its context
 * supplies the target scale as arguments and marks the entry whose scale matches the current one.
 */
using System.Windows.Forms;
using System.Drawing;
using System;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

using Calbelia.Pen.PageEditor;


namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// GenericCommand
    /// </summary>
    public class GenericCommand : AbstractCommand
    {
        /// <summary>
        /// Sub-command fetched at SetUp; Execute calls it, so SetUp must run first.
        /// </summary>
        AbstractCommand m_subCommand;
        string m_subCommandName;
        protected DocumentEditorController m_controller = null;
        private int m_currentIndex;
        /// <summary>
        /// When false, executing leaves the document's modified flag alone; the rescale command
        /// passes false.
        /// </summary>
        private bool m_modifyDocument = true;

        public GenericCommand(string commandName, DocumentEditorController controller) : base(commandName)
        {
            m_subCommandName = commandName;
            m_controller = controller;
        }

        public GenericCommand(string commandName, DocumentEditorController controller, bool modifyDocument) : base(commandName)
        {
            m_subCommandName = commandName;
            m_controller = controller;
            m_modifyDocument = modifyDocument;
        }

        public override bool Runnable
        {
            get
            {
                // Asks the page control on every read, so the answer follows whichever page is
                // selected at that moment.
                return m_controller.View.SelectedPageControl.GetCommand(m_subCommandName).Runnable;
            }
        }

        public override void SetUp(object commandArgs)
        {
            m_subCommand = m_controller.View.SelectedPageControl.GetCommand(m_subCommandName);
            // The index is captured here, so Execute writes back to the page that was set up
            // rather than to the live selection.
            m_currentIndex = m_controller.SelectedPageIndex;
            m_subCommand.SetUp(commandArgs);
        }

        public override void Execute(object sender, System.EventArgs e)
        {
            m_subCommand.Execute(sender, e);
            if ( m_controller.Document != null)
            {
                // After the sub-command runs, the page at the captured index is passed back
                // through UpdatePage, but only while a document is loaded.
                m_controller.UpdatePage(m_currentIndex, m_controller.GetPage(m_currentIndex));
            }
            if(m_modifyDocument)
            {
                m_controller.DocumentIsModified = true;
            }
            m_controller.View.UpdateUI();
        }

        public override string ToolTip
        {
            get
            {
                // Re-fetches the sub-command, which also replaces the one stored by SetUp; if no
                // such command exists, the tooltip is empty.
                m_subCommand = m_controller.View.SelectedPageControl.GetCommand(m_subCommandName);
                if( m_subCommand == null)
                {
                    return string.Empty;
                }
                return m_subCommand.ToolTip;
            }
        }
    }

    /// <summary>
    /// This command allows to Rescale the page image.
    /// </summary>
    public class CommandRescalePage : GenericCommand
    {
        public CommandRescalePage(DocumentEditorController controller) : base(PageControlCommands.RescalePage, controller, false)
        {
        }

        public override void Execute(object sender, System.EventArgs e)
        {
            // Scale and scroll position are recorded before the rescale so the scroll can be
            // restored and an unchanged scale detected.
            float currentScale = m_controller.View.SelectedPageControl.Scale;
            PointF scrollPosition = m_controller.View.ScrollRelativePosition;

            // The preview style is set to Zoom before the page control is rescaled.
            m_controller.View.PreviewStyle = DocumentEditorView.PreviewStyleType.Zoom;

            base.Execute(sender, e);

            m_controller.View.ScrollRelativePosition = scrollPosition ;
            m_controller.View.SelectedPageControl.Refresh();
            
            // When the scale is unchanged, the view is updated and the scroll position set again
            // before the final update.
            if( m_controller.View.SelectedPageControl.Scale == currentScale) 
            {
                m_controller.View.UpdateUI();
                m_controller.View.ScrollRelativePosition = scrollPosition;
            }
            m_controller.View.UpdateUI();
        }
    }

    /// <summary>
    /// CommandRescalePageContext
    /// </summary>
    public class CommandRescalePageContext:DefaultCommandContext
    {
        private float m_scale;

        public CommandRescalePageContext(object control, AbstractEvents eventType, float scale, DocumentEditorController controller, StatusBarPanel contextualHelpStatusBarPanel) : base(control, eventType, controller, contextualHelpStatusBarPanel)
        {
            m_scale = scale;
        }

        public override bool Marked(bool commandRunnable)
        {
            // Compares with a tolerance of 0.01, so a current scale of 1.004 marks the 1.0 entry
            // while 0.98 does not.
            return Math.Abs(m_controller.View.SelectedPageControl.Scale - m_scale) < 0.01f;
        }

        public override object CommandArgs
        { 
            get
            {
                return m_scale;
            } 
        }
        
        public override string ToolTip
        {
            get
            {
                // The scale is shown as a percentage: 1.5 is formatted as 150.
                return string.Format(Resources.Manager.GetString("CommandRescalePageToolTip"), m_scale * 100);
            }
        }
    }
}
