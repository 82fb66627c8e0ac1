/*
 * Context for the all-folders command: it shows the command as marked whenever the folder pane is
 * viewing all folders, whether or not the command can run, and gives a localized tooltip.
 */
using Calbelia.CommandManagement.Events;


namespace Calbelia.Pen.Organizer
{
	public class CommandAllFoldersContext : DefaultCommandContext
	{
		public CommandAllFoldersContext(object control, AbstractEvents eventType, OrganizerController controller) : base (control , eventType , controller)
		{}

		public override bool Marked(bool commandRunnable)
		{
			return m_controller.View.FolderPane.ViewAllFolders;	
		}

		public override string ToolTip
		{
			get
			{
				return Resources.Manager.GetString("CommandAllFoldersToolTip");	
			}
		}

	}
}
