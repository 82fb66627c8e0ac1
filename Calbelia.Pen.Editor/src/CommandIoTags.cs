/*
 * Command that reprocesses the document's tags after the user confirms. It asks a yes/no question
 * owned by the main view and supplies a localized tool tip.
 */
using Calbelia.CommandManagement;

namespace Calbelia.Pen.Editor
{
    public class CommandIoTags : AbstractCommand
    {
        protected EditorController m_controller = null;

        public CommandIoTags(string commandName, EditorController controller)
            : base(commandName)
        {
            m_controller = controller;
        }

        public override void Execute(object sender, System.EventArgs e)
        {
            // Only an explicit Yes runs the processing; No or closing the box leaves the document
            // untouched. The box is owned by the view so it stays on top of the editor window.
            if (System.Windows.Forms.MessageBox.Show(
                m_controller.View,
                Resources.Manager.GetString("ConfirmReprocessIoTagsText"),
                Resources.Manager.GetString("ConfirmReprocessIoTagsCaption"),
                System.Windows.Forms.MessageBoxButtons.YesNo,
                System.Windows.Forms.MessageBoxIcon.Question) ==
                System.Windows.Forms.DialogResult.Yes)
            {
                // RunIoTags requires an open document and processes the plug-in platform's current
                // selection.
                m_controller.RunIoTags();
            }
        }

        public override string ToolTip
        {
            get
            {
                return Resources.Manager.GetString("CommandIoTagsToolTip");
            }
        }
    }
}
