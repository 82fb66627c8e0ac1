/*
 * Enables folder deletion while no download is running, the controller reports the selected
 * folders as custom folders and no folder rename is in progress.
 */
using Calbelia.CommandManagement.Events;


namespace Calbelia.Pen.Organizer
{
	public class CommandDeleteFoldersContext : DefaultCommandContext
	{
		public CommandDeleteFoldersContext(object control, AbstractEvents eventType, OrganizerController controller) : base(control , eventType , controller)
		{}

		public override bool Enabled(bool commandRunnable)
		{
			return 	!m_controller.DownloadProcessing 
					&& m_controller.SelectedFoldersAreCustomFolders 
					&& !m_controller.RenamingFolder;
		}
	}
}
