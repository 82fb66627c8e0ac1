/*
 * Notification callback delegate, and an observer that receives the same sender and arguments.
 */
namespace Calbelia.Notifications
{
	using System;

	public delegate void NotificationHandler(object sender, NotificationEventArgs args);

	public interface IObserver
	{
		void Update(object sender, NotificationEventArgs e);
	}
}
