using System;
using System.Runtime.Remoting;
using System.Windows.Forms;

using Calbelia.Diagnostics.Log;
using Calbelia.Diagnostics;

namespace Calbelia.Core
{
	/// <summary>
	/// Wraps a single EventHandler so that adding, removing and snapshotting handlers happen under
	/// one lock, while the handlers themselves are called outside that lock.
	/// </summary>
	public class SyncEventHandler
	{
		//========================================================
		/// <summary class="technical">
		/// Logger instance.
		/// </summary>
		//========================================================
		[NonSerialized]
		private static Log Log = new Log();

		//========================================================
		/// <summary class="technical">
		/// The encapsulated event handler.
		/// </summary>
		//========================================================
		private System.EventHandler		m_handler;

		//========================================================
		/// <summary class="technical">
		/// Constructor that initializes the event handler with a null
		/// value.
		/// </summary>
		//========================================================
		public SyncEventHandler()
		{
			this.m_handler = null;
		}

		//========================================================
		/// <summary class="technical">
		/// Constructor that initializes the event handler with a nonnull
		/// value.
		/// </summary>
		//========================================================
		public SyncEventHandler(System.EventHandler handler)
		{
			this.m_handler = handler;
		}

		//========================================================
		/// <summary>
		/// Returns an object whose lock is to be used to synchronize the
		/// invocation list.
		/// </summary>
		//========================================================
		public virtual Object SyncRoot
		{
			get
			{
				// The lock is taken on this instance, so outside code that locks the same object
				// also blocks Add, Remove and the invocation-list snapshot.
				return this;
			}
		}	

		//========================================================
		/// <summary class="technical">
		/// Returns whether the event handler is empty or not.
		/// </summary>
		/// <returns>Whether the handler is null</returns>
		//========================================================
		public bool IsEmpty
		{
			get
			{
				// Read without the lock, so the result can be stale as soon as another thread adds
				// or removes a handler.
				return this.m_handler == null;
			}
		}

		//========================================================
		/// <summary class="technical">
		/// Returns whether the event handler has the given event.
		/// </summary>
		/// <param name="handler">
		/// the event to look for.
		/// </param>
		/// <returns>
		/// Whether the handler has the given event
		/// </returns>
		//========================================================
		public bool HasEvent(System.EventHandler handler)
		{
			lock(this.SyncRoot)
			{			
				if (this.m_handler == null)
					return false;

				// A handler added twice shows up twice in the list, but one match is enough to
				// return true.
				foreach(Delegate d in this.m_handler.GetInvocationList())
				{
					EventHandler 	eventHandler = (EventHandler)d;

					// Delegate equality compares target and method, so a new delegate built over
					// the same method and instance still matches.
					if (handler.Equals(eventHandler))
						return true;
				}
				return false;
			}
		}

		//========================================================
		/// <summary class="technical">
		/// Returns the invocation list of the encapsulated event
		/// handler. An array containing the invocation list is
		/// returned, or null if the handler is empty.
		/// </summary>
		/// <returns>
		/// The event handler's invocation list
		/// </returns>
		//========================================================
		public System.Delegate[] GetInvocationList()
		{
			lock(SyncRoot)
			{
				// GetInvocationList returns a fresh array, so callers can iterate it after the
				// lock is released while other threads change the handler.
				return (this.m_handler == null ? null : this.m_handler.GetInvocationList());
			}
		}

		//========================================================
		/// <summary>
		/// Returns/Sets the trace level of the SyncEventHandler objects.
		/// </summary>
		//========================================================
		public static System.Diagnostics.TraceLevel TraceLevel
		{
			get
			{
				return Log.TraceLevel;
			}
			set
			{
				Log.TraceLevel = value;
			}
		}

		//========================================================
		/// <summary class="technical">
		/// Adds a handler to the encapsulated event handler.
		/// </summary>
		/// <param name="handler">
		/// The event handler to add.
		/// </param>
		//========================================================
		public void Add(System.EventHandler handler)
		{			
			lock(this.SyncRoot)
			{
				// Delegate combination creates a new delegate, so snapshots already handed out
				// keep their old contents.
				this.m_handler += handler;
			}
		}

