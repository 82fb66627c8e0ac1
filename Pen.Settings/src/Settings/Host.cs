/*
 * Hands startup to SingletonApplication.Run with a fixed key string, the PenSettings.Main handler
 * and the command-line arguments.
 */
using System;

namespace Calbelia.Pen.Settings
{
	class Host
	{
		[STAThread]
		private static void Main(string[] args)
		{
			Windows.Forms.SingletonApplication.Run("{79AEC59F-9B7E-4bf8-B80C-3A67BACEFD42}",new Windows.Forms.MainHandler(PenSettings.Main),args);
		}

	}
}
