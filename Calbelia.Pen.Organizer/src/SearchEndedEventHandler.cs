/*
 * Thread-aware wrapper around a multicast EventHandler. Adding, removing and invoking all lock on
 * SyncRoot, so an invocation in progress blocks changes. Removals use TryEnter and, when the lock
 * is busy and handlers exist, queue the removal on a thread-pool delegate and report success at
 * once. Invoke can also run the handlers asynchronously or marshal them to a control's thread.
 */
using System;

using System.Threading;




namespace Calbelia.Pen.Organizer
{
    [ System.Obsolete("Use Calbelia.Core.SyncEventHandler instead")]
	public class SearchEndedEventHandler
	{
		[ NonSerialized ]
		private static readonly Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();

		private System.EventHandler m_handler;
	
		public SearchEndedEventHandler()
		{
			m_handler = null;
		}
		public SearchEndedEventHandler(System.EventHandler handler)
		{
			m_handler = handler;
		}
		/// <summary>
		/// Every lock in the class takes this object, so an override changes which object all of
		/// them synchronize on.
		/// </summary>
		public virtual object SyncRoot
		{
			get
			{ return this;
			}
		}
		public bool IsEmpty
		{
			get
			{ return (m_handler == null);
			}
		}
		public void Add(System.EventHandler handler)
		{
			lock (SyncRoot)
			{
				m_handler = (System.EventHandler)System.Delegate.Combine(m_handler, handler);
			}
			return;
		}
	
		public bool Remove(System.EventHandler handler)
		{
			// Returns whether any handler remains, not whether the given one was found. When the
			// lock is busy, it returns true without waiting and the removal happens later on
			// another thread; if Delegate.Remove throws, the error is logged and false is
			// returned.
			if (Monitor.TryEnter(SyncRoot))
			{
				try
				{
					m_handler = (System.EventHandler)System.Delegate.Remove(m_handler, handler);
					return (m_handler != null);
				}
				catch (System.Exception exc)
				{
					Log.Error(exc);
				}
				finally
				{
					Monitor.Exit(SyncRoot);
				}
			}
			else if (m_handler != null)
			{
 				new RemoveHandler(DoRemove).BeginInvoke(handler, null, null);
				return true;
			}
			return false;
		}

		private void DoRemove(System.EventHandler handler)
		{
			lock (SyncRoot)
			{
				m_handler = (System.EventHandler)System.Delegate.Remove(m_handler, handler);
			}
			return;
		}

		public bool RemoveTarget(object target)
		{
			if (Monitor.TryEnter(SyncRoot))
			{
				try
				{
					if (m_handler==null)
					{
						return false;
					}
					// Every delegate whose Target equals the given object is removed; a null
					// target throws inside the try, is logged, and yields false.
					foreach (System.Delegate item in m_handler.GetInvocationList())
					{
						System.EventHandler current = (System.EventHandler) item;
						if (target.Equals(current.Target))
						{
							m_handler = (System.EventHandler)System.Delegate.Remove(m_handler, current);
						}
					}
					return (m_handler != null);
				}
				catch (System.Exception exc)
				{
						Log.Error(exc);
				}
				finally
				{
					Monitor.Exit(SyncRoot);
				}
			}
			else if (m_handler != null)
			{
 				new RemoveTargetHandler(DoRemoveTarget).BeginInvoke(target, null, null);
				return true;
			}
			return false;
		}
	
		private void DoRemoveTarget(object target)
		{
			lock (SyncRoot)
			{
				try
				{
					if (m_handler==null)
					{
						return;
					}
					foreach (System.Delegate item in m_handler.GetInvocationList())
					{
						System.EventHandler current = (System.EventHandler) item;
						if (target.Equals(current.Target))
						{
							m_handler = (System.EventHandler)System.Delegate.Remove(m_handler, current);
						}
					}
				}
				catch (System.Exception)
				{
				}
			}
			return;
		}
	
		public void Invoke(object sender, System.EventArgs args)
		{
			// Handlers run while the lock is held, so removals from another thread during an
			// invocation take the deferred path.
			lock (SyncRoot)
			{
				if (m_handler != null)
				{
					m_handler(sender, args);
				}
			}
		}
	
		public void Invoke(object sender, System.EventArgs args, bool asynchronous, System.Windows.Forms.Control control)
		{
			try
			{
				// Marshaling is skipped when there is no live control with a handle; the handlers
				// then run on the calling thread or, if asynchronous, on a thread-pool thread.
				// Every exception, including those from Control.Invoke, is swallowed.
				bool noPanic = (control == null || control.IsDisposed||!control.IsHandleCreated);
				if (asynchronous)
				{
					if (noPanic)
						BeginInvoke(sender, args);
					else
						control.BeginInvoke(new ControlInvokeHandler(DoControlInvoke), new object[] {this, sender, args});
				}
				else
				{
					if (noPanic)
						Invoke(sender, args);
					else
						control.Invoke(new ControlInvokeHandler(DoControlInvoke), new object[] {this, sender, args});
				}
			}
			catch (System.ObjectDisposedException)
			{
			}
			catch (System.Exception)
			{
			}
		}

		public void BeginInvoke(object sender, System.EventArgs args)
		{
			// Does nothing when no handler is subscribed; otherwise the locked Invoke runs later
			// on a thread-pool thread.
			if (m_handler != null)
				new InvokeHandler(Invoke).BeginInvoke(sender, args, null, null);
		}
		
		private delegate void ControlInvokeHandler(SearchEndedEventHandler eh, object sender, System.EventArgs args);

		/// <summary>
		/// Static helper that receives the target wrapper explicitly, so a handler exception in the
		/// marshaled call on the control's thread is swallowed.
		/// </summary>
		private static void DoControlInvoke(SearchEndedEventHandler eh, object sender, System.EventArgs args)
		{
			try
			{
				eh.Invoke(sender, args);
			}
			catch (System.Exception)
			{
			}
		}

		private delegate void InvokeHandler(object sender, System.EventArgs args);
		private delegate void RemoveHandler(System.EventHandler handler);
		private delegate void RemoveTargetHandler(object target);
	}
}
