/*
 * Base class that lets subclasses raise a Changed event and lets callers count or list the
 * subscribed handlers.
 */
namespace Calbelia.Notifications
{
	public abstract class Observable
	{
		#region Events
		public event NotificationHandler Changed;
		#endregion Events

		#region Operations
		protected void Notify(NotificationEventArgs args) 
		{
			// Copying the delegate first means that a handler unsubscribing on another thread
			// between the null test and the call cannot cause a call through null.
			NotificationHandler handler = Changed;
			if(handler == null) return;
			handler(this, args);
		}
		#endregion Operations

		#region Accessors : get/set
		/// <returns> number of observers </returns>
		public int ObserversCount
		{
			get 
			{
				return Changed != null ? Changed.GetInvocationList().Length : 0;
			}
		}
		/// <returns> a vector of observers </returns>
		public object[] Observers
		{
			get 
			{
				return Changed != null ? Changed.GetInvocationList() : new object [] {};
			}
		}
		#endregion Accessors get/set
	}
}
