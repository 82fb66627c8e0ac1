using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Organizer
{
    /// <summary>
    /// Allows the edition of a document.
    /// </summary>
    public class CommandSelectDocumentForEdition : AbstractCommand
    {
        /// <summary>
        /// Organizer controller
        /// </summary>
        protected OrganizerController m_controller = null;
        /// <summary>
        /// Selected document.
        /// </summary>
        private IDocument[] m_selectedDocuments = null;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="commandName">Command name</param>
        /// <param name="controller"></param>
        public CommandSelectDocumentForEdition(string commandName, OrganizerController controller) : base(commandName)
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
            // is stored as is. SetUp must run before Execute, or Execute sees the previous or null
            // array.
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
            m_controller.SelectDocumentForEdition(m_selectedDocuments);
        }
        /// <summary>
        /// Command Tool Tip
        /// </summary>
        public override string ToolTip
        {
            get
            {
                // The tooltip and thumb text come from separate resource keys, so both must exist.
                return Resources.Manager.GetString("CommandEditDocumentToolTip");
            }
        }
        /// <summary>
        /// Command thumb text.
        /// </summary>
        public override string Text
        {
            get
            {
                return Resources.Manager.GetString("CommandEditDocumentDescription");
            }
        }
    }
    /// <summary>
    /// CommandSelectDocumentForEdition context.
    /// </summary>
    public class CommandSelectDocumentForEditionContext : DefaultCommandContext
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">Control triggered</param>
        /// <param name="eventType">Event associated with the command.</param>
        /// <param name="controller">&lt;Controller/&gt;</param>
        public CommandSelectDocumentForEditionContext(object control, AbstractEvents eventType, OrganizerController controller) : base(control, eventType, controller)
        {
        }
        /// <summary>
        /// Determines if a command is enable.
        /// </summary>
        /// <param name="commandRunnable">Runnable property of the command.</param>
        /// <returns>true if the command should be enabled</returns>
        public override bool Enabled(bool commandRunnable)
        {                                    
            // The null check must come before the Properties access; otherwise having no selected
            // document would throw. Forms are excluded because they have their own edition
            // command.
            return (m_controller.SelectedDocumentIsNotInTrash && m_controller.SelectedDocument != null && !m_controller.SelectedDocument.Properties.IsForm);
        }
        /// <summary>
        /// Command args.
        /// </summary>
        public override object CommandArgs
        {
            get
            {
                // This property supplies the argument that SetUp receives: the pane's current
                // selection as an IDocument array.
                return m_controller.View.NavigationPane.SelectedDocuments;
            }
        }
    }
}
