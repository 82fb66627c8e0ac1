/*
 * Builds a fixed marketing export table when constructed, in two steps: a map from each
 * ActivityType to action names, then a map from those action names to application names. Following
 * both maps, an activity leads to its actions and each action to its candidate applications. Both
 * collections are filled once and exposed only through getter-only properties.
 */
namespace Calbelia.Pen.ApplicationsConfiguration.Export
{
    using Pen.Ink.HandwrittenData;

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
        /// Drawing and Note are each added more than once, so one activity can lead to more than
        /// one action name; Note serves both conversion to text and transcription.
        /// </summary>
        private void InitializeActions()
        {
            // The field must be assigned before the Add calls below, because they reach the
            // collection through the Actions getter, which returns this field.
            m_actions = new PreferredActions();

            Actions.Add(ActivityType.Calendar, "CreateCalendarEntry");
            Actions.Add(ActivityType.Note, "ConvertToText");
            Actions.Add(ActivityType.Drawing, "CreateImage");
            Actions.Add(ActivityType.Drawing, "SaveAsImage");
            Actions.Add(ActivityType.EMail, "CreateEmail");
            Actions.Add(ActivityType.Form, "ProcessForm");
            Actions.Add(ActivityType.Note, "CreateWordDocument");
            Actions.Add(ActivityType.Note, "SaveAsWordDocument");
            Actions.Add(ActivityType.PostIt, "CreatePostIt");
            Actions.Add(ActivityType.ToDo, "CreateToDoEntry");
        }

        private void InitializePreferredApplications()
        {
            // Assigned first for the same reason as in InitializeActions, because the Add calls go
            // through the Applications getter.
            m_applications = new PreferredApplications();

            Applications.Add("ConvertToText", "MyScriptNotes");
            // CreateCalendarEntry, CreateEmail and CreateToDoEntry are each added with two
            // applications, so one action can offer a choice of application.
            Applications.Add("CreateCalendarEntry", "Lotus Notes");
            Applications.Add("CreateCalendarEntry", "Microsoft Outlook");
            Applications.Add("CreateEmail", "Lotus Notes");
            Applications.Add("CreateEmail", "Microsoft Outlook");
            // InitializeActions adds neither CreateJournalNote nor CreateOneNoteDocument, and
            // CreateImage and SaveAsImage get no application in this list.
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
