/*
 * Keeps a multicast list of remote event handlers and calls each one separately, so a single
 * failing client does not stop delivery to the rest. The handler field changes only under
 * SyncRoot. Invoke copies the invocation list under that lock and calls the handlers outside it. A
 * handler whose call fails with a SocketException is removed. The context overloads lock the
 * context's SyncRoot, set Targets, let PreInvoke veto the dispatch, and call PostInvoke whether or
 * not anything ran.
 */
using System;
using System.Threading;
using System.Net.Sockets;
using System.Runtime.Remoting;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.Log;

namespace Calbelia.Runtime.Remoting
{	
	public class RemoteDelegate
	{
		public RemoteDelegate()
		{
			m_handler = null;
		}
		public RemoteDelegate(Delegates.RemoteEvent handler)
		{
			m_handler = handler;
		}

		/// <summary>
		/// SyncRoot is virtual so a subclass can share its lock. By default the object locks on
		/// itself.
		/// </summary>
		public virtual object SyncRoot
		{
			get { return this; }
		}

		public bool IsEmpty
		{
			get { return m_handler == null; }
		}

		public bool HasEvent(Delegates.RemoteEvent handler)
		{
			lock(SyncRoot)
			{
				if (m_handler == null)
					return false;

				foreach (Delegate item in m_handler.GetInvocationList())
				{
					Delegates.RemoteEvent registered = (Delegates.RemoteEvent)item;
					if (handler.Equals(registered))
						return true;
				}

				return false;
			}
		}
		public void Add(Delegates.RemoteEvent handler)
		{
			lock(SyncRoot)
			{
				m_handler += handler;
			}
		}
		public bool Remove(Delegates.RemoteEvent handler)
		{
			lock(SyncRoot)
			{
				m_handler -= handler;
				// Remove reports whether any handler is still registered, not whether the given
				// one was found.
				return (m_handler != null);
			}
		}
		public void Invoke(int id, object sender, EventArgs args)
		{
			// A snapshot of the list lets handlers be added or removed while a dispatch runs. A
			// null list means nothing is registered.
			Delegate[] invocationList = GetInvocationList();
			if(invocationList != null)
				Invoke(invocationList, id, sender, args);
		}
		public void Invoke(int id, object sender, RemoteInvokeContext context)
		{
			Delegate[] invocationList = GetInvocationList(context);
			if(invocationList != null)
				Invoke(invocationList, id, sender, context.Args);
			// PostInvoke runs even when PreInvoke vetoed the dispatch or no handlers were
			// registered.
			PostInvoke(context);
		}
		public void BeginInvoke(int id, object sender, EventArgs args)
		{
			Delegate[] invocationList = GetInvocationList();
			if(invocationList != null)
				BeginInvoke(invocationList, id, sender, args);
		}
		public void BeginInvoke(int id, object sender, RemoteInvokeContext context)
		{
			Delegate[] invocationList = GetInvocationList(context);
			if(invocationList != null)
				BeginInvoke(invocationList, id, sender, context.Args);
			PostInvoke(context);
		}
		public static bool Invoke(Delegates.RemoteEvent handler, int id, object sender, RemoteInvokeContext context)
		{
			bool all = true;
			if(InvokeAllowed(handler, context))
				all = Invoke(handler, id, sender, context.Args);
			PostInvoke(context);
			return all;
		}
		public static bool Invoke(Delegates.RemoteEvent handler, int id, object sender, EventArgs args)
		{
			// While m_locked is above zero, no handler is called and each call counts as
			// delivered, so nothing is removed.
			if(m_locked > 0)
				return true;
			
			try
			{
				handler(id, sender, args);
			}
			catch(System.Threading.ThreadAbortException)
			{
				throw;
			}
			catch(SocketException exception)
			{
				// A SocketException is the only case that returns false. That makes the instance
				// Invoke drop this handler from the list.
				Log.LogWarning(exception);
				return false;
			}
			catch(RemotingException exception)
			{
				// Remoting failures are logged, but the handler is kept, because the method still
				// returns true.
				Log.LogWarning(exception);
			}
			catch(Exception exception)
			{
				Log.Error(exception);
			}
			catch
			{
				Log.Error("Unknown exception");
			}
			return true;
		}
		public static void BeginInvoke(Delegates.RemoteEvent handler, int id, object sender, EventArgs args)
		{
			Delegates.AsyncInvoke(new Calbelia.Delegates.InvokeRemoteEvent(InvokeSingle), handler, id, sender, args);
		}

		internal static void Lock()
		{
			// Lock uses an atomic increment so that concurrent callers each raise the count.
			Interlocked.Increment(ref m_locked);
		}

		#region Private members
		private Delegate[] GetInvocationList()
		{
			lock(SyncRoot)
				return (m_handler == null ? null : m_handler.GetInvocationList());
		}
		private Delegate[] GetInvocationList(RemoteInvokeContext context)
		{
			lock(context.SyncRoot)
			{
				Delegate[] invocationList = GetInvocationList();
				// Targets is set before PreInvoke so the callback sees how many handlers would
				// run, for example 3. A veto resets it to 0.
				context.Targets = (invocationList == null ? 0 : invocationList.Length);
				if (context.PreInvoke())
					return invocationList;

				context.Targets = 0;
				return null;
			}
		}
		private void Invoke(Delegate[] handlers, int id, object sender, EventArgs args)
		{
			foreach (Delegate item in handlers)
			{
				Delegates.RemoteEvent handler = (Delegates.RemoteEvent)item;
				// For example, with handlers A, B and C where B hits a SocketException, A and C
				// still get the event and only B is removed.
				if(!Invoke(handler, id, sender, args))
				{
					lock(SyncRoot)
						m_handler -= handler;
				}
			}
		}
		private void BeginInvoke(Delegate[] handlers, int id, object sender, EventArgs args)
		{
			Delegates.AsyncInvoke(new Calbelia.Delegates.InvokeRemoteEvents(Invoke), handlers, id, sender, args);
		}
		private static void InvokeSingle(Delegates.RemoteEvent handler, int id, object sender, EventArgs args)
		{
			Invoke(handler, id, sender, args);
		}
		private static bool InvokeAllowed(Delegates.RemoteEvent handler, RemoteInvokeContext context)
		{
			lock(context.SyncRoot)
			{
				// A single static handler counts as one target, or as zero when it is null.
				context.Targets = (handler == null ? 0 : 1);
				if (context.PreInvoke())
					return true;
				
				context.Targets = 0;
				return false;
			}
		}
		private static void PostInvoke(RemoteInvokeContext context)
		{
			lock(context.SyncRoot)
				context.PostInvoke();
		}
		#endregion

		#region Fields
		[NonSerialized]
		private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();

		private static int m_locked;

		private Delegates.RemoteEvent m_handler;
		#endregion


	}
}
