/*
 * An event sender that gives itself up when RemoteObjectsTracker disconnects everything, because
 * the constructor registers Dispose for that event. Its lease takes its initial and renewal times
 * from ShortLifeTime.
 */
using System;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.Log;
using System.Runtime.Remoting.Lifetime;

namespace Calbelia.Runtime.Remoting
{	
	[Serializable]
	public class ShortLivingEventSender : EventSender
	{
		public ShortLivingEventSender()
		{
			RemoteObjectsTracker.Instance.AddDisconnectEvent(new Delegates.Void(Dispose));
		}

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

		// Lifetime properties
		
		public override object InitializeLifetimeService()
		{
			ILease lease = (ILease)MarshalByRefObjectInitializeLifetimeService();
			// Lease properties can only be set while the lease is in the Initial state, so a lease
			// past that state is returned unchanged.
			if(lease.CurrentState == LeaseState.Initial)
			{
				lease.InitialLeaseTime    = Remoting.ShortLifeTime.InitialLeaseTime;
				lease.RenewOnCallTime     = Remoting.ShortLifeTime.RenewOnCallTime;
				lease.SponsorshipTimeout  = Remoting.ShortLifeTime.SponsorshipTimeout;
			}
			return lease;
		}
    }
}
