/*
 * Forwards service notifications to whatever synchronization the engine's synchronizer currently
 * holds, rather than looking one up by pen id.
 */
using System;
using NotificationHandlerLib;
using Calbelia.Pen.Device.Server;

using Calbelia.Log;
using Calbelia.Exception;

namespace Calbelia.Pen.Lpls2
{
	/// <summary>LPenLS Director interface for NthPlugin (i.e. Email Plugin)</summary>
	public class ServiceApplication : IServiceApplication
	{
		private Synchronization CurrentSynchro
		{
			get
			{
				var synchronizer = (Synchronizer)Engine.Instance.Synchronizer;
				var synchronization = (Synchronization)synchronizer.Current;
				return synchronization;
			}
		}

		public Object Notify( string svc, Object inData )
		{
			// The sync id is fixed at zero, and the service name takes the category's place.
			CurrentSynchro.LplsOnNotify(svc, inData, 0);
			return null;
		}

		public String Service
		{
			get
			{
				return "evmetix::e-mail";
			}
		}
	}
}
