using Calbelia;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.Organizer
{
	/// <summary>
	/// Events will appear with their event handler in the command configuration file as shown below.  
	/// The command will execute on events that have an event handler.
	/// </summary>
	/// <code>
	///  &lt;Event name="DocumentSelected" handler="OnDocumentSelected"&gt;
	/// </code>
	/// <remarks>
	/// The only event handler convention is that the event handler below must have same method signature:
	/// void OnDocumentSelected(object sender, Calbelia.Notifications.NotificationEventArgs args);
	/// </remarks>
	public class FolderPaneEvents : UserControlEvents
	{
		/// <summary>
		/// These names must match the event names used in the command configuration file, since the
		/// properties below look events up by them.
		/// </summary>
		private static string DocumentContainerSelectedEvent = "DocumentContainerSelected";
		private static string DocumentContainerRenamedEvent = "DocumentContainerRenamed";

		/// <summary>
		/// Protected: callers obtain events through the static properties, not by constructing
		/// them.
		/// </summary>
		protected FolderPaneEvents ( string eventName ) : base(eventName)
		{
		}

		public static FolderPaneEvents DocumentContainerSelected
		{
			// Resolved by name through TypeSafeEnum on each access; the executor compares these
			// results with ==.
			get{ return (FolderPaneEvents)TypeSafeEnum.GetValue(DocumentContainerSelectedEvent, typeof ( FolderPaneEvents ) );}
		}

		public static FolderPaneEvents DocumentContainerRenamed
		{
			get{ return (FolderPaneEvents)TypeSafeEnum.GetValue(DocumentContainerRenamedEvent, typeof ( FolderPaneEvents ) );}
		}

	}
}
