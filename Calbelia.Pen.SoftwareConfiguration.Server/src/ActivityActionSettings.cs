/*
 * Holds one plug-in automation point per pen activity type and moves them between a rule list and
 * a property-editing surface. SetActionValues resets every slot to a no-action point and then
 * fills slots from the rules, turning each rule's action text into a point through
 * AutomationPointConverter. That conversion depends on the converter's static AutomationPoints
 * list having been assigned first. The eight properties expose the slots for editing through the
 * same converter, and GetAutomationPoint reads them back by activity. Until SetActionValues runs
 * or a setter is called, every slot is null, since the constructor assigns nothing.
 */
using System.ComponentModel;
using Calbelia.PlugIns.Core.Runtime;
using Calbelia.Pen.Ink.Download;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.SoftwareConfiguration
{
    /// <summary>
    /// ActivityActionSettings is used to store the association between WCA activities and
    /// PlugIn automation points (actions) to which they get translated.
    /// </summary>
    [DefaultProperty("ToDoEntry")]
    public class ActivityActionSettings : GlobalizedObject
    {
        /// <summary>
        /// One slot per activity type handled by SetActionValues; each starts null, and after
        /// SetActionValues it holds either a point looked up by description or a freshly built
        /// no-action point.
        /// </summary>
        private AutomationPoint m_emailActivity;
        private AutomationPoint m_noteActivity;
        private AutomationPoint m_toDoEntryActivity;
        private AutomationPoint m_calendarEntryActivity;
        private AutomationPoint m_postItNoteActivity;
        private AutomationPoint m_drawingActivity;
        private AutomationPoint m_noneActivity;
        private AutomationPoint m_customActivity;

        /// <summary>
        /// Leaves every slot null; SetActionValues or the property setters fill them.
        /// </summary>
        public ActivityActionSettings()
        {
        }

        #region Properties to edit activity actions
        /// <summary>
        /// The TypeConverter attribute lets editors show this value as its action text and offer
        /// the converter's standard values as choices; the same pattern repeats for each property
        /// below, and every setter stores whatever it is given, null included.
        /// </summary>
        [ GlobalizedPropertyAttribute( "ActivityEMail", Description = "EmailRulesDescription"), TypeConverter(typeof(AutomationPointConverter)), Category("Activity")]
        public AutomationPoint Email
        {
            get { return m_emailActivity; }
            set { m_emailActivity = value; }
        }
        [ GlobalizedPropertyAttribute( "ActivityNote", Description = "NoteRulesDescription"), TypeConverter(typeof(AutomationPointConverter)), Category("Activity")]
        public AutomationPoint Note
        {
            get { return m_noteActivity; }
            set { m_noteActivity = value; }
        }
        [ GlobalizedPropertyAttribute( "ActivityToDo", Description = "ToDoEntryRulesDescription"), TypeConverter(typeof(AutomationPointConverter)), Category("Activity")]
        public AutomationPoint ToDoEntry
        {
            get { return m_toDoEntryActivity; }
            set { m_toDoEntryActivity = value; }
        }
        [ GlobalizedPropertyAttribute( "ActivityCalend", Description = "CalendarEntryRulesDescription"), TypeConverter(typeof(AutomationPointConverter)), Category("Activity")]
        public AutomationPoint CalendarEntry
        {
            get { return m_calendarEntryActivity; }
            set { m_calendarEntryActivity = value; }
        }
        [ GlobalizedPropertyAttribute( "ActivityPostIt", Description = "PostItNoteRulesDescription"), TypeConverter(typeof(AutomationPointConverter)), Category("Activity")]
        public AutomationPoint PostItNote
        {
            get { return m_postItNoteActivity; }
            set { m_postItNoteActivity = value; }
        }
        [ GlobalizedPropertyAttribute( "ActivityDrawing", Description = "DrawingRulesDescription"), TypeConverter(typeof(AutomationPointConverter)), Category("Activity")]
        public AutomationPoint Drawing
        {
            get { return m_drawingActivity; }
            set { m_drawingActivity = value; }
        }
        [ GlobalizedPropertyAttribute( "ActivityNone", Description = "NoneRulesDescription"), TypeConverter(typeof(AutomationPointConverter)), Category("Activity")]
        public AutomationPoint None
        {
            get { return m_noneActivity; }
            set { m_noneActivity = value; }
        }
        [ GlobalizedPropertyAttribute( "ActivityCustom", Description = "CustomRulesDescription"), TypeConverter(typeof(AutomationPointConverter)), Category("Activity")]
        public AutomationPoint Custom
        {
            get { return m_customActivity; }
            set { m_customActivity = value; }
        }

        #endregion

        /// <summary>
        /// Given a WCA activity, gets the corresponding automation action.
        /// </summary>
        /// <param name="activity"> The activity for which the plugin automation
        /// point is wanted. </param>
        /// <returns> Reference to the corresponding automation point </returns>
        public AutomationPoint GetAutomationPoint( ActivityType activity )
        {
            // Maps each activity to the matching property, so a value stored through a property
            // setter is what comes back here.
            switch( activity )
            {
                case ActivityType.EMail:
                    return this.Email;

                case ActivityType.ToDo:
                    return this.ToDoEntry;

                case ActivityType.Calendar:
                    return this.CalendarEntry;

                case ActivityType.Note:
                    return this.Note;

                case ActivityType.PostIt:
                    return this.PostItNote;

                case ActivityType.Drawing:
                    return this.Drawing;

                case ActivityType.Custom:
                    return this.Custom;

                case ActivityType.None:
                    return this.None;

                // These two activities have no slot of their own; each call returns a new
                // no-action point, so callers comparing by reference will not get the same object
                // twice.
                case ActivityType.OpenPDF:
                case ActivityType.OpenWebPage:
                    return AutomationPointConverter.NoActionAutomationPoint;

                default:
                    // For an activity outside the cases above the contract check is failed; null
                    // is returned only if Require.Fail returns control.
                    Diagnostics.DesignByContract.Require.Fail(
                       string.Format( "Unknown activity: '{0}'", activity ) );
                    return null;
            }
        }

        /// <summary>
        /// Used to set the action values for the different activities.
        /// </summary>
        /// <param name="rules"> A collection of rules, each rule is a activity-action pair. </param>
        public void SetActionValues( RuleCollection rules )
        {
            // One converter instance serves every rule; its lookups go through the static
            // AutomationPoints list, which must be assigned before this call.
            AutomationPointConverter converter = new AutomationPointConverter();
            // Every slot is reset first so that an activity with no rule in the collection ends up
            // as no action rather than keeping an earlier value; each assignment builds a separate
            // no-action object.
            m_emailActivity    = AutomationPointConverter.NoActionAutomationPoint;
            m_noteActivity     = AutomationPointConverter.NoActionAutomationPoint;
            m_toDoEntryActivity    = AutomationPointConverter.NoActionAutomationPoint;
            m_calendarEntryActivity    = AutomationPointConverter.NoActionAutomationPoint;
            m_postItNoteActivity = AutomationPointConverter.NoActionAutomationPoint;
            m_drawingActivity = AutomationPointConverter.NoActionAutomationPoint;
            m_customActivity = AutomationPointConverter.NoActionAutomationPoint;
            m_noneActivity = AutomationPointConverter.NoActionAutomationPoint;
            // Rules are applied in order, so when two rules name the same activity the later one
            // wins: EMail with "A" followed by EMail with "B" leaves Email as the point whose
            // description is "B".
            foreach( Rule rule in rules.Rules )        // For each of the rules in the collection of rules
            {
                switch( rule.Activity )
                {
                    case ActivityType.EMail:
                        // ConvertFrom(object) reaches the overridden converter method; a
                        // description with no matching point, or a null one, yields a no-action
                        // point rather than an error.
                        m_emailActivity = (AutomationPoint) converter.ConvertFrom(rule.ActionDescription );
                        break;
                    case ActivityType.ToDo:
                        m_toDoEntryActivity = (AutomationPoint) converter.ConvertFrom( rule.ActionDescription );
                        break;
                    case ActivityType.Calendar:
                        m_calendarEntryActivity = ( AutomationPoint ) converter.ConvertFrom( rule.ActionDescription );
                        break;
                    case ActivityType.Note:
                        m_noteActivity = (AutomationPoint) converter.ConvertFrom( rule.ActionDescription );
                        break;
                    case ActivityType.PostIt:
                        m_postItNoteActivity = ( AutomationPoint ) converter.ConvertFrom( rule.ActionDescription );
                        break;
                    case ActivityType.Drawing:
                        m_drawingActivity = ( AutomationPoint ) converter.ConvertFrom( rule.ActionDescription );
                        break;
                    case ActivityType.Custom:
                        m_customActivity = ( AutomationPoint ) converter.ConvertFrom( rule.ActionDescription );
                        break;
                    case ActivityType.None:
                        m_noneActivity = ( AutomationPoint ) converter.ConvertFrom( rule.ActionDescription );
                        break;
                    // Unlike GetAutomationPoint, which answers these two activities with no
                    // action, a rule naming OpenWebPage or OpenPDF fails the contract check here
                    // and, if Require.Fail returns, changes no slot.
                    case ActivityType.OpenWebPage:
                    case ActivityType.OpenPDF:
                    default:
                        Diagnostics.DesignByContract.Require.Fail(
                           string.Format( "Unknown activity: '{0}'", rule.Activity ) );
                        break;
                }
            }
        }
    }
}
