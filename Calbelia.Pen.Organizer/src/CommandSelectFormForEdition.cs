using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Organizer
{
    /// <summary>
    /// Command to select a form for edition.
    /// </summary>
    public class CommandSelectFormForEdition : AbstractCommand
    {
        /// <summary>
        /// Organizer controller
        /// </summary>
        protected OrganizerController m_controller = null;
        /// <summary>
        /// Selected documents
        /// </summary>
        private IDocument[] m_selectedDocuments = null;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="commandName">Command Name</param>
        /// <param name="controller">Controller</param>
        public CommandSelectFormForEdition(string commandName, OrganizerController controller) : base(commandName)
        {
            // The controller is stored here; the documents arrive later through SetUp.
            m_controller = controller;
        }
        /// <summary>
        /// SetUp the CommandArgs.
        /// </summary>
        /// <param name="commandArgs">Command Args</param>
        public override void SetUp(object commandArgs)
        {
            // A direct cast: anything other than an IDocument array throws, while null passes and
            // is stored as is.
            m_selectedDocuments = (IDocument[])commandArgs;
        }
        /// <summary>
        /// Callback when the command is executed.
        /// </summary>
        /// <param name="sender">Message sender</param>
        /// <param name="e">Associated arguments</param>
        public override void Execute(object sender, System.EventArgs e)
        {
            // Uses the array captured in SetUp, not the selection at run time.
            m_controller.SelectFormForEdition(m_selectedDocuments);
        }
        /// <summary>
        /// Command Tool Tip
        /// </summary>
        public override string ToolTip
        {
            get
            {
                // The tooltip and thumb text come from separate resource keys, so both must exist.
                return Resources.Manager.GetString("CommandEditFormToolTip");
            }
        }
        /// <summary>
        /// Command thumb text.
        /// </summary>
        public override string Text
        {
            get
            {
                return Resources.Manager.GetString("CommandEditFormDescription");
            }
        }
    }
    /// <summary>
    /// CommandSelectFormForEdition context.
    /// </summary>
    public class CommandSelectFormForEditionContext : DefaultCommandContext
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">Control triggered</param>
        /// <param name="eventType">Event associated with the command.</param>
        /// <param name="controller">&lt;Controller/&gt;</param>
        public CommandSelectFormForEditionContext(object control, AbstractEvents eventType, OrganizerController controller) : base(control, eventType, controller)
        {
        }
        /// <summary>
        /// Determines if a command is enable.
        /// </summary>
        /// <param name="commandRunnable">Runnable property of the command.</param>
        /// <returns>true if the command should be enabled</returns>
        public override bool Enabled(bool commandRunnable)
        {
            // Same rule as document edition, plus the configuration switch; the null check must
            // come before the Properties access.
            return m_controller.SelectedDocumentIsNotInTrash && m_controller.SelectedDocument != null && !m_controller.SelectedDocument.Properties.IsForm && Pen.Configuration.LfpaIsAvailable;
        }
        /// <summary>
        /// Command args.
        /// </summary>
        public override object CommandArgs
        {
            get
            {
                // The pane's current selection becomes the argument passed to SetUp.
                return m_controller.View.NavigationPane.SelectedDocuments;
            }
        }
    }
}
