using System;

namespace Calbelia.Pen.Ink.PlugIns.Outlook
{
  using Calbelia.ApplicationInterfacers.MicrosoftOutlook;
  using Calbelia.Pen.Ink.Sdk;

  /// <summary>
  /// The class that handles the to-do item which will be injected in Microsoft Outlook.
  /// </summary>
  public class OutlookToDoObject : OutlookObject
  {
    /// <summary>
    /// Initializes the to-do object.
    /// </summary>
    /// <param name="item">The Outlook to-do item.</param>
    public OutlookToDoObject( IItem item )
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
      // Header fields are positional: 0 subject, 1 due date.
      string subject = tagInfo.Header.Fields.Length > 0 ? tagInfo.Header.Fields[ 0 ].Text : string.Empty;
      DateTime duedate = DateTime.Now;
      string strDueDate = tagInfo.Header.Fields.Length > 1 ? tagInfo.Header.Fields[ 1 ].Text : string.Empty;
      try
      {
        // An empty or unreadable due date falls back to the current time.
        duedate = DateTime.Parse( strDueDate );
      }
      catch
      {
      }

      // This value is not used.
      string body = tagInfo.Body.Text;

      m_item.Subject = subject;
      m_item.DueDate = duedate;
    }

    /// <summary>
    /// Specifies the settings to be applied when the handwritten data do not contain a tag.
    /// </summary>
    /// <param name="document">The document to be exported into Outlook.</param>
    /// <param name="exportAsText">The exporting action is an exporting as text.</param>
    protected override void SetFieldsButBody( IDocument document, bool exportAsText )
    {
      // DateTime.MinValue means no due date, so the item keeps its default.
      if ( document.LssProperties.ToDoDueDate != DateTime.MinValue )
      {
        m_item.DueDate = document.LssProperties.ToDoDueDate;
      }

      m_item.Subject = document.LssProperties.Subject;
      m_item.ReminderSet = document.LssProperties.Reminder;

      // Disables the aging.
      m_item.NoAging = true;
    }
  }
}
