/*
 * Mail application wrapper that logs on or off, creates mail, task or appointment items, and
 * fetches items by id.
 */
using System;

namespace Calbelia.ApplicationInterfacers.MicrosoftOutlook
{
	public interface IApplication : IDisposable, IApplicationWrapper
	{
		int MajorVersion
		{
			get;
		}

		void Logon();
		void Logoff();
		IItem CreateMailItem();
		IItem CreateTaskItem();
		IItem CreateAppointmentItem();
		IItem GetItemFromId(string id);
	}
}
