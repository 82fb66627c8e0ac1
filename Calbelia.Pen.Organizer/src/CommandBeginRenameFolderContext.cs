/*
 * Enables folder renaming only while no download is running and the selected folder is a custom
 * folder that is not the repository; the commandRunnable flag is not consulted.
 */
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.Organizer
{
	public class CommandBeginRenameFolderContext : DefaultCommandContext
	{
		public CommandBeginRenameFolderContext(object control, AbstractEvents eventType, OrganizerController controller) : base(control , eventType , controller)
		{}

		public override bool Enabled(bool commandRunnable)
		{
			return 	!m_controller.DownloadProcessing 
					&& m_controller.SelectedFolderIsCustomFolder 
					&& m_controller.SelectedFolderIsNotRepository;
		}
	}
}
