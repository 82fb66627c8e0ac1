/*
 * Enables its command only when it can run, no download is running and exactly one selected
 * document lies outside the trash, and passes the view's active document as the command argument.
 */
using Calbelia.CommandManagement.Events;


namespace Calbelia.Pen.Organizer
{
	public class CommandActiveDocumentContext : DefaultCommandContext
	{
		public CommandActiveDocumentContext(object control, AbstractEvents eventType, OrganizerController controller) : base (control, eventType, controller)
		{}

		public override bool Enabled(bool commandRunnable)
		{
			return 	commandRunnable 
					&& !m_controller.DownloadProcessing 
					&& m_controller.ExactlyOneDocumentIsSelected 
					&& m_controller.SelectedDocumentIsNotInTrash;
			
		}

		public override object CommandArgs
		{
			get { return m_controller.View.ActiveDocument; }
		}
	}
}
