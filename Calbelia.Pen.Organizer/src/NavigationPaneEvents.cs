using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.Organizer
{
	/// <summary>
	/// All the events that could be emitted by the Navigation Pane controls
	/// </summary>
	public class NavigationPaneEvents : UserControlEvents
	{
		#region Private variables
		/// <summary>
		/// Identifier of the DocumentSelected event
		/// </summary>
		private static string DOCUMENT_SELECTED = "DocumentSelected";
		/// <summary>
		/// Identifier of the DocumentSelectedForEdition event
		/// </summary>
		private static string DOCUMENT_SELECTED_FOR_EDITION = "DocumentSelectedForEdition";
		/// <summary>
		/// Identifier of the DocumentRenamed event
		/// </summary>
		private static string DOCUMENT_RENAMED = "DocumentRenamed";
		#endregion

		#region Constructors
		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="eventName">Name of the event</param>
		protected NavigationPaneEvents( string eventName) : base(eventName)
		{
		}
		#endregion

		#region Static event accessors
		/// <summary>
		/// Returns an instance of the DocumentSelected event
		/// </summary>
		static public  NavigationPaneEvents DocumentSelected
		{
			get
			{
				// The executor compares these values with ==, so each name must resolve to the
				// same registered instance on every call.
				return (NavigationPaneEvents)TypeSafeEnum.GetValue( NavigationPaneEvents.DOCUMENT_SELECTED, typeof(NavigationPaneEvents) );
			}
		}
		/// <summary>
		/// Returns an instance of the DocumentSelectedForEdition event
		/// </summary>
		static public  NavigationPaneEvents DocumentSelectedForEdition
		{
			get
			{
				// The name string is the lookup key; renaming the constant changes which event
				// value is returned.
				return (NavigationPaneEvents)TypeSafeEnum.GetValue( NavigationPaneEvents.DOCUMENT_SELECTED_FOR_EDITION, typeof(NavigationPaneEvents) );
			}
		}
		/// <summary>
		/// Returns an instance of the DocumentRenamed event
		/// </summary>
		static public  NavigationPaneEvents DocumentRenamed
		{
			get
			{
				// A name with no registered value gives whatever the lookup returns for an unknown
				// key, so the cast depends on that result.
				return (NavigationPaneEvents)TypeSafeEnum.GetValue( NavigationPaneEvents.DOCUMENT_RENAMED, typeof(NavigationPaneEvents) );
			}
		}
		#endregion
	}
}
