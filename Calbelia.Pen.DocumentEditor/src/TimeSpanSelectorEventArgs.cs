/*
 * Wraps notification data that must be an int array with at least two elements. ValueC1 and
 * ValueC2 return elements 0 and 1 boxed as objects, and ToString appends both.
 */
using Calbelia.Notifications;

namespace Calbelia.Pen.DocumentEditor
{
	public class TimeSpanSelectorEventArgs : NotificationEventArgs
	{
		public TimeSpanSelectorEventArgs(object data) : base(data)
		{}
		
		public object ValueC1
		{
			get
			{
				return ((int[])Data)[0];
			}
		}

		public object ValueC2
		{
			get
			{
				return ((int[])Data)[1];
			}
		}

		public override string ToString()
		{
			return base.ToString() + ":" + ValueC1.ToString() + "," + ValueC2.ToString();
		}
	}
}
