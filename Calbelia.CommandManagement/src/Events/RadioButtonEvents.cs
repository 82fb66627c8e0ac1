namespace Calbelia.CommandManagement.Events
{
    /// <summary>
    /// Adds CheckedChanged; the other names are inherited ControlEvents values.
    /// </summary>
    public class RadioButtonEvents : ControlEvents
    {
        protected RadioButtonEvents (string eventName ) : 
            base (eventName)
        {
        }

        /// <summary>
        /// Indicates that the value of Checked property is changed.
        /// </summary>        
        public static RadioButtonEvents CheckedChanged { get { return GetValue (CHECKED_CHANGED, typeof(RadioButtonEvents)) as RadioButtonEvents; } }

        private static string CHECKED_CHANGED = "CheckedChanged";
    }
}
