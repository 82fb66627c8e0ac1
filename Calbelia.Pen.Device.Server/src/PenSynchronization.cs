/*
 * Links a pen's remote events to one synchronization. The constructor subscribes
 * OnPenSubscribeIdle, which in turn listens for Undocked. DoRun picks which DataReady handler to
 * attach from its download flag. Both handlers re-raise the pen's DataReady as the
 * synchronization's own event, built from the pen's current data. The download variant then calls
 * BeginSynchronize when the pen has recent data. On Undocked, the handler closes this object's
 * receiver subscriptions and passes the pen on to the base OnPenUndocked.
 */
using System;
using EventArgs = System.EventArgs;

namespace Calbelia.Pen.Device.Server
{
	/// <summary>
	/// Manages pen synchronization
	/// </summary>
	internal class PenSynchronization: Synchronization
	{
		#region INTERNAL METHODS
		internal PenSynchronization(Pen pen): base(pen)
		{
			Runtime.Remoting.EventReceiver.Get(pen).Subscribe(new EventHandler(OnPenSubscribeIdle));
		}

		#endregion
		#region EVENT HANDLING

		protected override void DoRun(bool download)
		{
			// With download set, DataReady will also start the transfer. Without it, DataReady is
			// only forwarded to listeners.
			if (download)
				Runtime.Remoting.EventReceiver.Get(Synchronizee).Subscribe(new EventHandler(OnPenSubscribeDataReadyRun));
			else
				Runtime.Remoting.EventReceiver.Get(Synchronizee).Subscribe(new EventHandler(OnPenSubscribeDataReady));
		}
		
		private void OnPenSubscribeIdle(object sender, EventArgs args)
		{
			IPen			pen				= (IPen)sender;
			Runtime.Remoting.EventReceiver		receiver		= Runtime.Remoting.EventReceiver.Get(pen);

			// Listen for the end of the synchronization, always first
			//
			receiver.SubscribeEvent((int)PenEvent.Undocked, new EventHandler(OnPenUndocked),	true);
		}

		private void OnPenSubscribeDataReady(object sender, EventArgs args)
		{
			IPen			pen				= (IPen)sender;
			Runtime.Remoting.EventReceiver		receiver		= Runtime.Remoting.EventReceiver.Get(pen);

			receiver.SubscribeEvent((int)PenEvent.DataReady, new EventHandler(OnPenDataReady));
		}

		private void OnPenSubscribeDataReadyRun(object sender, EventArgs args)
		{
			IPen			pen				= (IPen)sender;
			Runtime.Remoting.EventReceiver		receiver		= Runtime.Remoting.EventReceiver.Get(pen);

			receiver.SubscribeEvent((int)PenEvent.DataReady, new EventHandler(OnPenDataReadyRun));
		}

		private void OnPenUndocked(object sender, EventArgs args)
		{
			// Unsubscribe, so we are not responsible for locking the Document
			// anymore
			//
			Runtime.Remoting.EventReceiver.Close(this);
			
			// Closing the receiver first means no further pen events reach this object while the
			// undock is handled.
			IPen pen = (IPen)sender;
			Log.MethodEntryId(pen.Id);
			OnPenUndocked(pen);
		}

		private void OnPenDataReady(object sender, EventArgs args)
		{
			IPen pen = (IPen)sender;
			// The incoming args are cast to DataReadyArgs only for logging.
			Log.MethodEntryId(pen.Id, string.Format("recentData:{0}", ((DataReadyArgs)args).RecentData));

			// The raised args are rebuilt from the pen's own HasRecentData and Transactions, not
			// copied from the incoming args.
			BeginRaiseEvent((int)SynchronizationEvent.DataReady, this, new DataReadyArgs(pen.HasRecentData, pen.Transactions));
		}

		private void OnPenDataReadyRun(object sender, EventArgs args)
		{
			// Listeners get DataReady first, and only then can the download begin.
			OnPenDataReady(sender, args);
			
			IPen pen = (IPen)sender;
			if (pen.HasRecentData)
				BeginSynchronize();
		}

		#endregion
	}
}
