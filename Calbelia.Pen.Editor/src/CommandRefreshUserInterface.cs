/*
 * A named command whose Execute does nothing; running it only passes through the base command
 * machinery.
 */
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using System;

namespace Calbelia.Pen.Editor
{
	/// <summary>
	/// Summary description for CommandRefreshUserInterface.
	/// </summary>
	public class CommandRefreshUserInterface : AbstractCommand
	{
		public CommandRefreshUserInterface (string commandName)
			: base (commandName)
		{}
				
		public override void Execute (object sender, EventArgs e)
		{
		}
	}
}
