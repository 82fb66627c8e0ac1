/*
 * Holds process-wide remoting lease settings, all at 10 seconds by default, plus a fixed 60-second
 * sponsorship timeout. The short-living published objects and event senders copy these values into
 * their leases. Only the poll time is pushed straight into LifetimeServices.
 */
using System;
using System.Runtime.Remoting.Lifetime;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.Log;

namespace Calbelia.Runtime.Remoting
{
	public class ShortLifeTime
	{
		#region Constructor
		static ShortLifeTime()
		{
			// The static constructor runs on first use of the class. That is when the poll time
			// first reaches LifetimeServices.
			LeaseManagerPollTimeMs =10000;
			InitialLeaseTimeMs		=10000;
			RenewOnCallTimeMs      =10000;
			LifetimeServices.LeaseManagerPollTime = TimeSpan.FromMilliseconds(LeaseManagerPollTimeMs);
		}
		public ShortLifeTime()
		{}
		#endregion

		#region Properties
		public static TimeSpan LeaseManagerPollTime
		{
			get{return TimeSpan.FromMilliseconds(LeaseManagerPollTimeMs);}
			set
			{
				// The cast to int drops fractions. A value of 1.5 ms is stored as 1 ms, although
				// LifetimeServices still receives the exact value.
				LeaseManagerPollTimeMs = (int)value.TotalMilliseconds;
				LifetimeServices.LeaseManagerPollTime=value;
			}
		}
		public static TimeSpan InitialLeaseTime
		{
			get{return TimeSpan.FromMilliseconds(InitialLeaseTimeMs);}
			// New values affect only leases initialized after the change. Existing leases keep the
			// times they were given.
			set	{InitialLeaseTimeMs = (int)value.TotalMilliseconds;}
		}
		public static TimeSpan RenewOnCallTime
		{
			get{return TimeSpan.FromMilliseconds(RenewOnCallTimeMs);}
			set{RenewOnCallTimeMs = (int)value.TotalMilliseconds;}			
		}
		public static TimeSpan SponsorshipTimeout
		{
			get{return TimeSpan.FromMilliseconds(SponsorshipTimeoutMs);}
		}
		#endregion

		#region Fields
		private const int SponsorshipTimeoutMs = 60000;
		private static int LeaseManagerPollTimeMs;
		private static int InitialLeaseTimeMs;
		private static int RenewOnCallTimeMs;
		#endregion
	}
}
