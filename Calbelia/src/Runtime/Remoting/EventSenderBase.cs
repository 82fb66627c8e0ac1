/*
 * Keeps a table of integer event ids to handler lists, lets clients add, remove and query handlers
 * by id, and raises events either on the calling thread or through activation queues. Each
 * RaiseEvent, BeginRaiseEvent and Invoke overload funnels into a private synchronous or queued
 * routine. Queued forms wrap the call in a nested activation item whose Run calls back into the
 * synchronous routine and then tells the queue to start the next item. Registration is guarded by
 * the table's SyncRoot, while SyncSubscribe guards subscription and is handed to every invoke
 * context. Derived classes supply the two queues and the subscribe lock, and may extend disposal
 * and event naming.
 */
#region Using Directives

using System;
using System.Threading;
using System.Collections;
using System.Diagnostics;
using Calbelia.Diagnostics;
using Calbelia.Threading;
using RemoteEvent = Calbelia.Delegates.RemoteEvent;

#endregion // Using Directives

namespace Calbelia.Runtime.Remoting
{
	/// <summary>
	///NOT VERSIONED (CLIENT/SERVER IN THE SAME FRAMEWORK) 
	/// This object provides referenceless remote events. It allows clients to register and remove event
	/// handlers to events by ID only without retrieving the delegates. This allows for
	/// more loosely coupled object models and remain completely descriptive over remoting.
	/// </summary>
	[Serializable]
	public abstract class EventSenderBase : RemoteObject, IEventSender
	{
		#region Types

		/// <summary>
		/// These delegate types match the parameter lists of the private RaiseEventSynchronous and
		/// InvokeSynchronous overloads, so those method groups can be stored in the activation
		/// items below and called back when a queue runs them.
		/// </summary>
		private delegate void RaiseEventHandler(int id, object sender, EventArgs args);
		private delegate void RaiseEventContextHandler(int id, object sender, RemoteInvokeContext context);
		private delegate void InvokeHandler(RemoteEvent handler, int id, object sender, EventArgs args);
		private delegate void InvokeContextHandler(RemoteEvent handler, int id, object sender, RemoteInvokeContext context);

		/// <summary>
		/// Carries one queued raise with plain EventArgs; Run calls the stored handler and then
		/// StartNext, as the base ActivationItem.Run does, so the queue can move on.
		/// </summary>
		private class RaiseEventActivationItem : ActivationItem
		{
			public RaiseEventActivationItem(RaiseEventHandler handler, int id, object sender, EventArgs args)
			{
				m_handler = handler;
				m_id = id;
				m_sender = sender;
				m_args = args;
			}

			public override void Run(ActivationQueue queue)
			{
				m_handler(m_id, m_sender, m_args);
				queue.StartNext(this);
			}

			private RaiseEventHandler m_handler;
			private int m_id;
			private object m_sender;
			private EventArgs m_args;
		}

		/// <summary>
		/// Same as the item above, but carries a RemoteInvokeContext so the pre and post callbacks
		/// travel with the queued raise.
		/// </summary>
		private class RaiseEventContextActivationItem : ActivationItem
		{
			public RaiseEventContextActivationItem(RaiseEventContextHandler handler, int id, object sender, RemoteInvokeContext context)
			{
				m_handler = handler;
				m_id = id;
				m_sender = sender;
				m_context = context;
			}

			public override void Run(ActivationQueue queue)
			{
				m_handler(m_id, m_sender, m_context);
				queue.StartNext(this);
			}

			private RaiseEventContextHandler m_handler;
			private int m_id;
			private object m_sender;
			private RemoteInvokeContext m_context;
		}

		/// <summary>
		/// Carries one queued call to a single given handler rather than to every handler
		/// registered for the id.
		/// </summary>
		private class InvokeActivationItem : ActivationItem
		{
			public InvokeActivationItem(InvokeHandler handler, RemoteEvent remoteHandler, int id, object sender, EventArgs args)
			{
				m_handler = handler;
				m_remoteHandler = remoteHandler;
				m_id = id;
				m_sender = sender;
				m_args = args;
			}

			public override void Run(ActivationQueue queue)
			{
				m_handler(m_remoteHandler, m_id, m_sender, m_args);
				queue.StartNext(this);
			}

			private InvokeHandler m_handler;
			private RemoteEvent m_remoteHandler;
			private int m_id;
			private object m_sender;
			private EventArgs m_args;
		}

