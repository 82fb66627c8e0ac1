/*
 * Opens a URL by passing it to explorer.exe as one quoted argument.
 */
using System;
using System.Diagnostics;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Mail;
using Microsoft.Win32;

namespace Calbelia.OS
{
	public class Shell
	{
		#region public methods
		public static bool ProcessUrl(string url)
		{
			if(url == null || url.Length == 0)
			{				
				return false;
			}

			ProcessStartInfo objShellInfo = new ProcessStartInfo("explorer.exe");
			// Turning each quote into %22 keeps a quote inside the URL from ending the surrounding
			// quoted argument.
			objShellInfo.Arguments = "\"" + url.Replace("\"", "%22") + "\"";
			objShellInfo.UseShellExecute = false;
			// Start the http hander (explorer)
			Process.Start(objShellInfo);
			return true;
		}
		#endregion
	}
}
