/*
 * Lets the controller veto a closing event: the event arguments must be CancelEventArgs, and a
 * false result from the controller's Closing method sets Cancel to true.
 */
using System;
using System.ComponentModel;
using Calbelia.CommandManagement;
using Calbelia.Diagnostics.DesignByContract;


namespace Calbelia.Pen.Organizer
{
	public class CommandClosing : AbstractCommand
	{
		protected OrganizerController m_controller=null;

		public CommandClosing(System.String commandName, OrganizerController controller) : base (commandName)
		{
			m_controller = controller;
		}
	
		public override void Execute(object sender, System.EventArgs e)
		{
			Require.IsTrue(e is CancelEventArgs);
			(e as CancelEventArgs).Cancel = !m_controller.Closing();
		}
	}
}
