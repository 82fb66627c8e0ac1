/*
 * Reads and writes the editable document properties of a property set as an EditEmbedTags element
 * with one child element per property, building on the 1.0 serializer it derives from. Read walks
 * the child nodes by name until the outer end tag, storing each value into the property set.
 * Keywords go through a nested keyword serializer that shares the same reader or writer. Write
 * emits every child in a fixed order and then closes the element. The constructor chosen decides
 * the direction, so only Read or only Write has a stream to work on.
 */
namespace Calbelia.Pen.Ink.HandwrittenData
{
  using System;
  using System.Diagnostics;
  using System.Globalization;
  using System.Xml;

  using Calbelia.Diagnostics.DesignByContract;
  using Calbelia.Pen.Ink.Sdk;
  using Calbelia.Collections;

  /// <summary>
  /// Description résumée de XmlEditableDocInfoSerializer_2_0.
  /// </summary>
  internal class XmlEditableDocInfoSerializer_2_0 : XmlEditableDocInfoSerializer_1_0
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="XmlEditableDocInfoSerializer_2_0"/> class.
    /// </summary>
    /// <param name="reader">The reader used to read the information.</param>
    public XmlEditableDocInfoSerializer_2_0(XmlTextReader reader) : base(reader)
    {
      // Replaces the base class's format provider so numeric text, such as the orientation angle,
      // is parsed the same way whatever the machine's culture.
      m_formatProvider = CultureInfo.InvariantCulture;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="XmlEditableDocInfoSerializer_2_0"/> class.
    /// </summary>
    /// <param name="writer">The writer used to write the information.</param>
    public XmlEditableDocInfoSerializer_2_0(XmlTextWriter writer) : base(writer)
    {
      m_formatProvider = CultureInfo.InvariantCulture;
    }
	
    /// <summary>
    /// Reads from the reader and stores results into the given provider.
    /// </summary>
    /// <param name="info">The information to store.</param>
    public override void Read(IProperties info)
    {
      // Assertions
      Require.IsTrue(m_reader != null);
      // Precondition: the reader must already sit on the opening EditEmbedTags tag, not on its
      // parent or on a child.
      Require.AreEqual(XmlTags.EditableDocInfoNode.Name, m_reader.Name);
      Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

      // Variables internes
      bool read = true;

      // A self-closing EditEmbedTags has no children and no end tag, so entering the loop would
      // read on into whatever follows it.
      if (!m_reader.IsEmptyElement)
      {
        // Each pass advances one node, and child handlers such as ReadString leave the reader
        // inside their own element. The loop stops on the outer end tag or at the end of the
        // stream.
        while (read && m_reader.Read())
        {
          // Whitespace and text nodes have no matching name and fall through, and so do unknown
          // element names because there is no default case. Children are therefore accepted in any
          // order.
          switch (m_reader.Name)
          {
            case XmlTags.EditableDocInfoNode.ActivityNode.Name: 
              // The value comes from the overridden ReadActivityNode below.
              info.Activity = ReadActivityNode(); 
              break;
            case XmlTags.EditableDocInfoNode.DoneNode.Name:
              info.Lss.IsDone = ReadDoneNode();
              break;
            case XmlTags.EditableDocInfoNode.SubjectNode.Name:
              info.Lss.Subject = m_reader.ReadString();
              break;
            case XmlTags.EditableDocInfoNode.ToNode.Name:
              info.Lss.To = m_reader.ReadString();
              break;
            case XmlTags.EditableDocInfoNode.CcNode.Name:
              info.Lss.Cc = m_reader.ReadString();
              break;
            case XmlTags.EditableDocInfoNode.BccNode.Name:
              info.Lss.Bcc = m_reader.ReadString();
              break;
            case XmlTags.EditableDocInfoNode.ReminderNode.Name:
              info.Lss.Reminder = ReadReminderNode();
              break;
            case XmlTags.EditableDocInfoNode.ToDoDueDateNode.Name:
              info.Lss.ToDoDueDate = ReadToDoDueDate();
              break;
            case XmlTags.EditableDocInfoNode.CalendarDateNode.Name:
              info.Lss.CalendarDate = ReadCalendarDate();
              break;
            case XmlTags.EditableDocInfoNode.CalendarStartTimeNode.Name:
              // Unlike the other cases, this receives the whole property set rather than returning
              // a value to assign.
              ReadCalendarStartTime(info);
              break;
            case XmlTags.EditableDocInfoNode.CalendarEndTimeNode.Name:
              ReadCalendarEndTime(info);
              break;
            case XmlTags.EditableDocInfoNode.KeywordsNode.Name:
              // The nested serializer uses this same reader and consumes the Keywords subtree up
              // to its end tag, after which this loop carries on with the next sibling.
              XmlKeywordsSerializer keywordRead = this.CreateKeywordsReader();
              StringSet keywords = keywordRead.Read();
              info.Keywords.Set(keywords);
              break;
            case XmlTags.EditableDocInfoNode.IsoLanguageNode.Name:
              info.IsoLanguage = m_reader.ReadString();
              break;
            case XmlTags.EditableDocInfoNode.OrientationNode.Name:
              info.Orientation = ReadOrientationNode();
              break;
            case XmlTags.EditableDocInfoNode.AuthorNode.Name:
              info.Author = m_reader.ReadString();
              break;
            case XmlTags.EditableDocInfoNode.CompanyNode.Name:
              info.Company = m_reader.ReadString();
              break;
            case XmlTags.EditableDocInfoNode.CommentNode.Name:
              info.Comment = m_reader.ReadString();
              break;
            case XmlTags.EditableDocInfoNode.Name:
              // The outer name matches both its start and end tags, so the node type is checked
              // and only the end tag ends the loop.
              if (m_reader.NodeType == XmlNodeType.EndElement)
                read = false;
              break;
          }
        }
      }
    }

    /// <summary>
    /// Read the "Activity" node.
    /// </summary>
    /// <returns> The value corresponding to the ActivityType of the current Node</returns>
    protected override ActivityType ReadActivityNode()
    {
      try
      {
        // An empty element gives None without reading. Otherwise Enum.Parse accepts a member name
        // (case-sensitive) or a numeric string, and throws on empty or unknown text.
        return m_reader.IsEmptyElement ? ActivityType.None : (ActivityType)Enum.Parse(typeof(ActivityType), m_reader.ReadString());
      }
      catch (Exception p_e)
      {
        // Any failure is handed to t.WarningId with the node name, and None is returned so one bad
        // value does not abort the whole read.
        t.WarningId(XmlTags.EditableDocInfoNode.ActivityNode.Name, p_e);
        return ActivityType.None;
      }
    }
	
    /// <summary>
    /// Read the "Orientation" node.
    /// </summary>
    /// <returns> The value corresponding to the OrientationType of the current Node</returns>
    protected virtual OrientationType ReadOrientationNode()
    {
      try
      {
        // A self-closing Orientation element means no rotation.
        if (m_reader.IsEmptyElement)
          return OrientationType.Zero;

        // The modulo folds full turns into range. For example, "450" gives 90, which maps to
        // Ninety. Negative values keep their sign in C#, so "-90" gives -90 and falls to Zero, as
        // does any non-right angle such as 45. Text like "90.0" or an out-of-range number makes
        // Convert throw, which is handled below.
        switch (Convert.ToInt32(m_reader.ReadString(), m_formatProvider) % 360)
        {
          case 90:
            return OrientationType.Ninety;
          case 180:
            return OrientationType.OneHundred_EightyDegres;
          case 270:
            return OrientationType.TwoHundred_SeventyDegres;
          default:
            return OrientationType.Zero;
        }
      }
      catch (Exception p_e)
      {
        t.WarningId(XmlTags.EditableDocInfoNode.OrientationNode.Name, p_e);
        return OrientationType.Zero;
      }
    }

    /// <summary>
    /// Create a Keywords node reader.
    /// </summary>
    /// <returns>The keywords reader.</returns>
    protected virtual XmlKeywordsSerializer CreateKeywordsReader ()
    {
      // The keyword reader is bound to this serializer's reader so the two stay in step on one
      // stream.
      return new XmlKeywordsSerializer_2_0(this.m_reader);
    }


    /// <summary>
    /// Write the given information using this serializer.
    /// </summary>
    /// <param name="info">The information to write.</param>
    public override void Write(IProperties info)
    {
      // Assertions
      Require.IsTrue(m_writer != null);

      // Only the writer is checked. A null info fails at the first property access, after the
      // start tag is already written.
      m_writer.WriteStartElement(XmlTags.EditableDocInfoNode.Name);
      
      // This order is what files contain, but Read matches children by name and does not depend on
      // it.
      this.WriteActivityNode(info.Activity);
      this.WriteAuthorNode(info.Author);
      this.WriteBccNode(info.Lss.Bcc);
      this.WriteCalendarDateNode(info.Lss.CalendarDate);
      this.WriteCalendarEndTimeNode(info.Lss.CalendarEndTime);
      this.WriteCalendarStartTimeNode(info.Lss.CalendarStartTime);
      this.WriteCcNode(info.Lss.Cc);
      this.WriteCommentNode(info.Comment);
      this.WriteCompanyNode(info.Company);
      this.WriteDoneNode(info.Lss.IsDone);
      // Keywords are written between Done and IsoLanguage by a nested serializer sharing this
      // writer.
      this.CreateKeywordsWriter().Write(info.Keywords);
      this.WriteIsoLanguageNode(info.IsoLanguage);
      this.WriteOrientationNode(info.Orientation);
      this.WriteReminderNode(info.Lss.Reminder);
      this.WriteSubjectNode(info.Lss.Subject);
      this.WriteToNode(info.Lss.To);
      this.WriteToDoDueDateNode(info.Lss.ToDoDueDate);

      m_writer.WriteEndElement();
    }
	
    /// <summary>
    /// Write the "Cc" node.
    /// </summary>
    /// <param name="cc">The concerned person.</param>
    protected virtual void WriteCcNode(string cc)
    {
      m_writer.WriteStartElement(XmlTags.EditableDocInfoNode.CcNode.Name);
      // XmlTextWriter writes no content for a null or empty string, so a null Cc produces an empty
      // element that reads back as an empty string rather than null.
      m_writer.WriteString(cc);
      m_writer.WriteEndElement();     
    }

    /// <summary>
    /// Write the "Bcc" node.
    /// </summary>
    /// <param name="bcc">The concerned person.</param>
    protected virtual void WriteBccNode(string bcc)
    {
      m_writer.WriteStartElement(XmlTags.EditableDocInfoNode.BccNode.Name);
      m_writer.WriteString(bcc);
      m_writer.WriteEndElement();     
    }
	
    /// <summary>
    /// Write the "Activity" node.
    /// </summary>
    /// <param name="activity">The value associated with the activity node.</param>
    protected override void WriteActivityNode(ActivityType activity)
    {
      m_writer.WriteStartElement(XmlTags.EditableDocInfoNode.ActivityNode.Name);
      // Convert.ToString yields the enum member name, or digits for an undefined value. Enum.Parse
      // in ReadActivityNode accepts both, so the value round-trips.
      m_writer.WriteString(Convert.ToString(activity, m_formatProvider));
      m_writer.WriteEndElement();     
    }

    /// <summary>
    /// Create a Keywords node writer.
    /// </summary>
    /// <returns>The keywords writer.</returns>
    protected virtual XmlKeywordsSerializer CreateKeywordsWriter ()
    {
      return new XmlKeywordsSerializer_2_0(this.m_writer);
    }
	
    /// <summary>
    /// Write the "Iso Language" node.
    /// </summary>
    /// <param name="isoLanguage">The ISO language code.</param>
    protected virtual void WriteIsoLanguageNode(string isoLanguage)
    {
      m_writer.WriteStartElement(XmlTags.EditableDocInfoNode.IsoLanguageNode.Name);
      m_writer.WriteString(isoLanguage);
      m_writer.WriteEndElement();     
    }

    /// <summary>
    /// Write the "Orientation" node.
    /// </summary>
    /// <param name="orientation">The value associated with the orientation node</param>
    protected virtual void WriteOrientationNode(OrientationType orientation)
    {
      m_writer.WriteStartElement(XmlTags.EditableDocInfoNode.OrientationNode.Name);
      // The value stays 0 for any orientation outside the four cases, so such values are written
      // as 0.
      int temp = 0;
	  
      switch(orientation)
      {
        case OrientationType.Zero:
		 
          temp = 0 ;
          break;

        case OrientationType.Ninety:
          temp = 90 ;
          break;

        case OrientationType.OneHundred_EightyDegres:
          temp = 180 ;
          break;

        case OrientationType.TwoHundred_SeventyDegres:
          temp = 270 ;
          break;
      }
      // Writes "0", "90", "180" or "270", each of which ReadOrientationNode maps back to the same
      // member.
      m_writer.WriteString(Convert.ToString(temp));
      m_writer.WriteEndElement();     
    }
	
    /// <summary>
    /// Write the "Author" node.
    /// </summary>
    /// <param name="author">The author's name.</param>
    protected virtual void WriteAuthorNode(string author)
    {
      m_writer.WriteStartElement(XmlTags.EditableDocInfoNode.AuthorNode.Name);
      m_writer.WriteString(author);
      m_writer.WriteEndElement();     
    }


    /// <summary>
    /// Write the "Company" node.
    /// </summary>
    /// <param name="company">The company's name.</param>
    protected virtual void WriteCompanyNode(string company)
    {
      m_writer.WriteStartElement(XmlTags.EditableDocInfoNode.CompanyNode.Name);
      m_writer.WriteString(company);
      m_writer.WriteEndElement();     
    }

    /// <summary>
    /// Write the "Comment" node.
    /// </summary>
    /// <param name="comment">The comment.</param>
    protected virtual void WriteCommentNode(string comment)
    {
      m_writer.WriteStartElement(XmlTags.EditableDocInfoNode.CommentNode.Name);
      m_writer.WriteString(comment);
      m_writer.WriteEndElement();     
    }


    #region Internal classes

    /// <summary>
    /// Element names shared by Read and Write. They must stay const because Read uses them as
    /// switch case labels.
    /// </summary>
    internal class XmlTags
    {
      public class EditableDocInfoNode
      {
        public const string Name = "EditEmbedTags";

        public class ActivityNode
        {
          public const string Name = "Activity";
        }

        public class DoneNode
        {
          public const string Name = "Done";
        }
        public class SubjectNode
        {
          public const string Name = "Subject";
        }
        public class ReminderNode 
        {
          public const string Name = "Reminder";
        }
        public class ToNode
        {
          public const string Name = "To";
        }
        public class CcNode
        {
          public const string Name = "Cc";
        }
        public class BccNode
        {
          public const string Name = "Bcc";
        }
        public class ToDoDueDateNode
        {
          public const string Name = "ToDoDueDate";
          /// <summary>
          /// "d" is the .NET standard short-date specifier, and "t" (below) is the short-time
          /// specifier. The text they produce depends on the format provider that is passed with
          /// them.
          /// </summary>
          public const string FORMAT = "d";
        }

        public class CalendarDateNode
        {
          public const string Name = "CalendarDate";
          public const string FORMAT = "d";
        }
        public class CalendarStartTimeNode
        {
          public const string Name = "CalendarStartTime";
          public const string FORMAT = "t";
        }
        public class CalendarEndTimeNode
        {
          public const string Name = "CalendarEndTime";
          public const string FORMAT = "t";
        }
        public class KeywordsNode
        {
          /// <summary>
          /// The name is borrowed from the keyword serializer, so the case label in Read matches
          /// the name that serializer requires before it reads.
          /// </summary>
          public const string Name = XmlKeywordsSerializer_2_0.XmlTags.KeywordsNode.Name;
        }
        public class IsoLanguageNode
        {
          public const string Name = "IsoLanguage";
        }
        public class OrientationNode
        {
          public const string Name = "Orientation";
        }
        public class AuthorNode
        {
          public const string Name = "Author";
        }
        public class CompanyNode
        {
          public const string Name = "Company";
        }
        public class CommentNode
        {
          public const string Name = "Comment";
        }
      }
    }

    #endregion
  }
}
