using System;
using Calbelia.Diagnostics.Log;
using Calbelia.Pen.Ink.Sdk;
using Constants = Calbelia.Pen.Ink.HandwrittenData.Constants;
using Calbelia.Collections;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// This class holds the editable document information.
	/// </summary>
	[Serializable]
	internal sealed class EditableDocumentInformation : ICloneable
	{
		// ****************************************************************************************
		#region StatusType enum

		/// <summary>
		/// This enumeration defines the possible document status values.
		/// </summary>
		public enum StatusType : uint
		{
			/// <summary>
			/// Default value.
			/// </summary>
			None = 0,
			/// <summary>
			/// Draft values.
			/// </summary>
			Draft = 1,
			/// <summary>
			/// Notes values.
			/// </summary>
			Done = 2,
			/// <summary>
			/// Group of values.
			/// </summary>
			All = Draft | Done
		}

		#endregion StatusType enum
		
		// ****************************************************************************************
		#region Ctor / Implicit Ctor

		/// <summary>
		/// Default constructor.
		/// </summary>
		public EditableDocumentInformation()
		{

		}

		#endregion Ctor / Implicit Ctor

		//*****************************************************************************************
		#region Properties

		/// <summary>
		/// Clones the current EditableDocumentInformation instance.
		/// </summary>
		public EditableDocumentInformation Clone()
		{
			// Keywords is the only member copied deeply; every other member is a value type or a
			// string.
			return (EditableDocumentInformation) ((ICloneable)this).Clone();
		}

		///<summary/>
		object ICloneable.Clone()
		{
			EditableDocumentInformation information = new EditableDocumentInformation();
			information.Activity = Activity;
			information.Author = Author;
			information.Bcc = Bcc;
			information.CalendarDate = CalendarDate;
			information.CalendarStartTime = CalendarStartTime;
			information.CalendarEndTime = CalendarEndTime;
			information.Cc = Cc;
			information.Comment = Comment;
			information.Company = Company;
			information.IsDone = IsDone;
			information.Keywords = Keywords.Clone();
			information.IsoLanguage = IsoLanguage;
			information.Orientation = Orientation;
			information.Reminder = Reminder;
			information.Subject = Subject;
			information.To = To;
			information.ToDoDueDate = ToDoDueDate;
			return information;
		}
		
		// ****************************************************************************************
		/// <summary>
		/// Returns the to do activity.
		/// </summary>
		public ActivityType Activity 
		{ 
			get { return m_activity; }
			set { m_activity = value; }
		}

		// ****************************************************************************************
		/// <summary>
		/// Returns the status information.
		/// True if to do is done.
		/// </summary>
		public bool IsDone 
		{ 
			get { return m_isDone; }
			set { m_isDone = value; }
		}

		// ****************************************************************************************
		/// <summary>
		/// Returns the subject of an e-mail for example.
		/// </summary>
		public string Subject 
		{ 
			get { return m_subject; }
			set { m_subject = value; }
		}

		// ****************************************************************************************
		/// <summary>
		/// Returns to list @ for e-mail.
		/// </summary>
		public string To 
		{ 
			get { return m_to; }
			set { m_to = value; }
		}

		// ****************************************************************************************
		/// <summary>
		/// Returns the cc list.
		/// </summary>
		public string Cc 
		{ 
			get { return m_cc; }
			set { m_cc = value; }
		}

		// ****************************************************************************************
		/// <summary>
		/// Returns the bcc list.
		/// </summary>
		public string Bcc 
		{ 
			get { return m_bcc; }
			set { m_bcc = value; }
		}
		
		// ****************************************************************************************
		/// <summary>
		/// Returns the reminder information.
		/// </summary>
		public bool Reminder 
		{ 
			get { return m_reminder; }
			set { m_reminder = value; }
		}

		// ****************************************************************************************
		/// <summary>
		/// Returns the to do due date.
		/// </summary>
		public DateTime ToDoDueDate 
		{ 
			get { return m_toDoDueDate; }
			set { m_toDoDueDate = value; }
		}

		// ****************************************************************************************
		/// <summary>
		/// Returns the calendar handwritten information date.
		/// </summary>
		public DateTime CalendarDate 
		{ 
			get { return m_calendarDate; }
			set { m_calendarDate = value; }
		}

		// ****************************************************************************************
		/// <summary>
		/// Returns the calendar handwritten information start time.
		/// </summary>
		public TimeSpan CalendarStartTime
		{ 
			get { return m_calendarStartTime; }
			set { m_calendarStartTime = value; }
		}
		
		// ****************************************************************************************
		/// <summary>
		/// Returns the calendar handwritten information start date and time.
		/// </summary>
		public DateTime CalendarStartDateTime
		{ 
			get 
			{
				// TimeSpan.MinValue marks a time that is not set, and it counts as midnight here.
				int hoursInSeconds = CalendarStartTime != TimeSpan.MinValue? CalendarStartTime.Hours : 0;
				TimeSpan hours = new TimeSpan(hoursInSeconds,0,0);
				// Only whole hours and minutes are kept; seconds are dropped. For example,
				// 14:35:20 gives 14:35.
				TimeSpan timeSpan = CalendarStartTime != TimeSpan.MinValue? CalendarStartTime-hours : new TimeSpan(0,0,0);
				int minutes = timeSpan.Minutes;

				// The date part comes from CalendarDate; when no date is set this yields the first
				// day of year 1.
				return new DateTime(CalendarDate.Year, CalendarDate.Month, CalendarDate.Day,
					hoursInSeconds, minutes, 0);
			}
		}

		// ****************************************************************************************
		/// <summary>
		/// Returns the calendar handwritten information end time.
		/// </summary>
		public TimeSpan CalendarEndTime
		{ 
			get { return m_calendarEndTime; }
			set { m_calendarEndTime = value; }
		}

		// ****************************************************************************************
		/// <summary>
		/// Returns the calendar handwritten information end date and time.
		/// </summary>
		public DateTime CalendarEndDateTime
		{ 
			get 
			{
				// The end time shares CalendarDate with the start time, so the end is always on
				// the same day as the start.
				int hoursInSeconds = CalendarEndTime != TimeSpan.MinValue? CalendarEndTime.Hours : 0;
				TimeSpan hours = new TimeSpan(hoursInSeconds,0,0);
				TimeSpan timeSpan = CalendarEndTime != TimeSpan.MinValue? CalendarEndTime-hours : new TimeSpan(0,0,0);
				int minutes = timeSpan.Minutes;

				return new DateTime(CalendarDate.Year, CalendarDate.Month, CalendarDate.Day,
					hoursInSeconds, minutes, 0);					
			}
		}

		// ****************************************************************************************
		/// <summary>
		/// Returns the associated keywords.
		/// </summary>
		public StringSet Keywords 
		{ 
			get { return m_keywords; }
			set { m_keywords = value; }
		}

		// ****************************************************************************************
		/// <summary>
		/// Returns the ISO language string. See Constant.IsoLanguageCode.
		/// </summary>
		public string IsoLanguage 
		{ 
			get { return m_isoLanguage; }
			set { m_isoLanguage = value; }
		}
		
		// ****************************************************************************************
		/// <summary>
		/// Returns the page orientation.
		/// </summary>
		public OrientationType Orientation 
		{ 
			get { return m_orientation; }
			set { m_orientation = value; }
		}

		// ****************************************************************************************
		/// <summary>
		/// Returns the file author.
		/// </summary>
		public string Author 
		{ 
			get { return m_author; }
			set { m_author = value; }
		}

		// ****************************************************************************************
		/// <summary>
		/// Returns the company of the file author.
		/// </summary>
		public string Company 
		{ 
			get { return m_company; }
			set { m_company = value; }
		}

		// ****************************************************************************************
		/// <summary>
		/// Returns the note author comment.
		/// </summary>
		public string Comment 
		{ 
			get { return m_comment; }
			set { m_comment = value; }
		}
		#endregion Properties

		// ****************************************************************************************
		#region Methods
		/// <summary>
		/// Clears the class fields (Document Information)
		/// </summary>
		public void Clear()
		{
			Activity = ActivityType.None;
			Author = String.Empty;
			Bcc = String.Empty;
			CalendarDate = DateTime.MinValue;
			CalendarStartTime = TimeSpan.MinValue;
			CalendarEndTime = TimeSpan.MinValue;
			Cc = String.Empty;
			Comment = String.Empty;
			Company = String.Empty;
			IsDone = false;
			Keywords.Clear();
			IsoLanguage = Constants.IsoLanguageCode.None;
			// Assigning the property to itself keeps the current orientation rather than resetting
			// it.
			Orientation = Orientation;
			Reminder = false;
			Subject = String.Empty;
			To = String.Empty;
			ToDoDueDate = DateTime.MinValue;
		}

		/// <summary>
		/// Update the file handwritten data with ICR recognition results.
		/// </summary>
		public void UpdateWithIcrResults(IPage page)
		{
			// To manage the case of the "to2".
			bool bToManageDone;
			// To manage the case of the "duedate".
			bool bToDoManageDone;
			// To manage the case of the "startdate".
			bool bStartDateManageDone;
			// To manage the case of the "starttime".
			bool bStartTimeManageDone;
			bool bEndTimeManageDone;

			// A page with no strokes leaves every field as it is.
			if (page.Strokes.Count == 0)
			{
				return;
			}

			foreach (IArea area in page.Areas)
			{
				// The flags are reset for each area, so they do not stop a second area of the same
				// group from running the update again later in the loop.
				bToManageDone = false;
				bToDoManageDone = false;
				bStartDateManageDone = false;
				bStartTimeManageDone = false;
				bEndTimeManageDone = false;

				// Only areas that have a layer matching the page's last layer are taken into
				// account.
				if(area.Layers.GetFromDownloadId(page.Layers.Last.DownloadId)!=null)
				{
					// Keep the recground areas only...
					switch (area.Name)
					{
						case "subject":

							// This is the only field read straight from the area; all the others
							// go through a helper that reads every area of its group.
							Subject = area.CustomAttributes[IcrResultKey];
							break;

						case "to":
						case "to2":

							if (!bToManageDone)
							{
								UpdateTo(page);
								bToManageDone = true;
							}
							break;

						case "dueday":
						case "duemonth":
						case "dueyear":

							if (!bToDoManageDone)
							{
								UpdateDueDate(page);
								bToDoManageDone = true;
							}
							break;

						case "startday":
						case "startmonth":
						case "startyear":

							if (!bStartDateManageDone)
							{
								UpdateCalendarDate(page);
								bStartDateManageDone = true;
							}
							break;

						case "startminute":
						case "starthour":
						case "startam":
						case "startpm":

							if (!bStartTimeManageDone)
							{
								UpdateCalendarStartTime(page);
								bStartTimeManageDone = true;
							}
							break;

						case "endminute":
						case "endhour":
						case "endam":
						case "endpm":

							if (!bEndTimeManageDone)
							{
								UpdateCalendarEndTime(page);
								bEndTimeManageDone = true;
							}
							break;
						default:
						break;
					}
				}
			}
		}
		#endregion Methods

		// ****************************************************************************************
		#region Private Methods

		// ************************************************************************************
		private void UpdateTo(IPage page)
		{
			string toSerial = String.Empty;
			string to2Serial = String.Empty;

			try 
			{
				IArea toArea = page.Areas["to"];
				// The box count of the first line is used to decide whether the line was filled to
				// its end.
				int toBoxCount = toArea.Lss.IcrBoxCount;	// First line.
				toSerial = toArea.CustomAttributes[IcrResultKey];

				IArea to2Area = page.Areas["to2"];
				if (to2Area == null)
				{
					Log.Warning("To2 field doesn't exist!");
				}
				else
				{
					to2Serial = to2Area.CustomAttributes[IcrResultKey];
				}

				// An empty or missing second line leaves To as the first line only.
				if (to2Serial.Length > 0)
				{
					int padRightValue = 0;

					// When boxes remain empty after the first line, a space separates both parts.
					if (toBoxCount - toSerial.Length > 0)
					{
						padRightValue = 1;
					}

					// Build a new result from both lines.
					To = toSerial.PadRight(toSerial.Length + padRightValue) + to2Serial;
				}
				else
				{
					// only "to" will be returned.
					To = toSerial;
				}	
			}
			catch (Exception ex)
			{
				// A missing "to" area or result is logged, and To keeps its previous value.
				Log.Error(ex);
				return;
			}

		}

		// ************************************************************************************
		private void UpdateDueDate(IPage page)
		{
			int dueDayResult = 0;
			int dueMonthResult = 0;
			int dueYearResult = 0;

			try 
			{
				string dueDay = page.Areas["dueday"].CustomAttributes[IcrResultKey];
				string dueMonth = page.Areas["duemonth"].CustomAttributes[IcrResultKey];
				string dueYear = page.Areas["dueyear"].CustomAttributes[IcrResultKey];

				// We work with the day month year method.
				dueDayResult = Convert.ToInt32(dueDay);
				dueMonthResult = Convert.ToInt32(dueMonth);
				dueYearResult = Convert.ToInt32(dueYear);

				// The year field holds two digits, counted from 2000. For example, 7 gives 2007. A
				// day or month outside the calendar throws and is logged.
				ToDoDueDate = new DateTime(2000+dueYearResult, dueMonthResult, dueDayResult, 0, 0, 0, DateTimeKind.Unspecified);
			}
			catch (Exception ex)
			{
				Log.Error(ex);
				return;
			}
		}

		// ************************************************************************************
		private void UpdateCalendarDate(IPage page)
		{
			int startDayResult;
			int startMonthResult;
			int startYearResult;

			try 
			{
				startDayResult = Convert.ToInt32(page.Areas["startday"].CustomAttributes[IcrResultKey]);
				startMonthResult = Convert.ToInt32(page.Areas["startmonth"].CustomAttributes[IcrResultKey]);
				startYearResult = Convert.ToInt32(page.Areas["startyear"].CustomAttributes[IcrResultKey]);

				// We work with the day month year method.

				CalendarDate = new DateTime(2000+startYearResult, startMonthResult,
					startDayResult, 0, 0, 0, DateTimeKind.Unspecified);
			}
			catch (Exception ex)
			{
				Log.Error(ex);
				return;
			}
		}

		// ************************************************************************************
		private void UpdateCalendarStartTime(IPage page)
		{
			int startMinuteResult;
			int startHourResult;

			try 
			{
				startMinuteResult = Convert.ToInt32(page.Areas["startminute"].CustomAttributes[IcrResultKey]);
				startHourResult = Convert.ToInt32(page.Areas["starthour"].CustomAttributes[IcrResultKey]);
				
				IArea startAm = page.Areas["startam"];
				IArea startPm = page.Areas["startpm"];

				// Update with the last modified 12 hour results (am/pm)

				// Build an area list that keep am and pm areas.
				if (startAm != null && startPm != null)
				{
					AreaList amPmList = new AreaList(page); 
					amPmList.Add (startAm);
					amPmList.Add (startPm);

					// Get the last stroke correction.
					startHourResult = To24Hour(startHourResult, page.GetLastModifiedArea (amPmList), "start");
				}

				// Test 
				if (startHourResult < 0 ||
					startHourResult > 23||
					startMinuteResult < 0 ||
					startMinuteResult > 59)
				{
					Log.Warning("Recognized time is not valid : "+startHourResult+":"+startMinuteResult);
				}
				else
				{
					CalendarStartTime = new TimeSpan(startHourResult, startMinuteResult, 0 );
				}
			}
			catch (Exception ex)
			{
				Log.Error(ex);
			}
		}

		// ************************************************************************************
		private void UpdateCalendarEndTime(IPage page)
		{
			int endMinuteResult;
			int endHourResult;

			try 
			{
				endMinuteResult = Convert.ToInt32(page.Areas["endminute"].CustomAttributes[IcrResultKey]);
				endHourResult = Convert.ToInt32(page.Areas["endhour"].CustomAttributes[IcrResultKey]);
				
				IArea endAm = page.Areas["endam"];
				IArea endPm = page.Areas["endpm"];

				// Update with the last modified 12 hour results (am/pm)

				// Build an area list that keep am and pm areas.
				if (endAm != null && endPm != null)
				{
					AreaList amPmList = new AreaList(page); 
					amPmList.Add (endAm);
					amPmList.Add (endPm);

					// Get the last stroke correction.
					endHourResult = To24Hour(endHourResult, page.GetLastModifiedArea (amPmList), "end");
				}

				// Test 
				if (endHourResult < 0 ||
					endHourResult > 23||
					endMinuteResult < 0 ||
					endMinuteResult > 59)
				{
					Log.Warning("Recognized time is not valid : "+endHourResult+":"+endMinuteResult);
				}
				else
				{
					CalendarEndTime = new TimeSpan(endHourResult, endMinuteResult, 0 );
				}
			}
			catch (Exception ex)
			{
				Log.Error(ex);
			}
		}

		// ************************************************************************************
		/// <summary>
		/// The hour in 24-hour form, from the last modified of the prefix's am and pm areas: pm adds
		/// 12 hours, except that 12 pm stays noon, and 12 am is midnight.
		/// </summary>
		private static int To24Hour(int hour, IArea amPmArea, string prefix)
		{
			if (amPmArea != null && amPmArea.Name == prefix + "pm" && hour != 12)
				return hour + 12;
			if (amPmArea != null && amPmArea.Name == prefix + "am" && hour == 12)
				return 0;
			return hour;
		}

		#endregion Private Methods


		#region Fields

		// ****************************************************************************************
		private const string IcrResultKey = "calbelia_recognition_result";

		private bool m_isDone = false;
		private ActivityType m_activity = ActivityType.None;
		private string m_subject = String.Empty;
		private string m_to = String.Empty;
		private string m_cc = String.Empty;
		private string m_bcc = String.Empty;
		private bool m_reminder = false;
		private DateTime m_toDoDueDate = DateTime.MinValue;

		private DateTime m_calendarDate = DateTime.MinValue;
		/// <summary>
		/// MinValue means no time has been recognized, and the date-time properties treat it as
		/// midnight.
		/// </summary>
		private TimeSpan m_calendarStartTime = TimeSpan.MinValue;
		private TimeSpan m_calendarEndTime = TimeSpan.MinValue;

		private string m_isoLanguage = Constants.IsoLanguageCode.None;
		private StringSet m_keywords = new StringSet();

		/// <summary>
		/// Portrait is the initial orientation, and Clear never changes it.
		/// </summary>
		private OrientationType m_orientation = OrientationType.Portrait;	// Backward compatibility
		private string m_author = String.Empty;
		private string m_company = String.Empty;
		private string m_comment = String.Empty;

		#endregion Fields

				
		// ************************************************************************************
		// Calbelia.Diagnostics.Log objects
		[NonSerialized]
		private static Log Log = new Log();
	}
}