		private class InvokeContextActivationItem : ActivationItem
		{
			public InvokeContextActivationItem(InvokeContextHandler handler, RemoteEvent remoteHandler, int id, object sender, RemoteInvokeContext context)
			{
				m_handler = handler;
				m_remoteHandler = remoteHandler;
				m_id = id;
				m_sender = sender;
				m_context = context;
			}

			public override void Run(ActivationQueue queue)
			{
				m_handler(m_remoteHandler, m_id, m_sender, m_context);
				queue.StartNext(this);
			}

			private InvokeContextHandler m_handler;
			private RemoteEvent m_remoteHandler;
			private int m_id;
			private object m_sender;
			private RemoteInvokeContext m_context;
		}
		#endregion // Types

		[NonSerialized] private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();

		#region Destructor, Dispose

		// Destructor
		~EventSenderBase()
		{
			// The finalizer passes false to both methods; in this class PostDispose only clears
			// the table when disposing is true, and no Disposing or Disposed events are raised
			// from here.
			Dispose(false);
			PostDispose(false);
		}

		public void Dispose()
		{
			// Return if Dispose already called
			if (Interlocked.CompareExchange(ref m_disposed, 1, 0) == 1)
			{
				return;
			}

			Log.MethodEntry();
			try
			{
				// After an explicit Dispose the finalizer path is not reached again.
				GC.SuppressFinalize(this);

				// Both queues are canceled before Disposing is raised; the Disposing and Disposed
				// raises below use the queue-less path and run on this thread.
				EventsQueue.CancelAll();
				SubscriptionQueue.CancelAll();

				RaiseEvent((int)EventSenderEvent.Disposing, this, EventArgs.Empty);
				// Order matters: handlers see Disposing before derived cleanup and Disposed after
				// it, and the table still holds its handlers for both raises because it is cleared
				// only in PostDispose.
				Dispose(true);
				RaiseEvent((int)EventSenderEvent.Disposed, this, EventArgs.Empty);
				PostDispose(true);
			}
			catch (Exception ex)
			{
				// Exceptions are logged and not rethrown, so any steps after a failing one are
				// skipped.
				Log.Error(ex);
			}
			finally
			{
				if (Log.IsVerboseEnabled)
				{
					Log.MethodExit();
				}
			}
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		/// <summary>
		/// Overrides should call the base with disposing true, or the handler table keeps its
		/// entries after disposal.
		/// </summary>
		protected virtual void PostDispose(bool disposing)
		{
			if (disposing)
			{
				m_dispatcher.Clear();
			}
		}
		#endregion // Destructor, Dispose

		#region Properties

		/// <summary>
		/// Lock held by Subscribe and passed into every RemoteInvokeContext this class creates.
		/// </summary>
		public abstract object SyncSubscribe { get; }
		/// <summary>
		/// Locked by Subscribe around the subscribe callback and canceled on Dispose.
		/// </summary>
		public abstract ActivationQueue SubscriptionQueue { get; }
		/// <summary>
		/// Default queue for the BeginRaiseEvent overloads that take no queue; canceled on Dispose.
		/// </summary>
		public abstract ActivationQueue EventsQueue { get; }
		/// <summary>
		/// Looks up the current process on every read.
		/// </summary>
		public int ProcessId { get { return Process.GetCurrentProcess().Id; } }

		public bool Disposing
		{
			get
			{
				// Becomes true as soon as Dispose starts, so it already reads true while Dispose
				// is still raising its events.
				return (0 != m_disposed);
			}
		}

		protected object SyncDispatch
		{
			get
			{
				// HasEvent, AddEvent and RemoveEvent all lock this SyncRoot of the handler table.
				return m_dispatcher.SyncRoot;
			}
		}

		#endregion // Properties

		#region Events, Delegates

		// Formats the event identification using the string representation of the client event id
		public virtual string FormatEvent(int eventId)
		{
			// Negative ids are named through the EventSenderEvent enum; a negative value with no
			// matching member prints as its number, for example -99 gives "-99". Zero and above go
			// to DoFormatEvent, which by default turns 5 into "5".
			if (eventId < 0)
			{
				return ((EventSenderEvent)eventId).ToString();
			}
			return DoFormatEvent(eventId);
		}

		// Returns true if the object has any handlers registered to the specified event id
		public bool HasEvent(int id)
		{
			if (Log.IsVerboseEnabled)
			{
				Log.MethodEntry(FormatEvent(id));
			}
			lock (SyncDispatch)
			{
				// The as cast treats a missing key, and any entry that is not a RemoteDelegate, as
				// having no handlers.
				RemoteDelegate d = m_dispatcher[id] as RemoteDelegate;
				return (d != null);
			}
		}

		// Returns true if the object has the specified handler registered to the specified event id
		public bool HasEvent(int id, RemoteEvent handler)
		{
			if (Log.IsVerboseEnabled)
			{
				Log.MethodEntry(FormatEvent(id));
			}
			lock (SyncDispatch)
			{
				RemoteDelegate d = m_dispatcher[id] as RemoteDelegate;
				// An id with no entry answers false without asking any delegate.
				return ((d != null) ? d.HasEvent(handler) : false);
			}
		}

		// Registers the specified handler to the specified event id
		public void AddEvent(int id, RemoteEvent handler)
		{
			if (Log.IsVerboseEnabled)
			{
				Log.MethodEntry(FormatEvent(id));
			}
			lock (SyncDispatch)
			{
				RemoteDelegate d = m_dispatcher[id] as RemoteDelegate;
				// The first handler for an id creates its RemoteDelegate; for example two AddEvent
				// calls for id 7 leave one table entry for 7 that both handlers were added to.
				if (d == null)
				{
					d = new RemoteDelegate();
					m_dispatcher[id] = d;
				}
				d.Add(handler);
			}
		}

		// Removes the specified handler from the specified event id
		public void RemoveEvent(int id, RemoteEvent handler)
		{
			if (Log.IsVerboseEnabled)
			{
				Log.MethodEntry(FormatEvent(id));
			}
			lock (SyncDispatch)
			{
				RemoteDelegate d = m_dispatcher[id] as RemoteDelegate;
				// A false result from Remove leads to the entry being removed here. Note that the
				// id is passed as the key.
				if ((d != null) && !d.Remove(handler))
				{
					m_dispatcher.Remove(id);
				}
			}
		}

		// Registers the specified handler only for the current subscriber
		public virtual void Subscribe(RemoteEvent handler)
		{
			// Holding SyncSubscribe keeps concurrent Subscribe calls from overlapping; callback
			// raises build their contexts around the same object.
			lock (SyncSubscribe)
			{
				try
				{
					if (Log.IsVerboseEnabled)
					{
						Log.MethodEntry();
					}
					// The subscription queue is locked before the handler gets its Subscribe event
					// and released in finally through BeginUnlock, even if the handler throws.
					SubscriptionQueue.Lock();

					// The handler is called directly and only gets the Subscribe event; it is not
					// put in the handler table, so RaiseEvent does not reach it unless AddEvent is
					// also used.
					RemoteDelegate.Invoke(handler, (int)EventSenderEvent.Subscribe, this, EventArgs.Empty);
				}
				finally
				{
					SubscriptionQueue.BeginUnlock();
					if (Log.IsVerboseEnabled)
					{
						Log.MethodExit();
					}
				}
			}
		}

		public virtual void SubscribeEvent(int id, RemoteEvent handler)
		{
			if (Log.IsVerboseEnabled)
			{
				// In the base this only logs the id; it registers nothing.
				Log.MethodEntry(FormatEvent(id));
			}
		}

		// Is overridden by derivates to translate event ids to formatted string
		protected virtual string DoFormatEvent(int eventId)
		{
			return eventId.ToString();
		}

		#endregion // Events, Delegates

		#region Raising Events

		#region Raising

		protected void RaiseEvent(int id, object sender)
		{
			// Queue-less RaiseEvent overloads run the raise on the calling thread; overloads
			// taking a queue hand it to queue.Start as an activation item.
			RaiseEventSynchronous(id, sender, EventArgs.Empty);
		}

		protected void RaiseEvent(int id, object sender, EventArgs args)
		{
			RaiseEventSynchronous(id, sender, args);
		}

		protected void RaiseEvent(int id, object sender, RemotePreInvokeCallback preInvoke)
		{
			// Unlike the EventArgs overloads, the callback overloads still run PreInvoke and
			// PostInvoke when no handler is registered for the id.
			RaiseEventSynchronous(id, sender, CreateContext(preInvoke, null, null));
		}

		protected void RaiseEvent(int id, object sender, RemotePreInvokeCallback preInvoke, object data)
		{
			RaiseEventSynchronous(id, sender, CreateContext(preInvoke, null, data));
		}

		protected void RaiseEvent(int id, object sender, RemotePreInvokeCallback preInvoke, RemotePostInvokeCallback postInvoke)
		{
			RaiseEventSynchronous(id, sender, CreateContext(preInvoke, postInvoke, null));
		}


		protected void RaiseEvent(int id, object sender, RemotePreInvokeCallback preInvoke, RemotePostInvokeCallback postInvoke, object data)
		{
			RaiseEventSynchronous(id, sender, CreateContext(preInvoke, postInvoke, data));
		}

		protected void RaiseEvent(ActivationQueue queue, int id, object sender)
		{
			RaiseEventSynchronous(queue, id, sender, EventArgs.Empty);
		}

		protected void RaiseEvent(ActivationQueue queue, int id, object sender, EventArgs args)
		{
			RaiseEventSynchronous(queue, id, sender, args);
		}

		protected void RaiseEvent(ActivationQueue queue, int id, object sender, RemotePreInvokeCallback preInvoke)
		{
			RaiseEventSynchronous(queue, id, sender, CreateContext(preInvoke, null, null));
		}

		protected void RaiseEvent(ActivationQueue queue, int id, object sender, RemotePreInvokeCallback preInvoke, object data)
		{
			RaiseEventSynchronous(queue, id, sender, CreateContext(preInvoke, null, data));
		}

		protected void RaiseEvent(ActivationQueue queue, int id, object sender, RemotePreInvokeCallback preInvoke, RemotePostInvokeCallback postInvoke)
		{
			RaiseEventSynchronous(queue, id, sender, CreateContext(preInvoke, postInvoke, null));
		}

		protected void RaiseEvent(ActivationQueue queue, int id, object sender, RemotePreInvokeCallback preInvoke, RemotePostInvokeCallback postInvoke, object data)
		{
			RaiseEventSynchronous(queue, id, sender, CreateContext(preInvoke, postInvoke, data));
		}
		#endregion // Raising

		// The notation begin refers to the begin of the execution of the event
		// not the notation of any asynchronous processing
		#region BeginRaising

		protected void BeginRaiseEvent(int id, object sender)
		{
			// Queue-less BeginRaiseEvent overloads send the raise to EventsQueue through
			// BeginStart, whereas the queued RaiseEvent overloads use Start.
			RaiseEventAsynchronous(id, sender, EventArgs.Empty);
		}

		protected void BeginRaiseEvent(int id, object sender, EventArgs args)
		{
			RaiseEventAsynchronous(id, sender, args);
		}

		protected void BeginRaiseEvent(int id, object sender, RemotePreInvokeCallback preInvoke)
		{
			RaiseEventAsynchronous(id, sender, CreateContext(preInvoke, null, null));
		}

		protected void BeginRaiseEvent(int id, object sender, RemotePreInvokeCallback preInvoke, object data)
		{
			RaiseEventAsynchronous(id, sender, CreateContext(preInvoke, null, data));
		}

		protected void BeginRaiseEvent(int id, object sender, RemotePreInvokeCallback preInvoke, RemotePostInvokeCallback postInvoke)
		{
			RaiseEventAsynchronous(id, sender, CreateContext(preInvoke, postInvoke, null));
		}

		protected void BeginRaiseEvent(int id, object sender, RemotePreInvokeCallback preInvoke, RemotePostInvokeCallback postInvoke, object data)
		{
			RaiseEventAsynchronous(id, sender, CreateContext(preInvoke, postInvoke, data));
		}

		protected void BeginRaiseEvent(ActivationQueue queue, int id, object sender)
		{
			RaiseEventAsynchronous(queue, id, sender, EventArgs.Empty);
		}

		protected void BeginRaiseEvent(ActivationQueue queue, int id, object sender, EventArgs args)
		{
			RaiseEventAsynchronous(queue, id, sender, args);
		}

		protected void BeginRaiseEvent(ActivationQueue queue, int id, object sender, RemotePreInvokeCallback preInvoke)
		{
			RaiseEventAsynchronous(queue, id, sender, CreateContext(preInvoke, null, null));
		}

		protected void BeginRaiseEvent(ActivationQueue queue, int id, object sender, RemotePreInvokeCallback preInvoke, object data)
		{
			RaiseEventAsynchronous(queue, id, sender, CreateContext(preInvoke, null, data));
		}

		protected void BeginRaiseEvent(ActivationQueue queue, int id, object sender, RemotePreInvokeCallback preInvoke, RemotePostInvokeCallback postInvoke)
		{
			RaiseEventAsynchronous(queue, id, sender, CreateContext(preInvoke, postInvoke, null));
		}

		protected void BeginRaiseEvent(ActivationQueue queue, int id, object sender, RemotePreInvokeCallback preInvoke, RemotePostInvokeCallback postInvoke, object data)
		{
			RaiseEventAsynchronous(queue, id, sender, CreateContext(preInvoke, postInvoke, data));
		}

		#endregion // BeginRaising

		#region SubscribeRaising

		protected void Invoke(RemoteEvent handler, int id, object sender)
		{
			// Invoke overloads target one given handler through the static RemoteDelegate.Invoke
			// without looking in the handler table, so the handler need not be registered for the
			// id.
			InvokeSynchronous(handler, id, sender, EventArgs.Empty);
		}

		protected void Invoke(RemoteEvent handler, int id, object sender, EventArgs args)
		{
			InvokeSynchronous(handler, id, sender, args);
		}

		protected void Invoke(RemoteEvent handler, int id, object sender, RemotePreInvokeCallback preInvoke)
		{
			InvokeSynchronous(handler, id, sender, CreateContext(preInvoke, null, null));
		}

		protected void Invoke(RemoteEvent handler, int id, object sender, RemotePreInvokeCallback preInvoke, object data)
		{
			InvokeSynchronous(handler, id, sender, CreateContext(preInvoke, null, data));
		}

		protected void Invoke(RemoteEvent handler, int id, object sender, RemotePreInvokeCallback preInvoke, RemotePostInvokeCallback postInvoke)
		{
			InvokeSynchronous(handler, id, sender, CreateContext(preInvoke, postInvoke, null));
		}

		protected void Invoke(RemoteEvent handler, int id, object sender, RemotePreInvokeCallback preInvoke, RemotePostInvokeCallback postInvoke, object data)
		{
			InvokeSynchronous(handler, id, sender, CreateContext(preInvoke, postInvoke, data));
		}

		protected void Invoke(ActivationQueue queue, RemoteEvent handler, int id, object sender)
		{
			// With a queue, the single-handler call is wrapped in an activation item and passed to
			// queue.Start.
			InvokeSynchronous(queue, handler, id, sender, EventArgs.Empty);
		}

		protected void Invoke(ActivationQueue queue, RemoteEvent handler, int id, object sender, EventArgs args)
		{
			InvokeSynchronous(queue, handler, id, sender, args);
		}

		protected void Invoke(ActivationQueue queue, RemoteEvent handler, int id, object sender, RemotePreInvokeCallback preInvoke)
		{
			InvokeSynchronous(queue, handler, id, sender, CreateContext(preInvoke, null, null));
		}

		protected void Invoke(ActivationQueue queue, RemoteEvent handler, int id, object sender, RemotePreInvokeCallback preInvoke, object data)
		{
			InvokeSynchronous(queue, handler, id, sender, CreateContext(preInvoke, null, data));
		}

		protected void Invoke(ActivationQueue queue, RemoteEvent handler, int id, object sender, RemotePreInvokeCallback preInvoke, RemotePostInvokeCallback postInvoke)
		{
			InvokeSynchronous(queue, handler, id, sender, CreateContext(preInvoke, postInvoke, null));
		}

		protected void Invoke(ActivationQueue queue, RemoteEvent handler, int id, object sender, RemotePreInvokeCallback preInvoke, RemotePostInvokeCallback postInvoke, object data)
		{
			InvokeSynchronous(queue, handler, id, sender, CreateContext(preInvoke, postInvoke, data));
		}
		#endregion // SubscribeRaising

		private RemoteInvokeContext CreateContext(RemotePreInvokeCallback preInvoke, RemotePostInvokeCallback postInvoke, object data)
		{
			// Every context gets SyncSubscribe as its lock object, tying callback raises to the
			// lock Subscribe holds.
			return new RemoteInvokeContext(SyncSubscribe, preInvoke, postInvoke, data);
		}

		#region Synchronous Raising

		private void RaiseEventSynchronous(int id, object sender, EventArgs args)
		{
			// On this EventArgs path an id with no handler returns at once, without logging or
			// building a context.
			RemoteDelegate d = m_dispatcher[id] as RemoteDelegate;
			if (d != null)
			{
				// The args are wrapped in a context, with SyncSubscribe as its lock, only when
				// there is something to invoke.
				RemoteInvokeContext context = new RemoteInvokeContext(SyncSubscribe, args);
				Log.MethodEntry(FormatEvent(id));
				d.Invoke(id, sender, context);
				if (Log.IsVerboseEnabled)
				{
					Log.MethodExit();
				}
			}
		}

		private void RaiseEventSynchronous(int id, object sender, RemoteInvokeContext context)
		{
			RemoteDelegate d;
			// The lookup, and for an unhandled id the PreInvoke and PostInvoke calls, run under
			// the context's lock; the delegate is invoked only after the lock is released.
			lock (context.SyncRoot)
			{
				d = m_dispatcher[id] as RemoteDelegate;
				if (d == null)
				{
					Log.MethodEntry(FormatEvent(id), "null");
					context.PreInvoke();
					context.PostInvoke();
					if (Log.IsVerboseEnabled)
					{
						Log.MethodExit();
					}
					return;
				}
			}
			Log.MethodEntry(FormatEvent(id));
			d.Invoke(id, sender, context);
			if (Log.IsVerboseEnabled)
			{
				Log.MethodExit();
			}
		}

		private void RaiseEventSynchronous(ActivationQueue queue, int id, object sender, EventArgs args)
		{
			// The method group converts to RaiseEventHandler, which picks the EventArgs overload
			// above; the item's Run later calls that overload and then moves the queue on.
			queue.Start(new RaiseEventActivationItem(RaiseEventSynchronous, id, sender, args));
		}

		private void RaiseEventSynchronous(ActivationQueue queue, int id, object sender, RemoteInvokeContext context)
		{
			// Here the conversion to RaiseEventContextHandler picks the context overload, so the
			// no-handler callbacks still run when the item is processed.
			queue.Start(new RaiseEventContextActivationItem(RaiseEventSynchronous, id, sender, context));
		}
		#endregion // Synchronous Raising

		#region Asynchronous Raising

		private void RaiseEventAsynchronous(int id, object sender, EventArgs args)
		{
			// Without an explicit queue, asynchronous raises go to the EventsQueue supplied by the
			// derived class.
			RaiseEventAsynchronous(EventsQueue, id, sender, args);
		}

		private void RaiseEventAsynchronous(int id, object sender, RemoteInvokeContext context)
		{
			RaiseEventAsynchronous(EventsQueue, id, sender, context);
		}

		private void RaiseEventAsynchronous(ActivationQueue queue, int id, object sender, EventArgs args)
		{
			// Same item as the queued synchronous path, but handed to BeginStart instead of Start.
			queue.BeginStart(new RaiseEventActivationItem(RaiseEventSynchronous, id, sender, args));
		}

		private void RaiseEventAsynchronous(ActivationQueue queue, int id, object sender, RemoteInvokeContext context)
		{
			queue.BeginStart(new RaiseEventContextActivationItem(RaiseEventSynchronous, id, sender, context));
		}
		#endregion // Asynchronous Raising

		#region Synchronous Subscribe

		private void InvokeSynchronous(RemoteEvent handler, int id, object sender, EventArgs args)
		{
			Log.MethodEntry(FormatEvent(id));
			// No table lookup: the handler is called whether or not it is registered for this id.
			RemoteDelegate.Invoke(handler, id, sender, args);
			if (Log.IsVerboseEnabled)
			{
				Log.MethodExit();
			}
		}

		private void InvokeSynchronous(RemoteEvent handler, int id, object sender, RemoteInvokeContext context)
		{
			Log.MethodEntry(FormatEvent(id));
			RemoteDelegate.Invoke(handler, id, sender, context);
			if (Log.IsVerboseEnabled)
			{
				Log.MethodExit();
			}
		}

		private void InvokeSynchronous(ActivationQueue queue, RemoteEvent handler, int id, object sender, EventArgs args)
		{
			// Method-group conversion to InvokeHandler selects the EventArgs InvokeSynchronous
			// overload for the item to call back.
			queue.Start(new InvokeActivationItem(InvokeSynchronous, handler, id, sender, args));
		}

		private void InvokeSynchronous(ActivationQueue queue, RemoteEvent handler, int id, object sender, RemoteInvokeContext context)
		{
			queue.Start(new InvokeContextActivationItem(InvokeSynchronous, handler, id, sender, context));
		}
		#endregion // Synchronous Subscribe

		#endregion // Raising Events

		/// <summary>
		/// Set once from 0 to 1 by Interlocked.CompareExchange in Dispose and read by Disposing.
		/// </summary>
		[NonSerialized] private int m_disposed;
		/// <summary>
		/// Maps each int id to its RemoteDelegate; entries appear on the first AddEvent for an id
		/// and go in RemoveEvent or when PostDispose clears the table. Being NonSerialized, neither
		/// this nor the flag above travels with a serialized copy.
		/// </summary>
		[NonSerialized] private Hashtable m_dispatcher = new Hashtable();
	}
}
