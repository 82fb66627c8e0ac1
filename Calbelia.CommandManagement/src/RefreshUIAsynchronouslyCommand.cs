/*
 * A command with an empty Execute that reports UIRefreshedAsynchronously as true, so
 * CommandsList.Add counts it among asynchronous-refresh commands.
 */
using System;

namespace Calbelia.CommandManagement
{
	public class RefreshUIAsynchronouslyCommand : AbstractCommand
	{
		public RefreshUIAsynchronouslyCommand (string commandName) 
			: base (commandName)
		{
		}

		public override bool UIRefreshedAsynchronously 
		{	
			get
			{
				return true;
			}
		}
        
		public override void Execute (object sender, EventArgs e)
		{	
		}
	}
}
