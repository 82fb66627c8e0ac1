/*
 * Drag and drop event values, derived straight from AbstractEvents rather than ControlEvents, so
 * no control events are reachable through this type.
 */
namespace Calbelia.CommandManagement.Events
{
    public class DragDropEvents : AbstractEvents
    {
        protected DragDropEvents (string eventName ) : 
            base (eventName)
        {
        }

        /// <summary>
        /// Each getter passes its name with typeof(DragDropEvents) and casts the result with as.
        /// </summary>
        public static DragDropEvents Drag { get { return GetValue (DRAG, typeof(DragDropEvents)) as DragDropEvents; } }

        public static DragDropEvents Drop { get { return GetValue (DROP, typeof(DragDropEvents)) as DragDropEvents; } }

        private static string DROP = "Drop";
        private static string DRAG = "Drag";
    }
}
