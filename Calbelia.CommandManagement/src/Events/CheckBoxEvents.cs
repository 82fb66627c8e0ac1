namespace Calbelia.CommandManagement.Events
{
    /// <summary>
    /// Adds CheckedChanged; the other names are inherited ControlEvents values.
    /// </summary>
    public class CheckBoxEvents : ControlEvents
    {
        protected CheckBoxEvents (string eventName ) : 
            base (eventName)
        {
        }

        /// <summary>
        /// Indicates that the value of Checked property is changed.
        /// </summary>        
        public static CheckBoxEvents CheckedChanged { get { return GetValue (CHECKED_CHANGED, typeof(CheckBoxEvents)) as CheckBoxEvents; } }

        /// <summary>
        /// Looked up with typeof(CheckBoxEvents), not the RadioButtonEvents type that uses the same
        /// string.
        /// </summary>
        private static string CHECKED_CHANGED = "CheckedChanged";
    }
}
