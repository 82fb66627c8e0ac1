using System;

namespace Calbelia.ApplicationInterfacers.LotusNotes
{
	/// <summary>
	///	Provides access to a Lotus Notes Document, being either a Memo, Calendar, ...
	/// </summary>
	public interface IDocument : IDisposable
	{
		/// <summary>
		/// Returns a disposable rich text item, which the caller owns and must dispose.
		/// </summary>
		IRichTextItem CreateBodyField();

		void AppendItemValue(string fieldName, string val);
		void GotoBodyField();
		void ImportJpegImage(string imagePath);
		void FieldSetTextSubject(string subject);
		void FieldSetTextEnterSendTo(string to);
		void FieldSetTextEnterCopyTo(string cc);
		void FieldSetTextEnterBlindCopyTo(string bcc);
		void FieldSetTextBody(string text);
		/// <summary>
		/// Dates and times are set through separate DateTime and TimeSpan arguments, so start and
		/// end each take two calls.
		/// </summary>
		void FieldSetTextDueDate(DateTime dueDate);
		void FieldSetTextStartDate(DateTime startDate);
		void FieldSetTextStartTime(TimeSpan startTime);
		void FieldSetTextEndDate(DateTime endDate);
		void FieldSetTextEndTime(TimeSpan endTime);
		void FieldSetTextAlarm();
		/// <summary>
		/// Field changes are not persisted until Save is called.
		/// </summary>
		void Save();
		string GetFirstItemText(string itemName);
		/// <summary>
		///	The user first name
		/// </summary>
		string FirstName
		{
			get;
		}

		/// <summary>
		///	The user last name
		/// </summary>
		string LastName
		{
			get;
		}

		/// <summary>
		///	The list of address
		/// </summary>
		string[] Addresses
		{
			get;
		}
		string[] ListNames
		{
			get;
		}

		/// <summary>
		///	Encapsulated object as a document object.
		/// </summary>
		object DocumentObj
		{
			// Exposes the underlying object for calls this interface does not cover.
			get;
		}
	}
}
