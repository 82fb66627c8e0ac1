/*
 * Presents a document's descriptive information as properties for a Windows Forms property grid,
 * each labelled, described and grouped through localized attributes, with custom converters and
 * editors for keywords, dates, times, language, activity, reminder and lock state. Most accessors
 * read and write straight through the inherited m_docInfo object and its Lss part, so an edit in
 * the grid changes that object at once. Version and NumberOfPages only report inherited fields,
 * and LockedState lives in m_locked. Validate is driven by each property change in the grid and
 * may put an old date back, while ValidateOnSave runs every check at once; Save does nothing here.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.ComponentModel;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.DocumentProperties
{
	public class DocumentPropertyBag : PropertyBag, ICloneable
	{		
		public DocumentPropertyBag(IDocument doc, LockedStateType locked)
			: base(doc, locked)
		{
		}

		#region ICloneable Members

		/// <summary>
		/// Builds a new bag over the same document and the current lock state rather than copying
		/// fields, so everything else is whatever the base constructor sets up from the document
		/// again.
		/// </summary>
		object ICloneable.Clone()
		{
			return new DocumentPropertyBag(m_doc, m_locked);
		}

		/// <summary>
		/// Hides the base Clone with a typed version that goes through the explicit ICloneable
		/// implementation, so both paths build the same kind of object.
		/// </summary>
		public new DocumentPropertyBag Clone()
		{
			return (DocumentPropertyBag)((ICloneable)this).Clone();
		}

		#endregion
		
		#region Property Accessors

		[LocalizedDescriptionAttribute("AuthorDescription")]
		[LocalizedCategory("IdentificationCategory")]
		[LocalizedProperty("Author")]
        [Localizable(true)]
        public string Author
		{
			get { return m_docInfo.Author; }
            set { m_docInfo.Author = value; }
		}

		[LocalizedDescriptionAttribute("CompanyDescription")]
		[LocalizedCategory("IdentificationCategory")]
		[LocalizedProperty("Company")]
        [Localizable(true)]
        public string Company
		{
			get { return m_docInfo.Company; }
			set { m_docInfo.Company = value; }
		}
		
		[LocalizedDescriptionAttribute("SubjectDescription")]
		[LocalizedCategory("SubjectAndEmailCategory")]
		[LocalizedProperty("Subject")]
        [Localizable(true)]
        public string Subject
		{
			get { return m_docInfo.Lss.Subject; }
			set { m_docInfo.Lss.Subject = value; }
		}

		[LocalizedDescriptionAttribute("ToDescription")]
		[LocalizedCategory("SubjectAndEmailCategory")]
		[LocalizedProperty("To")]
        [Localizable(true)]
        public string To
		{
			get { return m_docInfo.Lss.To; }
			set { m_docInfo.Lss.To = value; }
		}

		[LocalizedDescriptionAttribute("CcDescription")]
		[LocalizedCategory("SubjectAndEmailCategory")]
		[LocalizedProperty("Cc")]
        [Localizable(true)]
        public string Cc
		{
			get { return m_docInfo.Lss.Cc; }
			set { m_docInfo.Lss.Cc = value; }
		}

		[LocalizedDescriptionAttribute("BccDescription")]
		[LocalizedCategory("SubjectAndEmailCategory")]
		[LocalizedProperty("Bcc")]
        [Localizable(true)]
        public string Bcc
		{
			get { return m_docInfo.Lss.Bcc; }
			set { m_docInfo.Lss.Bcc = value; }
		}

		[LocalizedDescriptionAttribute("KeywordsDescription")]
		[LocalizedCategory("CommentAndKeywordsCategory")]
		[LocalizedProperty("Keywords")]
		[TypeConverter(typeof(KeywordListTypeConverter))]
		[Editor(typeof(KeywordListEditor), typeof(UITypeEditor))]
        [Localizable(true)]
        public Calbelia.Collections.StringSet Keywords
		{
			get { return m_docInfo.Keywords; }
            // Passes the new value to Set on the collection already held by m_docInfo instead of
            // assigning a new reference, so the same StringSet instance stays in place.
            set { m_docInfo.Keywords.Set(value); }
		}

		[LocalizedDescriptionAttribute("CommentDescription")]
		[LocalizedCategory("CommentAndKeywordsCategory")]
		[LocalizedProperty("Comment")]
        [Localizable(true)]
        public string Comment
		{
			get { return m_docInfo.Comment; }
			set { m_docInfo.Comment = value; }
		}

		[LocalizedDescriptionAttribute("ToDoEntryDueDateDescription")]
		[LocalizedCategory("ToDoEntryCategory")]
		[LocalizedProperty("ToDoEntryDueDate")]
		[TypeConverter(typeof(DateTypeConverter))]
		[Editor(typeof(DateEditor), typeof(UITypeEditor))]
        [Localizable(true)]
        public DateTime ToDoEntryDueDate
		{
			get { return m_docInfo.Lss.ToDoDueDate; }
			set { m_docInfo.Lss.ToDoDueDate = value; }
		}

		[LocalizedDescriptionAttribute("CalendarEntryDateDescription")]
		[LocalizedCategory("CalendarEntryCategory")]
		[LocalizedProperty("CalendarEntryDate")]
		[TypeConverter(typeof(DateTypeConverter))]
		[Editor(typeof(DateEditor), typeof(UITypeEditor))]
        [Localizable(true)]
        public DateTime CalendarEntryDate
		{
			get { return m_docInfo.Lss.CalendarDate; }
			set { m_docInfo.Lss.CalendarDate = value; }
		}
				
		[LocalizedDescriptionAttribute("CalendarEntryStartTimeDescription")]
		[LocalizedCategory("CalendarEntryCategory")]
		[LocalizedProperty("CalendarEntryStartTime")]
		[TypeConverter(typeof(TimeSpanTypeConverter))]
		[Editor(typeof(TimeEditor), typeof(UITypeEditor))]
        [Localizable(true)]
        public TimeSpan CalendarEntryStartTime
		{
			// TimeSpan.MinValue marks an unset start time and is shown as zero; the setter stores
			// whatever it gets, so writing zero replaces that marker.
			get 
            {
                if (m_docInfo.Lss.CalendarStartTime == TimeSpan.MinValue)
                    return new TimeSpan(0);
                
                return m_docInfo.Lss.CalendarStartTime; 
            }
			set { m_docInfo.Lss.CalendarStartTime = value; }
		}

		[LocalizedDescriptionAttribute("CalendarEntryEndTimeDescription")]
		[LocalizedCategory("CalendarEntryCategory")]
		[LocalizedProperty("CalendarEntryEndTime")]
		[TypeConverter(typeof(TimeSpanTypeConverter))]
		[Editor(typeof(TimeEditor), typeof(UITypeEditor))]
        [Localizable(true)]
        public TimeSpan CalendarEntryEndTime
		{
            // Same unset rule as the start time: if both are unset, both read as 00:00 and the
            // end-before-start check passes.
            get
            {
                if (m_docInfo.Lss.CalendarEndTime == TimeSpan.MinValue)
                    return new TimeSpan(0);

                return m_docInfo.Lss.CalendarEndTime;
            }
            set { m_docInfo.Lss.CalendarEndTime = value; }
		}

		[LocalizedDescriptionAttribute("VersionDescription")]
		[LocalizedCategory("MiscCategory")]
		[LocalizedProperty("Version")]
		[ReadOnly(true)]
        [Localizable(true)]
        public string Version
		{
			get { return m_version; }
		}

		[LocalizedDescriptionAttribute("NumberOfPagesDescription")]
		[LocalizedCategory("MiscCategory")]
		[LocalizedProperty("NumberOfPages")]
		[ReadOnly(true)]
        [Localizable(true)]
        public int NumberOfPages
		{
			get { return m_numberOfPages; }
		}

        [LocalizedDescriptionAttribute("LockedStateDescription")]
		[LocalizedCategory("MiscCategory")]
		[LocalizedProperty("LockedState")]
		[Localizable(true)]
		[TypeConverter(typeof(LockedStateTypeConverter))]
        public LockedStateType LockedState
		{
            get { return m_locked; }
            set { m_locked = value; } 
		}
        
        [LocalizedDescriptionAttribute("LanguageDescription")]
        [LocalizedCategory("MiscCategory")]
        [LocalizedProperty("Language")]
        [Localizable(true)]
        [TypeConverter(typeof(LanguageTypeConverter))]
        public LanguageType Language
        {
            // The document keeps the language as an ISO code, and the grid works with the
            // LanguageType enum, so both directions go through LanguageConvert.
            get { return LanguageConvert.FromIsoToLanguageType(m_docInfo.IsoLanguage); }
            set
            {
                // Values that the LanguageType converter rejects are dropped without notice,
                // leaving the stored ISO code unchanged.
                if (TypeDescriptor.GetConverter(typeof(LanguageType)).IsValid(value))
                {
                    m_docInfo.IsoLanguage = LanguageConvert.FromLanguageTypeToIso(value);
                }
            }
        }

		[LocalizedDescriptionAttribute("ActivityDescription")]
		[LocalizedCategory("MiscCategory")]
		[LocalizedProperty("Activity")]
        [Localizable(true)]
        [TypeConverter(typeof(ActivityTypeConverter))]
        public virtual ActivityType Activity
        {
            get { return m_docInfo.Activity; }
            set { m_docInfo.Activity = value; }
        }
        
		[LocalizedDescriptionAttribute("ReminderDescription")]
		[LocalizedCategory("MiscCategory")]
		[LocalizedProperty("Reminder")]
		[Localizable(true)]
		[TypeConverter(typeof(BooleanTypeConverter))]
        public virtual BooleanType Reminder
		{
            // Maps the stored bool to the two-valued BooleanType; on write, any value other than
            // True stores false.
            get { return m_docInfo.Lss.Reminder ? BooleanType.True : BooleanType.False; }
			set { m_docInfo.Lss.Reminder = value == BooleanType.True; } 
		}

        public override void Save()
        {
        }

        /// <summary>
        /// The &amp;&amp; chain stops at the first failure, so at most one message box appears:
        /// with start 10:00 and end 09:30, only the time error shows and the date checks do not
        /// run.
        /// </summary>
        public override bool ValidateOnSave()
        {
            if (ValidateCalendarEntryStartAndEndTimes() && ValidateCalendarEntryDate() && ValidateToDoEntryDate())
                return true;

            return false;
        }

        /// <summary>
        /// Called after the grid has already applied a change; the branch is picked by the runtime
        /// type of the new value.
        /// </summary>
        public override bool Validate(System.Windows.Forms.PropertyValueChangedEventArgs e)
        {
            // For times, the result of the ordering check is returned and nothing is reverted
            // here.
            if (e.ChangedItem.Value.GetType() == typeof(TimeSpan))
                return ValidateCalendarEntryStartAndEndTimes();
            else if (e.ChangedItem.Value.GetType() == typeof(DateTime))
            {
                // The two date properties share a type, so the grid label is compared with the
                // localized display names to tell which one changed.
                if (e.ChangedItem.Label == Resources.Manager.GetString("CalendarEntryDate"))
                {
                    // On a past date, the old value is written back through the setter, and true
                    // is still returned because the property is already restored.
                    if (ValidateCalendarEntryDate() == false)
                        CalendarEntryDate = (DateTime)e.OldValue;
                }
                else if (e.ChangedItem.Label == Resources.Manager.GetString("ToDoEntryDueDate"))
                {
                    if (ValidateToDoEntryDate() == false)
                        ToDoEntryDueDate = (DateTime)e.OldValue;
                }
            }

            // Changes of any other type, and dates with other labels, are accepted without checks.
            return true;
        }

        private bool ValidateCalendarEntryStartAndEndTimes()
        {
            bool valid = true;

            // Reads through the getters, so an unset MinValue time counts as zero before
            // comparing.
            if (this.CalendarEntryEndTime < this.CalendarEntryStartTime)
            {
                MessageBox.Show(Resources.Manager.GetString("StartTimeAfterEndTimeErrorMessage"), Resources.Manager.GetString("InvalidProperty"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                valid = false;
            }

            return valid;
        }

        private bool ValidateCalendarEntryDate()
        {
            // DateTime.Now is local time, so today is judged by the machine's clock and time zone.
            DateTime now = DateTime.Now;
            
            // if no date is specified or calendar date is after today's dawn
            if (this.CalendarEntryDate != DateTime.MinValue && 
                this.CalendarEntryDate < new DateTime(now.Year, now.Month, now.Day, 0, 0, 0))
            {
                // Example: at 14:00, a date from 08:00 earlier the same day passes, because the
                // limit is today's midnight rather than the current time; any earlier day fails.
                MessageBox.Show(Resources.Manager.GetString("CalendarEntryDateInThePastErrorMessage"), Resources.Manager.GetString("InvalidProperty"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        private bool ValidateToDoEntryDate()
        {
            // Same rule as the calendar date: DateTime.MinValue means no date and is always
            // accepted.
            DateTime now = DateTime.Now;

            // if no date is specified or todoEntry date is after today's dawn
            if (this.ToDoEntryDueDate != DateTime.MinValue && 
                this.ToDoEntryDueDate < new DateTime(now.Year, now.Month, now.Day, 0, 0, 0))
            {
                MessageBox.Show(Resources.Manager.GetString("ToDoDueDateInThePastErrorMessage"), Resources.Manager.GetString("InvalidProperty"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }
		#endregion
	}
}
