/*
 * Keeps the leases of remote objects alive by giving each object one reference-counted sponsor,
 * stored in a static hashtable. AddRef creates and registers a sponsor on first use, or raises its
 * count on later calls. Release lowers the count and disposes the sponsor at zero,
 * Close(remoteObject) disposes it whatever the count, and Close() disposes every sponsor. The
 * table changes under SyncRoot, while Register and Dispose, which call the lease, run outside that
 * lock. Exceptions are logged rather than passed to callers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Net.Sockets;
using System.Security.Permissions;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using Calbelia.Diagnostics.Log;

namespace Calbelia.Runtime.Remoting {

	public sealed class ClientSponsor
	{
		[NonSerialized] private static Log Log = new Log();

		public static System.Diagnostics.TraceLevel TraceLevel {
			get {
				return Log.TraceLevel;
			}
			set {
				Log.TraceLevel = value;
			}
		}

		/// <summary>
		/// Hooks process exit and domain unload so that any sponsors still left are unregistered
		/// from their leases.
		/// </summary>
		static ClientSponsor()
		{
			AppDomain.CurrentDomain.ProcessExit += new EventHandler(OnDomainUnload);
			AppDomain.CurrentDomain.DomainUnload += new EventHandler(OnDomainUnload);
		}

		private static void OnDomainUnload(object sender, EventArgs args) {
			Close();
		}

		public ClientSponsor() {}

		/// <summary>
		/// The count starts at 1 because the AddRef call that creates a sponsor is its first
		/// reference.
		/// </summary>
		private class Sponsor: MarshalByRefObject, IDisposable, ISponsor
		{
			private ILease				m_lease;
			private int					m_refCount = 1;
			private IRemoteObject		m_remoteObject;
			private string				m_remoteObjectDescr;


			public Sponsor(ILease lease, IRemoteObject remoteObject)
			{
				m_lease				= lease;
				m_remoteObject		= remoteObject;
				m_remoteObjectDescr	= remoteObject.ToString();
			}

			public void Register()
			{
				Log.MethodEntryId(m_remoteObjectDescr);
				m_lease.Register(this);

				// For event senders, a handler is added under -1 on the sender's EventReceiver,
				// and that handler closes this object's sponsor.
				if (m_remoteObject is IEventSender) {
					EventReceiver receiver = EventReceiver.Get((IEventSender) m_remoteObject);
					receiver.AddEvent(-1, new EventHandler(OnSenderDisposed));
				}
			}

			~Sponsor()
			{
				Dispose(false);
			}

			public void Dispose() {
				Dispose(true);
				GC.SuppressFinalize(this);
			}

			/// <summary>
			/// Used by both Dispose() and the finalizer: it detaches the event handler, then
			/// unregisters from the lease.
			/// </summary>
			protected virtual void Dispose(bool disposing) {
				Log.MethodEntryId(m_remoteObjectDescr);
				EventReceiver.Close(this);
				Unregister();
				m_lease = null;
				Log.MethodExitId(m_remoteObjectDescr);
			}

			/// <summary>
			/// A null lifetime service gives the sponsor an unlimited lease, so it stays reachable
			/// for Renewal calls.
			/// </summary>
			public override object InitializeLifetimeService() {
				return null;
			}
				
			public TimeSpan Renewal(ILease lease) {
				if (Log.IsVerboseEnabled)
					Log.MethodEntryId(m_remoteObjectDescr);
				// Each renewal extends the lease by its initial time; with a five-minute initial
				// time, every renewal adds five minutes.
				return lease.InitialLeaseTime;
			}

			public int	 RefCount				{get {return m_refCount;}}
			public int AddRef()					{return ++m_refCount;}
			/// <summary>
			/// Returns true only when the count reaches zero: after two AddRef calls, the first
			/// Release gives 1 (false) and the second gives 0 (true).
			/// </summary>
			public bool Release()				{return --m_refCount == 0;}

			private void OnSenderDisposed(object sender, EventArgs args) {
				Log.MethodEntryId(m_remoteObjectDescr);
				try {
					Close((IRemoteObject) sender);
				}
				catch (InvalidCastException e) {
					Log.LogWarning(e);
				}
				Log.MethodExitId(m_remoteObjectDescr);
			}

			private void Unregister() {
				try {
					Log.MethodEntryId(m_remoteObjectDescr);
					m_lease.Unregister(this);
				}
				catch (SocketException e) {
					Log.Warning(e);
				}
				catch (Exception e) {
					Log.Error(e);
				}
				finally {
					Log.MethodExitId(m_remoteObjectDescr);
				}
			}
		}

		private static Hashtable m_sponsors = new Hashtable(new RemoteHashCodeProvider(), null);

		public static int AddRef(object remoteObject) {
			try {
				// A non-MarshalByRefObject fails this cast, which is logged, and AddRef then
				// returns 0; an object with no lease also returns 0.
				ILease lease = (ILease) ((MarshalByRefObject) remoteObject).GetLifetimeService();
				if (lease == null)
					return 0;
				if (Log.IsInfoEnabled)
					Log.MethodEntry(((IRemoteObject) remoteObject).ToString());
				Sponsor sponsor = null;
				lock (m_sponsors.SyncRoot) {
					sponsor = Get((IRemoteObject) remoteObject);
					if (sponsor != null) {
						// Get has already raised the count, so this is the new count; a third
						// AddRef returns 3.
						return sponsor.RefCount;
					}
					else {
						sponsor = Add((IRemoteObject) remoteObject, lease);
					}
				}
				// If Register fails, the entry is removed only if it still maps to this sponsor,
				// and then the exception is rethrown to be logged.
				try {
					sponsor.Register();
				}
				catch {
					lock (m_sponsors.SyncRoot) {
						if (m_sponsors[remoteObject] == sponsor)
							m_sponsors.Remove(remoteObject);
					}
					sponsor.Dispose();
					throw;
				}
				return 1;
			}
			catch (SocketException e) { 
				Log.Warning(e);
			}
			catch (Exception e) {
				Log.Error(e);
			}
			return 0;
		}

		public static void Release(IRemoteObject remoteObject) {
			try {
				Sponsor sponsor;
				bool	disposeSponsor;

				lock (m_sponsors.SyncRoot) {
					// An unknown object returns at once, but the finally block still logs the
					// exit.
					sponsor = (Sponsor) m_sponsors[remoteObject];
					if (sponsor == null)
						return;

					if (Log.IsInfoEnabled)
						Log.MethodEntry(remoteObject.ToString());
					disposeSponsor = sponsor.Release();
					if (disposeSponsor) {
						m_sponsors.Remove(remoteObject);
					}
				}
				if (disposeSponsor) {
					sponsor.Dispose();
				}
			}
			catch (SocketException e) { 
				Log.Warning(e);
			}
			catch (Exception e) { 
				Log.Error(e);
			}
			finally { 
				Log.MethodExit();
			}
		}

		/// <summary>
		/// Removes the sponsor whatever its count, as needed when its sender reports disposal.
		/// </summary>
		public static void Close(IRemoteObject remoteObject) {
			try {
				Sponsor sponsor;

				lock (m_sponsors.SyncRoot) {
					sponsor = (Sponsor) m_sponsors[remoteObject];
					if (sponsor == null)
						return;

					if (Log.IsInfoEnabled)
						Log.MethodEntry(remoteObject.ToString());
					m_sponsors.Remove(remoteObject);
				}
				sponsor.Dispose();
			}
			catch (Exception e) { 
				Log.Error(e);
			}
			finally { 
				Log.MethodExit();
			}
		}

		public static void Close() {
			try {
				Sponsor[] sponsorArray;

				lock (m_sponsors.SyncRoot) {
					if (m_sponsors.Count == 0)
						return;
					// The values are copied and cleared under the lock; a SocketException from one
					// sponsor stops disposal of the rest of the array.
					sponsorArray = new Sponsor[m_sponsors.Count];
					m_sponsors.Values.CopyTo(sponsorArray, 0);
					m_sponsors.Clear();
				}
				Log.MethodEntry();
				try {
					foreach (Sponsor sponsor in sponsorArray) {
						sponsor.Dispose();
					}
				}
				catch (SocketException e) { 
					Log.Warning(e);
				}
			}
			catch (Exception e) { 
				Log.Error(e);
			}
			finally { 
				Log.MethodExit();
			}
		}

		/// <summary>
		/// Call only while holding SyncRoot, because finding a sponsor also raises its count.
		/// </summary>
		private static Sponsor Get(IRemoteObject remoteObject) {
			try {
				if (m_sponsors.ContainsKey(remoteObject)) {
					Sponsor sponsor = (Sponsor) m_sponsors[remoteObject];
					sponsor.AddRef();
					return sponsor;
				}
			}
			catch (SocketException e) { 
				Log.Warning(e);
			}
			return null;
		}

		/// <summary>
		/// Overwrites any entry already present, so callers check with Get first under the same
		/// lock.
		/// </summary>
		private static Sponsor Add(IRemoteObject remoteObject, ILease lease) {
			Sponsor sponsor = new Sponsor(lease, remoteObject);
			m_sponsors[remoteObject] = sponsor;
			return sponsor;
		}
	}


}
