/*
 * Raises Called on demand, with this object as sender and the caller's arguments; with no
 * subscribers Call returns at once.
 */
using Calbelia.Notifications;

namespace Calbelia.CommandManagement
{
	public class ProgrammaticControl
	{
        #region Get notified for a programmatic call

        public event NotificationHandler Called;
	
		public void Call(NotificationEventArgs args)
		{
			if ( Called == null )
			{
				return;
			}

			Called (this, args);
        }
        #endregion
	}
}
