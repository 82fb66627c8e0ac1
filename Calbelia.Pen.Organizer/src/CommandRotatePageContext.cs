using System.Windows.Forms;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.DocumentEditor;
using Calbelia.Pen.Ink.Sdk;

namespace Calbelia.Pen.Organizer
{
    /// <summary>
    /// Command rotate page context.
    /// </summary>
    public class CommandRotatePageContext : Calbelia.Pen.DocumentEditor.CommandRotatePageContext
    {
        /// <summary>
        /// <see cref="OrganizerController"/> main controller.
        /// </summary>
        private OrganizerController m_mainController;
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="control">Control triggered</param>
        /// <param name="eventType">Event associated with the command.</param>
        /// <param name="angle">Angle associated with the command.</param>
        /// <param name="mainController"><see cref="OrganizerController"/> main controller.</param>
        /// <param name="controller"><see cref="DocumentEditorController"/> associated with document editor.</param>
        /// <param name="contextualHelpStatusBarPanel">Status bar's panel to write contextual help.</param>
        public CommandRotatePageContext(object control, AbstractEvents eventType, OrientationType angle, OrganizerController mainController, DocumentEditorController controller, StatusBarPanel contextualHelpStatusBarPanel)
            : base(control, eventType, angle, controller, contextualHelpStatusBarPanel)
        {
            // The organizer controller is kept only to test the download state; rotation itself is
            // handled by the editor base context.
            m_mainController = mainController;
        }
        /// <summary>
        /// Determines if a command is enable.
        /// </summary>
        /// <param name="commandRunnable">Runnable property of the command.</param>
        /// <returns>true if the command should be enabled</returns>
        public override bool Enabled(bool commandRunnable)
        {
            // The download test comes first and short-circuits, so the editor's own rule is
            // checked only when no download is running.
            return !m_mainController.DownloadProcessing && base.Enabled(commandRunnable);
        }
    }
}
