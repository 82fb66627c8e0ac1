/*
 * Enables document renaming when no download is running and exactly one selected document lies
 * outside the trash; unlike the active-document context, it ignores the commandRunnable flag.
 */
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.Organizer
{
	public class CommandBeginRenameDocumentContext : DefaultCommandContext
	{
		public CommandBeginRenameDocumentContext(object control, AbstractEvents eventType, OrganizerController controller) : base(control , eventType , controller)
		{}

		public override bool Enabled(bool commandRunnable)
		{
			return 	!m_controller.DownloadProcessing 
					&& m_controller.ExactlyOneDocumentIsSelected 
					&& m_controller.SelectedDocumentIsNotInTrash;				
		}
	}
}