		//========================================================
		/// <summary class="technical">
		/// Removes a handler from the encapsulated event handler.
		/// Returns <c>true</c> if the encapsulated event handler
		/// is not empty after removal.
		/// </summary>
		/// <param name="handler">
		/// The event handler to remove.
		/// </param>
		/// <returns>
		/// Whether the resulted encapsulated handler is empty
		/// after remove or not.
		/// </returns>
		//========================================================
		public bool Remove(System.EventHandler handler)
		{
			lock(SyncRoot)
			{
				// Removing a handler that is not registered leaves the handler unchanged, and the
				// result still reports whether handlers remain.
				this.m_handler -= handler;		
				// The result is true while handlers remain, not when the handler has become empty.
				return this.m_handler != null;
			}
		}

		//========================================================
		/// <summary class="technical">
		/// Removes the given object as a target in any handler contained in the
		/// encapsulated event handler. A target is the instance on which
		/// the delegate that represents the event handler calls the instance
		/// method.
		/// </summary>
		/// <param name="target">
		/// target object
		/// </param>
		/// <returns>
		/// Return the encapsulted event handler as being non-empty
		/// or not
		/// </returns>
		//========================================================
		public bool RemoveTarget(Object target)
		{
			lock(SyncRoot)
			{
				if (this.m_handler == null)
					return false;

				// Iterates over a snapshot array, so removing entries from m_handler inside the
				// loop does not disturb the enumeration.
				foreach(Delegate d in this.m_handler.GetInvocationList())
				{
					EventHandler 	eventHandler = (EventHandler)d;
					// Static handlers have a null Target and never match. A null target argument
					// throws NullReferenceException here.
					if (target.Equals(eventHandler.Target))
					{
						this.m_handler -= eventHandler;
					}
				}
				return this.m_handler != null;
			}
		}        

		//========================================================
		/// <summary class="technical">
		/// Invokes the encapsulated event handler with the passed
		/// event data synchronously.
		/// </summary>
		/// <param name="sender">
		/// The event sender.
		/// </param>
		/// <param name="args">
		/// The event data.
		/// </param>
		//========================================================
		public void Invoke(Object sender, System.EventArgs args)
		{
			// The snapshot is taken under the lock, but the handlers run after the lock is
			// released, so a handler may add or remove handlers without deadlocking.
			Delegate[]	delegates = this.GetInvocationList();
			if (delegates != null)
			{
				SyncEventHandler.Invoke(delegates, sender, args);
			}
		}

		//========================================================
		/// <summary>
		/// Invokes the handlers using Invoke, or BeginInvoke if
		/// the invocation is requested to be asynchronous.
		/// </summary>
		/// <param name="sender">
		/// The event sender.
		/// </param>
		/// <param name="args">
		/// The event data.
		/// </param>
		/// <param name="asynchronous">
		/// Whether the handlers are invoked asynchronously or not.
		/// </param>
		/// <param name="control">
		/// The control on whose thread the handlers are invoked. When
		/// <c>null</c>, or when the control is either disposed or has not
		/// had its handle created yet, the handlers are invoked without
		/// marshalling to the control's thread.
		/// </param>
		//========================================================
		public void Invoke(Object sender, System.EventArgs args, bool asynchronous, Control control)
		{
			// Returns before examining the control, so an empty handler never touches the control
			// at all.
			Delegate[]	delegates = this.GetInvocationList();
			if (delegates == null)
				return;

			// Checks whether control argument is null or not, if so
			// or if the handle has not already been created, then
			// direct invocation is performed.
			bool		forceSyncronous = (control == null || control.IsDisposed || !control.IsHandleCreated);

			// Only SocketException is swallowed. Any other exception from a handler, or from
			// control.Invoke, propagates to the caller.
			try
			{
				if (asynchronous)
				{
					// With no usable control, the asynchronous call goes through
					// Delegates.AsyncInvoke instead of the control's message loop.
					if (forceSyncronous)
					{
						// if not, invokes the handlers asynchronously
						// without the control.
						BeginInvoke(delegates, sender , args);
					}
					else
					{
						// if the control is valid and its handle has been created,
						// then the handlers are directly invoked asynchronously
						// on the control's thread.
						control.BeginInvoke(new Delegates.InvokeEvents(SyncEventHandler.Invoke),
							new Object[]
							{
								delegates,
								sender,
								args
							});
					}
				}
				else
				{
					// Runs on the calling thread, which may not be the UI thread when the control
					// is unusable.
					if (forceSyncronous)
					{
						// if control is not valid, invokes the handlers
						// synchronously
						Invoke(delegates, sender, args);
					}
					else
					{
						// Blocks until the control's thread has run every handler. Calling this
						// from a thread the UI thread is waiting on will deadlock.
						control.Invoke(new Delegates.InvokeEvents(SyncEventHandler.Invoke),
							new Object[]
							{
								delegates,
								sender,
								args
							});
					}
				}
			}
			catch (System.Net.Sockets.SocketException e)
			{
				// Reports the error and suppress it if the client has disconnected before
				// this invocation
				Log.Warning(e);
			}
		}


