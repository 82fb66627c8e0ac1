namespace Calbelia.CommandManagement.Events
{
    /// <summary>
    /// Names shared by all control kinds. Subclasses inherit these properties.
    /// </summary>
    public class ControlEvents : AbstractEvents
    {
        protected ControlEvents (string eventName ) : base (eventName)
        {
        }

        /// <summary>
        /// Indicates that the control was clicked.
        /// </summary>        
        public static ControlEvents Click { get { return GetValue (CLICK, typeof(ControlEvents)) as ControlEvents; } }

        /// <summary>
        /// Indicates that the control was double-clicked.
        /// </summary>        
        public static ControlEvents DoubleClick { get { return GetValue (DOUBLE_CLICK, typeof(ControlEvents)) as ControlEvents; } }

        /// <summary>
        /// Indicates that the control was entered.
        /// </summary>        
        public static ControlEvents Enter { get { return GetValue (ENTER, typeof(ControlEvents)) as ControlEvents; } }

        /// <summary>
        /// Indicates that a key was pressed while the control had focus.
        /// </summary>        
        public static ControlEvents KeyDown { get { return GetValue (KEY_DOWN, typeof(ControlEvents)) as ControlEvents; } }

        /// <summary>
        /// Indicates that a key was pressed while the control had focus.
        /// </summary>        
        public static ControlEvents KeyPress { get { return GetValue (KEY_PRESS, typeof(ControlEvents)) as ControlEvents; } }

        /// <summary>
        /// Indicates that a key was released while the control had focus.
        /// </summary>        
        public static ControlEvents KeyUp { get { return GetValue (KEY_UP, typeof(ControlEvents)) as ControlEvents; } }

        /// <summary>
        /// Layout event of the control.
        /// </summary>
        public static ControlEvents Layout { get { return GetValue (LAYOUT, typeof(ControlEvents)) as ControlEvents; } }

        /// <summary>
        /// Indicates that the control was left.
        /// </summary>        
        public static ControlEvents Leave { get { return GetValue (LEAVE, typeof(ControlEvents)) as ControlEvents; } }

        /// <summary>
        /// Indicates that the mouse was down while the control had focus.
        /// </summary>        
        public static ControlEvents MouseDown { get { return GetValue (MOUSE_DOWN, typeof(ControlEvents)) as ControlEvents; } }

        /// <summary>
        /// Indicates that the mouse was moved while the control had focus.
        /// </summary>        
        public static ControlEvents MouseMove { get { return GetValue (MOUSE_MOVE, typeof(ControlEvents)) as ControlEvents; } }

        /// <summary>
        /// Indicates that the mouse was up while the control had focus.
        /// </summary>        
        public static ControlEvents MouseUp { get { return GetValue (MOUSE_UP, typeof(ControlEvents)) as ControlEvents; } }

        /// <summary>
        /// Indicates that the mouse wheel was updated while the control had focus.
        /// </summary>        
        public static ControlEvents MouseWheel { get { return GetValue (MOUSE_WHEEL, typeof(ControlEvents)) as ControlEvents; } }

        /// <summary>
        /// Paint event of the control.
        /// </summary>
        public static ControlEvents Paint { get { return GetValue (PAINT, typeof(ControlEvents)) as ControlEvents; } }

        /// <summary>
        /// Resize event of the control.
        /// </summary>
        public static ControlEvents Resize { get { return GetValue (RESIZE, typeof(ControlEvents)) as ControlEvents; } }

        /// <summary>
        /// SizeChanged event of the control.
        /// </summary>
        public static ControlEvents SizeChanged { get { return GetValue (SIZE_CHANGED, typeof(ControlEvents)) as ControlEvents; } }

        /// <summary>
        /// TextChanged event of the control.
        /// </summary>
        public static ControlEvents TextChanged { get { return GetValue (TEXT_CHANGED, typeof(ControlEvents)) as ControlEvents; } }

        /// <summary>
        /// VisibleChanged event of the control.
        /// </summary>
        public static ControlEvents VisibleChanged { get { return GetValue (VISIBLE_CHANGED, typeof(ControlEvents)) as ControlEvents; } }

        /// <summary>
        /// Validated event of the control.
        /// </summary>
        public static ControlEvents Validated { get { return GetValue (VALIDATED, typeof(ControlEvents)) as ControlEvents; } }

        /// <summary>
        /// LocationChanged event of the control.
        /// </summary>
        public static ControlEvents LocationChanged { get { return GetValue (LOCATION_CHANGED, typeof(ControlEvents)) as ControlEvents; } }

        /// <summary>
        /// Each string is the name passed to GetValue. Read through a subclass such as
        /// ButtonEvents.Click, a property still returns the ControlEvents value, because the lookup
        /// type is fixed here.
        /// </summary>
        private static string CLICK = "Click";
        private static string DOUBLE_CLICK = "DoubleClick";
        private static string ENTER = "Enter";
        private static string KEY_DOWN = "KeyDown";
        private static string KEY_PRESS = "KeyPress";
        private static string KEY_UP = "KeyUp";
        private static string LAYOUT = "Layout";
        private static string LEAVE = "Leave";
        private static string MOUSE_DOWN = "MouseDown";
        private static string MOUSE_MOVE = "MouseMove";
        private static string MOUSE_UP = "MouseUp";
        private static string MOUSE_WHEEL = "MouseWheel";
        private static string PAINT = "Paint";
        private static string RESIZE = "Resize";
        private static string SIZE_CHANGED = "SizeChanged";
        private static string TEXT_CHANGED = "TextChanged";
        private static string VISIBLE_CHANGED = "VisibleChanged";
        private static string VALIDATED = "Validated";
        private static string LOCATION_CHANGED = "LocationChanged";
    }
}
