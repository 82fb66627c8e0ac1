/*
 * Enables file deletion while no download is running, at least one document is selected, the
 * selected folder is not the trash and no document is being renamed.
 */
using Calbelia.CommandManagement.Events;


namespace Calbelia.Pen.Organizer
{
	public class CommandDeleteFilesContext : DefaultCommandContext
	{
		public CommandDeleteFilesContext(object control, AbstractEvents eventType, OrganizerController controller) : base(control , eventType , controller)
		{}

		public override bool Enabled(bool commandRunnable)
		{
			return 	!m_controller.DownloadProcessing 
					&& m_controller.OneDocumentAtLeastIsSelected 
					&& m_controller.SelectedFolderIsNotTrash 
					&& !m_controller.RenamingDocument;
		}
	}
}
