/*
 * Command that forwards each execution to the shared organizer controller's About method and reads
 * its tooltip text from the localized resources under the CommandAboutToolTip key.
 */
using System;
using Calbelia.CommandManagement;

namespace Calbelia.Pen.Organizer
{
	public class CommandAbout : AbstractCommand
	{
		protected OrganizerController m_controller = null;

		public CommandAbout(System.String commandName, OrganizerController controller) : base (commandName)
		{
			m_controller = controller;
		}
	
		public override void Execute(object sender, System.EventArgs e)
		{
			m_controller.About();
		}

		public override string ToolTip
		{
			get { return Resources.Manager.GetString("CommandAboutToolTip"); }
		}
	}
}
