/*
 * Runs a page-control command on both the selected and the unselected page controls, and uses this
 * to switch the user selection tool. GlobalDocumentGenericCommand fetches the named command from
 * each page control and sets both up with the same arguments. It executes them in that order and
 * then updates the view. CommandSelectUserTool adds time-line handling for the time span tool
 * during SetUp. Its context supplies the chosen tool as arguments and marks the entry matching the
 * selected page's current tool.
 */
using System;
using System.Windows.Forms;


using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

using Calbelia.Pen.PageEditor;
using static Calbelia.Pen.PageEditor.PageControl;
using static Calbelia.Pen.PageEditor.Selection;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Diagnostics.Log;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    /// This command runs a page control command on both the selected and the unselected page controls.
    /// </summary>
    public class GlobalDocumentGenericCommand : AbstractCommand
    {
        AbstractCommand m_subCommand1;
        AbstractCommand m_subCommand2;
        string m_subCommandName;
        protected DocumentEditorController m_controller = null;

        public GlobalDocumentGenericCommand(string commandName, DocumentEditorController controller) : base(commandName)
        {
            m_subCommandName = commandName;
            m_controller = controller;
        }

        public override bool Runnable
        {
            get
            {
                // Runnable only when the command is runnable on both page controls.
                return m_controller.View.SelectedPageControl.GetCommand(m_subCommandName).Runnable && m_controller.View.UnselectedPageControl.GetCommand(m_subCommandName).Runnable;
            }
        }

        public override void SetUp(object commandArgs)
        {
            // Execute runs the two sub-commands stored here, so SetUp must come first.
            m_subCommand1 = m_controller.View.SelectedPageControl.GetCommand(m_subCommandName);
            m_subCommand2 = m_controller.View.UnselectedPageControl.GetCommand(m_subCommandName);

            m_subCommand1.SetUp(commandArgs);
            m_subCommand2.SetUp(commandArgs);
        }

        public override void Execute(object sender, System.EventArgs e)
        {
            // The selected page control runs first, then the unselected one, and the view is
            // updated once after both.
            m_subCommand1.Execute(sender, e);
            m_subCommand2.Execute(sender, e);
            m_controller.View.UpdateUI();
        }

        public override string ToolTip
        {
            get
            {
                // The tooltip comes from the selected page control's command alone, and reading it
                // replaces the stored first sub-command.
                m_subCommand1 = m_controller.View.SelectedPageControl.GetCommand(m_subCommandName);
                return m_subCommand1.ToolTip;
            }
        }
    }


    /// <summary>
    /// This command allows to select the user selection tool.
    /// </summary>
    public class CommandSelectUserTool : GlobalDocumentGenericCommand
    {
        public CommandSelectUserTool(DocumentEditorController controller) : base(PageControlCommands.SelectUserTool, controller)
        {
        }

        public override void SetUp(object commandArgs)
        {
            if (commandArgs is SelectionToolEnum)
            {
                // The time line is hidden for every tool and shown again only in the time span
                // case below.
                m_controller.View.TimeLineVisible = false;
                
                switch ((SelectionToolEnum)commandArgs)
                {
                    case SelectionToolEnum.SelectTimeSpan:
                            // For the time span tool, the time line is shown and the selector is
                            // reset to a minimum of 0 with both cursors at 0 before the time line
                            // is updated.
                            m_controller.View.TimeLineVisible = true;
                            m_controller.View.TimeSpanSelector.Minimum = 0;
                            m_controller.View.TimeSpanSelector.ValueC1 = 0;
                            m_controller.View.TimeSpanSelector.ValueC2 = 0;
                            m_controller.View.UpdateTimeLine();
                        break;
                }
            }


            // Base SetUp runs after the view changes and for any argument type, so both page
            // controls are set up on every call.
            base.SetUp(commandArgs);
        }

        public override void Execute(object sender, System.EventArgs e)
        {
            base.Execute(sender, e);
        }
    }

    /// <summary>
    /// CommandSelectUserToolContext
    /// </summary>
    public class CommandSelectUserToolContext:DefaultCommandContext
    {
        private SelectionToolEnum m_userTool;

        public CommandSelectUserToolContext(object control, AbstractEvents eventType, SelectionToolEnum userTool, DocumentEditorController controller, StatusBarPanel contextualHelpStatusBarPanel):base(control, eventType, controller, contextualHelpStatusBarPanel)
        {
            m_userTool = userTool;
        }

        public override bool Marked(bool commandRunnable)
        {
            // A command that is not runnable is never shown as marked, even when its tool is the
            // current one.
            if (!commandRunnable)
            {
                return false;
            }

            return m_controller.View.SelectedPageControl.UserSelectionTool == m_userTool;
        }

        public override object CommandArgs
        { 
            get
            {
               return m_userTool;
            }
        }

        public override string ToolTip
        {
            get
            {
                // A tool whose name is X gives the key CommandSelectXUserToolToolTip.
                string command = "CommandSelect" + m_userTool.ToString() + "UserToolToolTip";
                return Resources.Manager.GetString(command);
            }
        }
   }
}
