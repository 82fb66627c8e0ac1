/*
 * Switches the document view between the fit-to-width and zoom preview styles. The command is
 * runnable whenever a document is loaded. Execute switches FitToWidth to Zoom and every other
 * style to FitToWidth, then updates the view once. The tooltip is read from the
 * CommandFitToWidthToolTip resource.
 */
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen;

namespace Calbelia.Pen.DocumentEditor
{
    public class CommandToggleFitToWidth : AbstractCommand
    {
        protected DocumentEditorController m_controller = null;

        public CommandToggleFitToWidth(string commandName, DocumentEditorController controller)
            : base(commandName)
        {
            m_controller = controller;
        }

        public override bool Runnable
        {
            get
            {
                return m_controller.Document != null;
            }
        }

        public override void Execute(object sender, System.EventArgs e)
        {
            // Any style other than FitToWidth, not only Zoom, leads to FitToWidth, so two toggles
            // starting from another style end in Zoom.
            if (m_controller.View.PreviewStyle == DocumentEditorView.PreviewStyleType.FitToWidth)
            {
                m_controller.View.PreviewStyle = DocumentEditorView.PreviewStyleType.Zoom;
            }
            else
            {
                m_controller.View.PreviewStyle = DocumentEditorView.PreviewStyleType.FitToWidth;
            }

            m_controller.View.UpdateUI();
        }

        public override string ToolTip
        {
            get
            {
                return Resources.Manager.GetString("CommandFitToWidthToolTip");
            }
        }
    }
}
