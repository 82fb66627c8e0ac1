/*
 * Disposable item with write-only fields such as subject, recipients, dates and bodies, plus save,
 * close-with-save, display and attach operations; EntryId is the only readable member.
 */
using System;

namespace Calbelia.ApplicationInterfacers.MicrosoftOutlook
{
	public interface IItem : IDisposable
	{
		string Subject
		{
			set;
		}
		string To
		{
			set;
		}
		string Cc
		{
			set;
		}
		string Bcc
		{
			set;
		}
		DateTime DueDate
		{
			set;
		}
		DateTime Start
		{
			set;
		}
		DateTime End
		{
			set;
		}
		bool NoAging
		{
			set;
		}
		string HtmlBody
		{
			set;
		}
		string Body
		{
			set;
		}
		bool ReminderSet
		{
			set;
		}

		void Save();
		void CloseSave();
		void DisplayVisible();
		void Attach(string filePath);
		string EntryId
		{
			get;
		}
	}
}
