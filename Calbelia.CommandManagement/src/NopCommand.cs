/*
 * A named command whose sealed Execute does nothing, so running it only passes through the
 * manager's start, end and refresh steps.
 */
using System;

namespace Calbelia.CommandManagement
{
    /// <summary>
    /// <p>Command that does nothing.</p>
    /// </summary>
	public class NopCommand : AbstractCommand
	{
		public NopCommand (string commandName) : base (commandName)
		{			
		}

		public sealed override void Execute (Object sender,
			EventArgs e)
		{
		}	
	}
}
