using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.DocumentEditor;
using System;

namespace Calbelia.Pen.Organizer
{
    /// <summary>
    /// Refresh User Interface Command.    
    /// </summary>    
    public class CommandRefresh : CommandRefreshUI
    {
        /// <summary>
        /// Organizer controller.
        /// </summary>
        protected OrganizerController m_controller = null;
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="commandName">The name of the command.</param>
        public CommandRefresh(string commandName, OrganizerController controller) : base(commandName, controller.View.DocumentEditor.Controller)
        {
            // The organizer controller is kept apart from the document editor controller given to
            // the base, because Execute needs both.
            m_controller = controller;
        }
        /// <summary>
        /// Returns true if the command is runnable.
        /// </summary>
        public override bool Runnable
        {
            get
            {
                // Always runnable, so the organizer refresh can run even when the base editor
                // refresh cannot.
                return true;
            }
        }

        /// <summary>
        /// Refresh the view and the treeview.
        /// </summary>
        /// <param name="sender">Message sender.</param>
        /// <param name="e">Associated message arguments.</param>
        public override void Execute(object sender, EventArgs e)
        {
            // Reads the base Runnable, not this override, so the editor refresh runs only when the
            // editor allows it.
            if (base.Runnable == true)
            {
                base.Execute(sender, e);
            }
            // The organizer refresh runs in every case and after the editor refresh, so the tree
            // and view are rebuilt last.
            m_controller.Refresh();
        }
    }
    /// <summary>
    /// Command Refresh context.
    /// </summary>
    public class CommandRefreshContext : DefaultCommandContext
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">Control triggered</param>
        /// <param name="eventType">Event associated with the command.</param>
        /// <param name="controller">&lt;Controller/&gt;</param>
        public CommandRefreshContext(object control, AbstractEvents eventType, OrganizerController controller) : base(control, eventType, controller)
        {
        }
        /// <summary>
        /// Determines if a command is enable.
        /// </summary>
        /// <param name="commandRunnable">Runnable property of the command.</param>
        /// <returns>true if the command should be enabled</returns>
        public override bool Enabled(bool commandRunnable)
        {
            // Refresh is disabled while a download is in progress, whatever the selection is.
            return (!m_controller.DownloadProcessing);
        }
    }
}
