using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.DocumentEditor
{
	/// <summary>
	/// Type-safe enum which defines registered events to be used in the TimeSpanSelector.
	/// </summary>
	public class TimeSpanSelectorEvents : UserControlEvents
	{
		#region Private members

		/// <summary>
		/// Event name "Scroll".
		/// </summary>
		private static string SCROLL = "Scroll";

		#endregion Private members


		#region Constructors

		/// <summary>
		/// Protected constructor for Type-Safe enumeration.
		/// </summary>
		/// <param name="eventName"></param>
		protected TimeSpanSelectorEvents(string eventName): base(eventName){}
		#endregion Constructors


		#region Public properties

		/// <summary>
		/// Gets the Scroll event.
		/// </summary>
		public static TimeSpanSelectorEvents Scroll { get { return (TimeSpanSelectorEvents)GetValue(SCROLL, typeof(TimeSpanSelectorEvents)); } }

		#endregion Public properties
	}
}