		//========================================================
		/// <summary class="technical">
		/// Invokes the encapsulated event handler with the passed
		/// event data asynchronously.
		/// </summary>
		/// <param name="sender">
		/// The event sender.
		/// </param>
		/// <param name="args">
		/// The event data.
		/// </param>
		//========================================================
		public void BeginInvoke(Object sender, System.EventArgs args)
		{
			// Takes the snapshot now, so handlers added after this call are not included in the
			// asynchronous run.
			Delegate[]	delegates = this.GetInvocationList();
			if (delegates != null)
			{
				SyncEventHandler.BeginInvoke(delegates, sender, args);
			}
		}

		//========================================================
		/// <summary class="technical">
		/// Invokes the passed event handler array with the passed
		/// event data synchronously. Use this method only if you
		/// know the array is a valid (non null) invocation list
		/// returned for instance by a call to
		/// <see cref="Calbelia.Core.SyncEventHandler.GetInvocationList"/>.
		/// This method forces a synchronous call on the sender's
		/// thread in any case.
		/// </summary>
		/// <param name="handlers">
		/// The handler arrays to invoke.
		/// </param>
		/// <param name="sender">
		/// The event sender.
		/// </param>
		/// <param name="args">
		/// The event data.
		/// </param>
		//========================================================
		public static void Invoke(Delegate[] handlers, Object sender, System.EventArgs args)
		{
			// A SocketException from one handler stops the loop, so the handlers after it in the
			// array are skipped.
			try
			{
				// Checking the level first avoids building log entries when verbose logging is
				// off.
				if (Log.IsVerboseEnabled)
					Log.MethodEntry();
				
				foreach(Delegate d in handlers)
				{
					// The cast throws InvalidCastException if the array holds any delegate type
					// other than EventHandler.
					EventHandler	eventHandler = (EventHandler)d;
					#region Log
					if (Log.IsVerboseEnabled)
						Log.Info(Delegates.GetDescription(eventHandler));
					#endregion
					// Handlers run in invocation-list order, which is the order they were added.
					eventHandler(sender, args);
				}
				
				if (Log.IsVerboseEnabled)
					Log.MethodExit();
			}
			catch (System.Net.Sockets.SocketException e)
			{
				// Reports the error and suppress it if the client has disconnected before
				// this invocation
				Log.Warning(e);
			}
		}

		//========================================================
		/// <summary class="technical">
		/// Invokes the passed event handler array with the passed
		/// event data asynchronously. Use this method only if
		/// you know the array is a valid (non null) invocation
		/// list returned for instance by a call to
		/// <see cref="Calbelia.Core.SyncEventHandler.GetInvocationList"/>.
		/// </summary>
		/// <param name="handlers">
		/// The handler arrays to invoke.
		/// </param>
		/// <param name="sender">
		/// The event sender.
		/// </param>
		/// <param name="args">
		/// The event data.
		/// </param>
		//========================================================
		public static void BeginInvoke(Delegate[] handlers, Object sender, System.EventArgs args)
		{
			// Uses the static Invoke as the target, so the asynchronous run also logs and swallows
			// SocketException.
			Delegates.AsyncInvoke(new Delegates.InvokeEvents(SyncEventHandler.Invoke), handlers, sender, args);
		}
	}
}
