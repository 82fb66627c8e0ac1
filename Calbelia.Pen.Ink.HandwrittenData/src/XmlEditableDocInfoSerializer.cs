using System;
using System.Xml;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.Ink.Sdk;
using System.Globalization;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	#region XmlEditableDocInfoSerializer
	//==============================================================================
	/// <summary>
	/// Serializes/Unserializes a EditableDocInfo to/from an XmlTextReader/XmlTextWriter.
	/// </summary>
	internal abstract class XmlEditableDocInfoSerializer
	{

        /// <summary>
		/// Default Constructor
		/// </summary>
		/// <param name="reader">XmlTextReader</param>
		public XmlEditableDocInfoSerializer( XmlTextReader reader )
		{
			m_reader = reader;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="writer">XmlTextWriter</param>
		public XmlEditableDocInfoSerializer( XmlTextWriter writer )
		{
			m_writer = writer;
		}

        /// <summary>
		/// Reads a EditableDocInfo node from an xml file.
		/// </summary>
		/// <param name="info">IProperties</param>
		public abstract void Read( IProperties info );

		/// <summary>
		/// Writes a EditableDocInfo object to an xml file.
		/// </summary>
		/// <param name="info">IProperties</param>
		public abstract void Write( IProperties info );

        // data members
		protected XmlTextReader m_reader;
		protected XmlTextWriter m_writer;
    }
    #endregion

    #region XmlEditableDocInfoSerializer_1_0
	//======================================================
	internal class XmlEditableDocInfoSerializer_1_0 : XmlEditableDocInfoSerializer
	{
        #region data members
        /// <summary>
        /// Dates and times are read and written with a fixed culture, not the invariant one, so the
        /// "d" and "t" patterns give that culture's stored layout in both directions whatever the
        /// machine locale.
        /// </summary>
        protected IFormatProvider m_formatProvider = new CultureInfo("fr-CH" /*default culture*/, false /*no user override*/);
        /// <summary>
        /// These are the activity bit values as stored in the 1.0 format; All is the OR of every
        /// listed flag.
        /// </summary>
        public enum ActivityType_1_0 : uint
        {
            None     = 0x00000000,
            EMail    = 0x00000001,
            Note     = 0x00000002,
            ToDo     = 0x00000004,
            Calendar = 0x00000008,
            PostIt   = 0x00000010,
            Custom   = 0x00000020,
            Training = 0x00000080,
            Drawing  = 0x00000100,
            All      = 0x000001BF,
        }

        protected static Diagnostics.Log.Log t
        {
            get
            {
                if (m_t == null)
                {
                    return m_t = new Diagnostics.Log.Log();
                }
                return m_t;
            }
        }
        protected static Diagnostics.Log.Log m_t = null;

        /// <summary>
        /// Form has no 1.0 value and is stored as None; All maps to the 1.0 All mask, and every
        /// other value goes to the 1.0 member of the same name.
        /// </summary>
        private static ActivityType_1_0 ConvertTo_1_0(ActivityType activity)
        {
            if ((activity == ActivityType.None)
                || (activity == ActivityType.Form)
                )
            {
                return ActivityType_1_0.None;
            }
            else if ((activity == ActivityType.All))
            {
                return ActivityType_1_0.All;
            }
            else
            {
                // The two enums number the same activities differently (EMail is 2 here and 1 in
                // 1.0), so the member is found by its name.
                return (ActivityType_1_0)Enum.Parse(typeof(ActivityType_1_0), activity.ToString());

            }
        }

        /// <summary>
        /// Values other than None and All go to the member of the same name.
        /// </summary>
        public static ActivityType ConvertFrom_1_0(ActivityType_1_0 activity)
        {
            if (activity == ActivityType_1_0.None)
            {
                return ActivityType.None;
            }
            else if (activity == ActivityType_1_0.All)
            {
                return ActivityType.All;
            }
            else
            {
                return (ActivityType)Enum.Parse(typeof(ActivityType), activity.ToString());
            }
        }
        #endregion

        #region xml data member constants

        //-------------------------------------------------
        /// <summary>
        /// The EditableDocInfo node tags.
        /// </summary>
        //-------------------------------------------------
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

                public class ToDoDueDateNode
                {
                    public const string Name = "ToDoDueDate";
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
            }
        }

        #endregion

        #region Constructor

		/// <summary>
		/// Default Constructor
		/// </summary>
        /// <param name="reader">XmlTextReader</param>
		public XmlEditableDocInfoSerializer_1_0( XmlTextReader reader ) : base( reader )
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
        /// <param name="writer">XmlTextWriter</param>
		public XmlEditableDocInfoSerializer_1_0( XmlTextWriter writer ) : base( writer )
		{
		}

		#endregion

		#region Reading
        //-------------------------------------------------
		/// <summary>
		/// Reads a EditableDocInfo node from an xml file.
		/// </summary>
		/// <param name="info">IProperties</param>
		//-------------------------------------------------
		public override void Read( IProperties info )
		{
			Require.IsTrue( null != m_reader );
			// The reader must be positioned on the opening EditEmbedTags element.
			Require.AreEqual( XmlTags.EditableDocInfoNode.Name, m_reader.Name );
			Require.AreEqual( XmlNodeType.Element, m_reader.NodeType );
			// This loop will go through all the children of the node "EditableDocInfo"
            // And stay on node "EditableDocInfo" ( the end node )
            bool continueLoop = true;
            if( !m_reader.IsEmptyElement )
			{
                // The loop leaves the reader on the closing EditEmbedTags tag, or at the end of
                // the stream if that tag is missing.
                while (continueLoop && m_reader.Read())
                {
                    // Get the name of the element to switch case on that name
                    string readerName = m_reader.Name;
                    switch (readerName)
                    {
                        case (XmlTags.EditableDocInfoNode.ActivityNode.Name):
                            info.Activity = ReadActivityNode();
                            break;
                        case (XmlTags.EditableDocInfoNode.DoneNode.Name):
                            info.Lss.IsDone = ReadDoneNode();
                            break;
                        case (XmlTags.EditableDocInfoNode.SubjectNode.Name):
                            // ReadString moves the reader to the end tag, so the next Read goes on
                            // to the next sibling.
                            info.Lss.Subject = m_reader.ReadString();
                            break;
                        case (XmlTags.EditableDocInfoNode.ToNode.Name):
                            info.Lss.To = m_reader.ReadString();
                            break;
                        case (XmlTags.EditableDocInfoNode.ReminderNode.Name):
                            info.Lss.Reminder = ReadReminderNode();
                            break;
                        case (XmlTags.EditableDocInfoNode.ToDoDueDateNode.Name):
                            info.Lss.ToDoDueDate = ReadToDoDueDate();
                            break;
                        case (XmlTags.EditableDocInfoNode.CalendarDateNode.Name):
                            info.Lss.CalendarDate = ReadCalendarDate();
                            break;
                        case (XmlTags.EditableDocInfoNode.CalendarStartTimeNode.Name):
                            ReadCalendarStartTime(info);
                            break;
                        case (XmlTags.EditableDocInfoNode.CalendarEndTimeNode.Name):
                            ReadCalendarEndTime(info);
                            break;
                        // if it is an end node we are done.
                        case (XmlTags.EditableDocInfoNode.Name):
                            if (m_reader.NodeType == XmlNodeType.EndElement)
                            {
                                continueLoop = false;
                            }
                            break;
                    }//switch
                }//while
			}//if(!IsEmptyElement)
		}
        
        //-------------------------------------------------
		/// <summary>
		/// Reads the Activity node from Xml reader.
		/// </summary>
		/// <returns>The read Activity or ActivityType.None if reading fails.</returns>
		//-------------------------------------------------
        protected virtual ActivityType ReadActivityNode()
		{
			try
			{
				// An empty element means None. Text that is not an unsigned integer is logged and
				// also gives None; for example "9" gives EMail plus Calendar.
				return m_reader.IsEmptyElement ? ActivityType.None : ConvertFrom_1_0((ActivityType_1_0)Convert.ToUInt32(m_reader.ReadString(), m_formatProvider));
			}
			catch( Exception ex )
			{
				t.ErrorId(XmlTags.EditableDocInfoNode.ActivityNode.Name, ex );
				return ActivityType.None;
			}
		}
        
        //-------------------------------------------------
		/// <summary>
		/// Reads the Done node from Xml reader.
		/// </summary>
		/// <returns>The read value in Xml node or false if reading fails.</returns>
		//-------------------------------------------------
        protected virtual bool ReadDoneNode()
		{
			try
			{
                // The empty check comes first, so ReadString is never called on a self-closing
                // element.
                return ! m_reader.IsEmptyElement && Convert.ToBoolean( m_reader.ReadString(), m_formatProvider );
			}
			catch( Exception ex )
			{
				t.ErrorId(XmlTags.EditableDocInfoNode.DoneNode.Name, ex );
				return false;
			}
		}

        //-------------------------------------------------
		/// <summary>
		/// Reads the Reminder node from Xml reader.
		/// </summary>
		/// <returns>The read Reminder or false if reading fails.</returns>
		//-------------------------------------------------
        protected virtual bool ReadReminderNode()
		{
			try
			{
                return ! m_reader.IsEmptyElement && Convert.ToBoolean(m_reader.ReadString(), m_formatProvider);
			}
			catch( Exception ex )
			{
				t.ErrorId( XmlTags.EditableDocInfoNode.ReminderNode.Name, ex );
				return false;
			}
		}

        //-------------------------------------------------
		/// <summary>
		/// Reads the ToDoDueDate node from Xml reader.
		/// </summary>
		/// <returns>The ToDoDueDate or DateTime.MinValue if reading fails.</returns>
		//-------------------------------------------------
        protected virtual DateTime ReadToDoDueDate()
		{
			try
			{
                // A self-closing element means there is no date; the writer emits one for
                // DateTime.MinValue, so the round trip keeps it.
                return m_reader.IsEmptyElement ? DateTime.MinValue : DateTime.ParseExact(m_reader.ReadString(), XmlTags.EditableDocInfoNode.ToDoDueDateNode.FORMAT, m_formatProvider);
			}
			catch( Exception ex )
			{
				t.ErrorId( XmlTags.EditableDocInfoNode.ToDoDueDateNode.Name, ex );
				return DateTime.MinValue;
			}
		}

        //-------------------------------------------------
		/// <summary>
		/// Reads the CalendarDate node from Xml reader.
		/// </summary>
		/// <returns>The CalendarDate or DateTime.MinValue if reading fails.</returns>
		//-------------------------------------------------
        protected virtual DateTime ReadCalendarDate()
		{
			try
			{
                // Parsing uses the same culture short-date pattern as WriteCalendarDateNode, so
                // stored text written under another culture fails and becomes MinValue.
                return m_reader.IsEmptyElement ? DateTime.MinValue : DateTime.ParseExact(m_reader.ReadString(), XmlTags.EditableDocInfoNode.CalendarDateNode.FORMAT, m_formatProvider);
			}
			catch( Exception ex )
			{
				t.ErrorId( XmlTags.EditableDocInfoNode.CalendarDateNode.Name, ex );
				return DateTime.MinValue;
			}
		}

        //-------------------------------------------------
		/// <summary>
		/// Reads the CalendarStartTime node from Xml reader, or sets TimeSpan.MinValue if reading fails.
		/// </summary>
		/// <param name="info">IProperties</param>
		//-------------------------------------------------
        protected virtual void ReadCalendarStartTime(IProperties info)
		{
            if (!m_reader.IsEmptyElement)
            {
                try
                {
                    // Only hours and minutes are kept; the date part that parsing fills in is
                    // dropped.
                    DateTime calendarTimeFull = DateTime.ParseExact(m_reader.ReadString(), XmlTags.EditableDocInfoNode.CalendarStartTimeNode.FORMAT, m_formatProvider);
                    info.Lss.CalendarStartTime = new TimeSpan(calendarTimeFull.Hour, calendarTimeFull.Minute, 0);
                }
                catch (Exception ex)
                {
                    t.ErrorId(XmlTags.EditableDocInfoNode.CalendarStartTimeNode.Name, ex);
                    // MinValue stands for "no time", the same value the writer treats as empty.
                    info.Lss.CalendarStartTime = TimeSpan.MinValue;
                }
            }
            else
            {
                // otherwise set the time to MinValue
                info.Lss.CalendarStartTime = TimeSpan.MinValue;
            }
            
		}

        //-------------------------------------------------
		/// <summary>
		/// Reads the CalendarEndTime node from Xml reader, or sets TimeSpan.MinValue if reading fails.
		/// </summary>
		/// <param name="info">IProperties</param>
		//-------------------------------------------------
        protected virtual void ReadCalendarEndTime(IProperties info)
		{
            if (!m_reader.IsEmptyElement)
            {
                try
                {
                    // For example "14:30" becomes a TimeSpan of 14 hours 30 minutes.
                    DateTime calendarTimeFull = DateTime.ParseExact(m_reader.ReadString(), XmlTags.EditableDocInfoNode.CalendarEndTimeNode.FORMAT, m_formatProvider);
                    info.Lss.CalendarEndTime = new TimeSpan(calendarTimeFull.Hour, calendarTimeFull.Minute, 0);
                }
                catch (Exception ex)
                {
                    t.ErrorId(XmlTags.EditableDocInfoNode.CalendarEndTimeNode.Name, ex);
                    info.Lss.CalendarEndTime = TimeSpan.MinValue;
                }
            }
            else
            {
                // otherwise set the time to MinValue
                info.Lss.CalendarEndTime = TimeSpan.MinValue;
            }
		}
        #endregion

        #region Writing
        //-------------------------------------------------
		/// <summary>
		/// Writes a EditableDocInfo object to an xml file.
		/// </summary>
		/// <param name="info">IProperties</param>
		//-------------------------------------------------
        public override void Write(IProperties info)
		{
			Require.IsTrue( null != m_writer );
			m_writer.WriteStartElement( XmlTags.EditableDocInfoNode.Name );
				// Every child is always written, empty or not, so the reader sets every field on a
				// round trip.
				WriteActivityNode( info.Activity );
				WriteDoneNode( info.Lss.IsDone );
				WriteSubjectNode( info.Lss.Subject );
				WriteToNode( info.Lss.To );
				WriteReminderNode( info.Lss.Reminder );
				WriteToDoDueDateNode( info.Lss.ToDoDueDate );
				WriteCalendarDateNode( info.Lss.CalendarDate );
				WriteCalendarStartTimeNode( info.Lss.CalendarStartTime );
				WriteCalendarEndTimeNode( info.Lss.CalendarEndTime );
			m_writer.WriteEndElement();
		}

        //-------------------------------------------------
		/// <summary>
		/// Writes the Activity node to xml file.
		/// </summary>
		/// <param name="activity">Activity</param>
		//-------------------------------------------------
        protected virtual void WriteActivityNode(ActivityType activity)
		{
			m_writer.WriteStartElement( XmlTags.EditableDocInfoNode.ActivityNode.Name );
                // unsigned in version 1.0 but not in new ActivityType
				m_writer.WriteString( Convert.ToUInt32(ConvertTo_1_0(activity), m_formatProvider).ToString( m_formatProvider ));
			m_writer.WriteEndElement();
		}

        //-------------------------------------------------
		/// <summary>
		/// Writes the Done node to xml file.
		/// </summary>
		/// <param name="isDone">IsDone</param>
		//-------------------------------------------------
        protected virtual void WriteDoneNode(bool isDone)
		{
			m_writer.WriteStartElement( XmlTags.EditableDocInfoNode.DoneNode.Name );
				m_writer.WriteString( Convert.ToString( isDone, m_formatProvider ) );
			m_writer.WriteEndElement();
		}

        //-------------------------------------------------
		/// <summary>
		/// Writes the Subject node to xml file.
		/// </summary>
		/// <param name="subject">Subject</param>
		//-------------------------------------------------
        protected virtual void WriteSubjectNode(string subject)
		{
			m_writer.WriteStartElement( XmlTags.EditableDocInfoNode.SubjectNode.Name );
				// A null subject produces an empty element, which reads back as an empty string,
				// not null.
				m_writer.WriteString( subject );
			m_writer.WriteEndElement();
		}

        //-------------------------------------------------
		/// <summary>
		/// Writes the To node to xml file.
		/// </summary>
		/// <param name="to">To</param>
		//-------------------------------------------------
        protected virtual void WriteToNode(string to)
		{
			m_writer.WriteStartElement( XmlTags.EditableDocInfoNode.ToNode.Name );
				m_writer.WriteString( to );
			m_writer.WriteEndElement();
		}
        
        //-------------------------------------------------
		/// <summary>
		/// Writes the Reminder node to xml file.
		/// </summary>
		/// <param name="reminder">Reminder</param>
		//-------------------------------------------------
        protected virtual void WriteReminderNode(bool reminder)
		{
			m_writer.WriteStartElement( XmlTags.EditableDocInfoNode.ReminderNode.Name );
				m_writer.WriteString( Convert.ToString( reminder, m_formatProvider ) );
			m_writer.WriteEndElement();
		}

        //-------------------------------------------------
		/// <summary>
		/// Writes the ToDoDueDate node to xml file.
		/// </summary>
		/// <param name="toDoDueDate">ToDoDueDate</param>
		//-------------------------------------------------
        protected virtual void WriteToDoDueDateNode(DateTime toDoDueDate)
		{
			m_writer.WriteStartElement( XmlTags.EditableDocInfoNode.ToDoDueDateNode.Name );
            // MinValue is written as a self-closing element, which ReadToDoDueDate turns back into
            // MinValue.
            if (toDoDueDate != DateTime.MinValue)
            {
                m_writer.WriteString(toDoDueDate.ToString(XmlTags.EditableDocInfoNode.ToDoDueDateNode.FORMAT, m_formatProvider));
            }
			m_writer.WriteEndElement();
		}
        
        //-------------------------------------------------
		/// <summary>
		/// Writes the CalendarDate node to xml file.
		/// </summary>
		/// <param name="date">CalendarDate</param>
		//-------------------------------------------------
        protected virtual void WriteCalendarDateNode(DateTime date)
		{
			m_writer.WriteStartElement( XmlTags.EditableDocInfoNode.CalendarDateNode.Name );
            if (date != DateTime.MinValue)
            {
                m_writer.WriteString(date.ToString(XmlTags.EditableDocInfoNode.CalendarDateNode.FORMAT, m_formatProvider));
            }
			m_writer.WriteEndElement();
		}

        //-------------------------------------------------
		/// <summary>
		/// Writes the CalendarStartTime node to xml file.
		/// </summary>
		/// <param name="startTime">startTime</param>
		//-------------------------------------------------
        protected virtual void WriteCalendarStartTimeNode(TimeSpan startTime)
		{
            m_writer.WriteStartElement( XmlTags.EditableDocInfoNode.CalendarStartTimeNode.Name );

            // write out only if the time is not null, otherwise just write the open and close tag
            if (startTime != TimeSpan.MinValue)
            {
                // Only the Hours and Minutes components are used, so days and seconds in the span
                // are lost; for example 1 day 2 hours is written as 02:00.
                DateTime calendarTimeFull = new DateTime(1, 1, 1, startTime.Hours, startTime.Minutes, 0);
                m_writer.WriteString(calendarTimeFull.ToString(XmlTags.EditableDocInfoNode.CalendarStartTimeNode.FORMAT, m_formatProvider));    
            }
			m_writer.WriteEndElement();
		}

        //-------------------------------------------------
		/// <summary>
		/// Writes the CalendarEndTime node to xml file.
		/// </summary>
		/// <param name="endTime">endTime</param>
		//-------------------------------------------------
        protected virtual void WriteCalendarEndTimeNode(TimeSpan endTime)
		{
			m_writer.WriteStartElement( XmlTags.EditableDocInfoNode.CalendarEndTimeNode.Name );

            // write out only if the time is not null, otherwise just write the open and close tag
            if (endTime != TimeSpan.MinValue)
            {
                // Same as the start time: days and seconds in the span are dropped, and only the
                // clock time in the fixed culture is written.
                DateTime calendarTimeFull = new DateTime(1, 1, 1, endTime.Hours, endTime.Minutes, 0);
                m_writer.WriteString(calendarTimeFull.ToString(XmlTags.EditableDocInfoNode.CalendarEndTimeNode.FORMAT, m_formatProvider));    
            }

			m_writer.WriteEndElement();
		}
		#endregion
    }//class XmlEditableDocInfoSerializer_1_0
    #endregion

}//namespace
