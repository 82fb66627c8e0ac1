using System;

namespace Calbelia.Pen.Ink.PlugIns.Outlook
{
  using Calbelia.ApplicationInterfacers.MicrosoftOutlook;
  using Calbelia.Pen.Ink.Sdk;


  /// <summary>
  /// The class handles the CalendarObject which will be injected in Microsoft Outlook.
  /// </summary>
  public class OutlookCalendarObject : OutlookObject
  {
    /// <summary>
    /// Initializes the general calendar object.
    /// </summary>
    /// <param name="item">The Outlook Calendar item.</param>
    public OutlookCalendarObject( IItem item )
      : base( item )
    {
    }

    /// <summary>
    /// Specifies the settings to be applied when the handwritten data contain a tag.
    /// </summary>
    /// <param name="document">The document to be exported into Outlook.</param>
    /// <param name="exportAsText">The exporting action is an exporting as text.</param>
    /// <param name="tagInfo">The tag info.</param>
    protected override void SetFieldsButBody( IDocument document, bool exportAsText, ITagInfo tagInfo )
    {
      // Sets the msg header fields as specified by the user.
      string subject = ( tagInfo.Header.Fields.Length > 0 ) ? tagInfo.Header.Fields[ 0 ].Text : string.Empty;
      // Header fields are positional: 0 subject, 1 date, 2 start time, 3 end time; any missing
      // field counts as empty.
      string date = ( tagInfo.Header.Fields.Length > 1 ) ? tagInfo.Header.Fields[ 1 ].Text : string.Empty;
      string startTime = ( tagInfo.Header.Fields.Length > 2 ) ? tagInfo.Header.Fields[ 2 ].Text : string.Empty;
      string endTime = ( tagInfo.Header.Fields.Length > 3 ) ? tagInfo.Header.Fields[ 3 ].Text : string.Empty;

      DateTime eventDate = DateTime.Now.Date;
      DateTime eventStartTime = DateTime.Now;
      DateTime eventEndTime = DateTime.Now;

      try
      {
        // An empty or unreadable date keeps today's date.
        eventDate = DateTime.Parse( date );
      }
      catch
      {
      }

      bool isStartTimeValid = true;

      try
      {
        // The fallback here depends on the end time, so it is resolved only after the end time is
        // parsed.
        eventStartTime = DateTime.Parse( startTime );
      }
      catch
      {
        isStartTimeValid = false;
      }

      try
      {
        eventEndTime = DateTime.Parse( endTime );
      }
      catch
      {
        // A missing end time means one hour after the start, e.g. start 14:00 gives end 15:00.
        eventEndTime = eventStartTime.Add( new TimeSpan( 1, 0, 0 ) );
      }

      if ( !isStartTimeValid )
      {
        // A missing start time means one hour before the end; if both are missing, the end is now
        // plus one hour and the start is now.
        eventStartTime = eventEndTime.Subtract( new TimeSpan( 1, 0, 0 ) );
      }

      // Only the time of day from the parsed times is kept; the date always comes from the date
      // field, e.g. date 3/5 with start 09:30 gives 3/5 09:30.
      DateTime startEventDate = eventDate.Add( eventStartTime.TimeOfDay );
      DateTime endEventDate = eventDate.Add( eventEndTime.TimeOfDay );

      m_item.Subject = subject;
      // Disables the aging.
      m_item.NoAging = true;
      // Start is set before End so the end can be validated against it.
      m_item.Start = startEventDate;

      try
      {
        // If Outlook rejects the end, for example because it is before the start, the item keeps
        // its default duration.
        m_item.End = endEventDate;
      }
      catch
      {
        // If an error occurs, the use default duration will be taken.
      }
    }

    /// <summary>
    /// Specifies the settings to be applied when the handwritten data do not contain a tag.
    /// </summary>
    /// <param name="document">The document to be exported into Outlook.</param>
    /// <param name="exportAsText">The exporting action is an exporting as text.</param>
    protected override void SetFieldsButBody( IDocument document, bool exportAsText )
    {
      // The following properties needs to be set in order to finish the saving action:
      // Start Date and Time 
      // End Date and Time

      DateTime startEventDate = DateTime.Now;
      // With no date or times, the event starts and ends at the current moment.
      DateTime endEventDate = startEventDate;

      // A full date means the start and end date-times from the properties are used as they are.
      if ( document.LssProperties.CalendarDate != DateTime.MinValue )
      {
        // Typed a concatenated string.
        startEventDate = document.LssProperties.CalendarStartDateTime;
        endEventDate = document.LssProperties.CalendarEndDateTime;
      }
      else
      {
        // With no date, only the hour and minute are taken onto today; seconds are set to zero.
        if ( document.LssProperties.CalendarStartTime != TimeSpan.MinValue )
        {
          // Takes actual day, month and year if the date is null.
          startEventDate = new DateTime( startEventDate.Year, startEventDate.Month,
            startEventDate.Day, document.LssProperties.CalendarStartDateTime.Hour,
            document.LssProperties.CalendarStartDateTime.Minute, 00 );
        }

        if ( document.LssProperties.CalendarEndTime != TimeSpan.MinValue )
        {
          // Takes the start event day, month and year if the end event date is null.
          endEventDate = new DateTime( endEventDate.Year, endEventDate.Month,
            endEventDate.Day, document.LssProperties.CalendarEndDateTime.Hour,
            document.LssProperties.CalendarEndDateTime.Minute, 00 );
        }
      }


      // If neither time is set, both stay at now and the equal branch below keeps a zero-length
      // event.
      m_item.Start = startEventDate;

      if ( endEventDate >= startEventDate )
      {
        m_item.End = endEventDate;
      }
      else
      {
        // If the start event date is bigger than the calendar end event date, a 1h duration is set.
        TimeSpan eventDuration = new TimeSpan( 1, 0, 0 );
			  // An end before the start, e.g. start 15:00 with end 14:00, becomes start plus one
			  // hour, 16:00.
			  m_item.End = startEventDate + eventDuration;
      }

      m_item.Subject = document.LssProperties.Subject;

      m_item.ReminderSet = document.LssProperties.Reminder;

      // Disables the aging.
      m_item.NoAging = true;
    }
  }
}
