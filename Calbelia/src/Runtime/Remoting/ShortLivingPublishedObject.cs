/*
 * A published object with a short lease. It disposes itself when RemoteObjectsTracker disconnects
 * everything. After disposal it ends the Windows Forms application, so the hosting process exits
 * along with the service.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Remoting.Lifetime;
using Calbelia.Diagnostics.Log;
using Calbelia.Diagnostics;
using Calbelia.Runtime.Remoting.Configuration;

namespace Calbelia.Runtime.Remoting
{
	[Serializable]
	public class ShortLivingPublishedObject : PublishedObject
	{
		protected ShortLivingPublishedObject(IServiceType serviceType)
			:
			base(serviceType)
		{
			RemoteObjectsTracker.Instance.AddDisconnectEvent(new Delegates.Void(Dispose));
		}
		protected override void PostDispose(bool disposing)
		{
			base.PostDispose(disposing);
			// Application.Exit runs only after base.PostDispose has disconnected this object from
			// LocalServer.
			Application.Exit();	
		}
		public override object InitializeLifetimeService()
		{
			ILease lease = (ILease)MarshalByRefObjectInitializeLifetimeService();
			// Lease times can only be set in the Initial state, so a lease in any other state is
			// returned untouched.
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
