using System;
using Calbelia.ExtensionInterface;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// This interface contains all properties which correspond to eNote data.
	/// </summary>
	public interface ILssProperties : IAdaptable, ICloneable
	{
		/// <summary>Gets or sets whether the action is done or not.</summary>
		bool			IsDone {get; set;}

		/// <summary>Gets or sets email subject.</summary>
		string			Subject {get; set;}

		/// <summary>Gets or sets email recipient.</summary>
		string			To {get; set;}

		/// <summary>Gets or sets email Cc.</summary>
		string			Cc {get; set;}

		/// <summary>Gets or sets email Bcc.</summary>
		string			Bcc {get; set;}

		/// <summary>Gets or sets whether a reminder is requested.</summary>
		bool			Reminder {get; set;}

		/// <summary>Gets or sets calendar event date.</summary>
		DateTime	ToDoDueDate {get; set;}

		/// <summary>Gets or sets calendar event date.</summary>
		DateTime	CalendarDate {get; set;}

		/// <summary>Gets or sets calendar event start time.</summary>
		System.TimeSpan				CalendarStartTime {get; set;}

		/// <summary>Gets calendar event start date and time (made of .CalendarDate and .CalendarStartTime).</summary>
		DateTime	CalendarStartDateTime {get;}
		
		/// <summary>Gets or sets calendar event end time.</summary>
		System.TimeSpan				CalendarEndTime {get; set;}
		
		/// <summary>Gets calendar event end date and time (made of .CalendarDate and .CalendarEndTime).</summary>
		DateTime CalendarEndDateTime {get;}
	}
}
