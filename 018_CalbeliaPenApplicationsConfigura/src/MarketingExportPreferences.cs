namespace Calbelia.Pen.ApplicationsConfiguration.Export
{
    using Pen.Ink.HandwrittenData;

    /// <summary>
    /// Default export table: activities map to action names, and action names map to the
    /// applications preferred as their targets.
    /// </summary>
    public class MarketingExportPreferences
    {
        private PreferredActions m_actions;
        private PreferredApplications m_applications;

        public MarketingExportPreferences()
        {
            Initialize();
        }

        public PreferredActions Actions
        {
            get { return m_actions; }
        }

        public PreferredApplications Applications
        {
            get { return m_applications; }
        }

        private void Initialize()
        {
            InitializeActions();
            InitializePreferredApplications();
        }

        /// <summary>
        /// ActionDraw and ActionTranscribe are each added twice, so one activity can lead to more
        /// than one action name.
        /// </summary>
        private void InitializeActions()
        {
            m_actions = new PreferredActions();

            Actions.Add(ActivityType.ActionCalendar, "CreateCalendarEntry");
            Actions.Add(ActivityType.ActionConvertToText, "ConvertToText");
            Actions.Add(ActivityType.ActionDraw, "CreateImage");
            Actions.Add(ActivityType.ActionDraw, "SaveAsImage");
            Actions.Add(ActivityType.ActionMail, "CreateEmail");
            Actions.Add(ActivityType.ActionProcessForm, "ProcessForm");
            Actions.Add(ActivityType.ActionTranscribe, "CreateWordDocument");
            Actions.Add(ActivityType.ActionTranscribe, "SaveAsWordDocument");
            Actions.Add(ActivityType.ActionStickyNote, "CreatePostIt");
            Actions.Add(ActivityType.ActionToDo, "CreateToDoEntry");
        }

        /// <summary>
        /// Keys are action names, and the same strings appear in InitializeActions, so renaming one
        /// side means renaming the other.
        /// </summary>
        private void InitializePreferredApplications()
        {
            m_applications = new PreferredApplications();

            Applications.Add("ConvertToText", "MyScriptNotes");
            // Calendar, e-mail and to-do actions each list two mail programs, so one action can
            // have several candidate applications.
            Applications.Add("CreateCalendarEntry", "Lotus Notes");
            Applications.Add("CreateCalendarEntry", "Microsoft Outlook");
            Applications.Add("CreateEmail", "Lotus Notes");
            Applications.Add("CreateEmail", "Microsoft Outlook");
            Applications.Add("CreateJournalNote", "Journal");
            Applications.Add("CreateOneNoteDocument", "OneNote");
            Applications.Add("CreatePostIt", "PostItNotes");
            Applications.Add("CreateToDoEntry", "Lotus Notes");
            Applications.Add("CreateToDoEntry", "Microsoft Outlook");
            Applications.Add("CreateWordDocument", "Word");
            Applications.Add("ProcessForm", "Lfpa");
            Applications.Add("SaveAsWordDocument", "Word");
        }
    }
}
