/*
 * Handles window messages on one lazily started background thread that owns a hidden popup window.
 * Handlers are registered per message number in that window's table, and its WndProc runs them and
 * decides whether default processing follows. The static Post, Send and Broadcast methods deliver
 * messages. Invoke and BeginInvoke borrow a private message number from the pool to run a handler
 * on the window thread, either waiting for it or not. Stop discards the thread; the next call
 * starts a new one with an empty table, so earlier registrations are gone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;

using Calbelia.Diagnostics.Log;
using Calbelia.Win32.Constants;

namespace Calbelia.Win32
{
	/// <summary>Provides the ability to dispatch window messages to those interested.</summary>
	/// <remarks>
	/// Clients wishing to know about messages are required to add their MessageHandler delegate to
	/// a specific table for the corresponding message.  Each user-defined (WM_APP) message has a
	/// table allowing a layer of filtering.
	/// </remarks>
	public class WindowMessageDispatcher
	{
		#region Classes
		#region LocalMessagePool

		public class LocalMessagePool
		{
			#region Methods

			/// <summary>
			/// Reuses the first free number. If none is free, it allocates a new one from
			/// NewLocalMessage; a new entry starts marked in use, and the pool only grows.
			/// </summary>
			public static int GetMessage()
			{
				EnsurePool();
				lock( SyncPool )
				{
					foreach( LocalMessage entry in m_pool )
					{
						if( !(entry.InUse) )
						{
							entry.InUse = true;
							return entry.Message;
						}
					}

					LocalMessage newMessage = new LocalMessage();
					m_pool.Add(newMessage);
					return newMessage.Message;
				}
			}

			/// <summary>
			/// Marks the number free for reuse; a number that is not in the pool is ignored.
			/// </summary>
			public static void DisposeMessage(int message)
			{
				lock( SyncPool )
				{
					foreach( LocalMessage entry in m_pool )
					{
						if( entry.Message == message )
						{
							entry.InUse = false;
							break;
						}
					}
				}
			}

			#endregion

			#region Private Methods

			/// <summary>
			/// Double-checked creation under a lock on the type, because the pool cannot serve as a
			/// lock until it exists.
			/// </summary>
			private static void EnsurePool()
			{
				if( m_pool == null )
				{
					lock( typeof(LocalMessagePool) )
					{
						if( m_pool == null )
						{
							m_pool = new ArrayList();
						}
					}
				}
			}
			#endregion

			#region Properties

			/// <summary>
			/// The pool list doubles as the lock object for all pool access.
			/// </summary>
			private static object SyncPool { get { return m_pool; } }

			#endregion

			#region Fields

			private static ArrayList m_pool;

			#endregion
		}
		#endregion
		#region DispatchTable

		/// <summary>
		/// Maps message numbers to multicast handlers in a Hashtable; missing keys read back as
		/// null.
		/// </summary>
		private class DispatchTable
		{
			#region Methods

			public bool HasEvent(string message)
			{
				// Names go through RegisterWindowMessage, which returns the same system-wide
				// number for the same string, so named messages match across processes.
				return HasEvent(SafeNativeMethods.RegisterWindowMessage(message));
			}

			public bool HasEvent(int message)
			{
				if( Log.IsVerboseEnabled )
				{
    				Log.MethodEntry((WindowMessage)message);
				}
				lock( SyncRoot )
				{
					return (m_dispatcher[message] as WindowMessageHandler) != null;
				}
			}

			public void AddEvent(string message, WindowMessageHandler handler)
			{
				AddEvent(SafeNativeMethods.RegisterWindowMessage(message), handler);
			}

			public void AddEvent(int message, WindowMessageHandler handler)
			{
				if( Log.IsVerboseEnabled )
				{
    				Log.MethodEntry((WindowMessage)message);
				}
				lock( SyncRoot )
				{
					// Removing and then re-adding keeps each handler in the chain only once and
					// moves it to the end; combining with a null delegate yields just the handler.
					WindowMessageHandler wmh = m_dispatcher[message] as WindowMessageHandler;
					if( wmh == null )
					{
						wmh += handler;
						m_dispatcher[message] = wmh;
					}
					else
					{
						wmh -= handler;
						wmh += handler;
						m_dispatcher[message] = wmh;
					}
				}
			}

			public void RemoveEvent(string message, WindowMessageHandler handler)
			{
				RemoveEvent(SafeNativeMethods.RegisterWindowMessage(message), handler);
			}

			/// <summary>
			/// Deleting the key when the last handler goes keeps HasEvent false and lets RaiseEvent
			/// fall back to default processing.
			/// </summary>
			public void RemoveEvent(int message, WindowMessageHandler handler)
			{
				if( Log.IsVerboseEnabled )
				{
					Log.MethodEntry((WindowMessage)message);
				}
				lock( SyncRoot )
				{
					WindowMessageHandler wmh = m_dispatcher[message] as WindowMessageHandler;
					if( wmh != null )
					{
						wmh -= handler;
						if( wmh == null )
						{
							m_dispatcher.Remove(message);
						}
						else
						{
							m_dispatcher[message] = wmh;
						}
					}
				}
			}

			public void RemoveEvent(string message)
			{
				RemoveEvent(SafeNativeMethods.RegisterWindowMessage(message));
			}

			/// <summary>
			/// Drops every handler for the message at once.
			/// </summary>
			public void RemoveEvent(int message)
			{
				if( Log.IsVerboseEnabled )
				{
    				Log.MethodEntry((WindowMessage)message);
				}
				lock( SyncRoot )
				{
				    m_dispatcher.Remove(message);
				}
			}

			/// <summary>
			/// With no handlers, returns true so default processing runs. Otherwise the invocation
			/// list is copied under the lock and run outside it, so handlers may register or
			/// unregister without affecting this pass.
			/// </summary>
			public bool RaiseEvent(ref Message m)
			{
				if( Log.IsVerboseEnabled )
				{
					Log.MethodEntry((WindowMessage)m.Msg);
				}
				Delegate[] invocationList = null;
				
				lock( SyncRoot )
				{
					WindowMessageHandler wmh = m_dispatcher[m.Msg] as WindowMessageHandler;
					if( wmh == null )
					{
						return true;
					}
					invocationList = wmh.GetInvocationList();
				}
				
				// All handlers share one flag that starts false. Any handler may set or clear it,
				// and the final value decides whether default processing follows.
				bool callDefWndProc = false;
				WindowMessageHandler h;
				foreach( Delegate d in invocationList )
				{
					h = ((WindowMessageHandler)d);
					try
					{
						h(ref m, ref callDefWndProc);
					}
					catch (Exception e)
					{
						// A throwing handler is logged and the remaining handlers still run.
						Log.Error(e);
					}
				}
				
				return callDefWndProc;
			}
			#endregion

			#region Properties

			public object SyncRoot { get { return this; } }

			#endregion

			#region Fields

			[NonSerialized]
			private Hashtable m_dispatcher = new Hashtable();

			#endregion

			#region Logging

			[NonSerialized]
			private static Log Log = new Log();

			#endregion
		}
		#endregion
		#region DispatchThread

		/// <summary>
		/// The window object is built in the constructor, but its handle is created in Initialize
		/// and destroyed in Cleanup before the base cleanup, the reverse of the setup order.
		/// </summary>
		private class DispatchThread : MessageLoopThread
		{
			#region Constructors

			public DispatchThread(string name)
				: base(name)
			{
				m_wnd = new DispatchWindow();
			}

			#endregion

			#region Overridden Protected Methods

			protected override void Initialize()
			{
				Log.MethodEntry();
				
                base.Initialize();

    		    CreateParams cp = new CreateParams();
                // int.MinValue has only the high bit set.
                cp.Style |= int.MinValue; // WS_POPUP = 0x80000000L;
    			cp.Caption = "Calbelia.NET-BroadcastEventWindow";
    			m_wnd.CreateHandle(cp);
    			
    			Log.MethodExit();
			}

			protected override void Cleanup()
			{
				Log.MethodEntry();

    			m_wnd.DestroyHandle();
    			
    			base.Cleanup();

				Log.MethodExit();
			}
			#endregion

			#region Properties

			public IWin32Window Window { get { return m_wnd; } }
			public DispatchTable DispatchTable { get { return m_wnd.DispatchTable; } }

			#endregion

			#region Fields

			private DispatchWindow m_wnd;

			#endregion

			#region Logging

			[NonSerialized]
			private static Log Log = new Log();

			#endregion
		}
		#endregion
		#region LocalMessage

		private class LocalMessage
		{
			#region Properties

			public bool InUse = true;

			public int Message = NewLocalMessage;
			#endregion
		}
		#endregion
		#region DispatchWindow

		private class DispatchWindow : NativeWindow
		{
			#region Constructors

			public DispatchWindow()
			{
				m_dispatchTable = new DispatchTable();
			}
			
			#endregion
			
			#region Overridden Protected Methods
			
			/// <summary>
			/// Default processing runs only when RaiseEvent asks for it, so a handler can swallow a
			/// message by leaving the flag false.
			/// </summary>
			protected override void WndProc(ref Message m)
			{
				if( m_dispatchTable.RaiseEvent(ref m) )
				{
					base.WndProc(ref m);
				}
			}

			/// <summary>
			/// Exceptions reaching the window's thread exception handler are logged, not rethrown.
			/// </summary>
			protected override void OnThreadException(Exception e)
			{
				Log.Error(e);
			}

			#endregion

			#region Properties

			public DispatchTable DispatchTable { get { return m_dispatchTable; } }

			#endregion
			
			#region Fields

			private DispatchTable m_dispatchTable;
			
			#endregion

			#region Logging

			[NonSerialized]
			private static Log Log = new Log();

			#endregion
		}
		#endregion
		#endregion

		#region Properties

		public static IWin32Window Window
		{
			get
			{
				// Reading Window starts the dispatch thread if it is not already running.
				DispatchThread t = GetDispatchThread();
				return t.Window;
			}
		}
		#endregion

		#region Static Public Methods
		#region However the Table is Dispatched

		public static bool HasEvent(WindowMessage message)
		{
			return Table.HasEvent((int)message);
		}

		public static bool HasEvent(string message)
		{
			return Table.HasEvent(message);
		}

		public static bool HasEvent(int message)
		{
			return Table.HasEvent(message);
		}
        #endregion

        #region Message Handlers
        #region Static Handlers

        /// <remarks>This increments starting at 1024 to WindowMessage.Max.</remarks>
        public static int NewLocalMessage
        {
            get
            {
                // Atomic, so concurrent callers get distinct numbers; the first call returns 1025.
                // Freed numbers are recycled by LocalMessagePool, not by this counter.
                return Interlocked.Increment(ref m_localMessage);
            }
        }
        #endregion

        public static void AddEvent(WindowMessage message, WindowMessageHandler handler)
		{
			Table.AddEvent((int)message, handler);
		}

		public static void AddEvent(string message, WindowMessageHandler handler)
		{
			Table.AddEvent(message, handler);
		}

		public static void AddEvent(int message, WindowMessageHandler handler)
		{
			Table.AddEvent(message, handler);
		}
		
		public static void RemoveEvent(WindowMessage message, WindowMessageHandler handler)
		{
			Table.RemoveEvent((int)message, handler);
		}

		public static void RemoveEvent(string message, WindowMessageHandler handler)
		{
			Table.RemoveEvent(message, handler);
		}

		public static void RemoveEvent(int message, WindowMessageHandler handler)
		{
			Table.RemoveEvent(message, handler);
		}

		public static void RemoveEvent(WindowMessage message)
		{
			Table.RemoveEvent((int)message);
		}

		public static void RemoveEvent(string message)
		{
			Table.RemoveEvent(message);
		}

		public static void RemoveEvent(int message)
		{
			Table.RemoveEvent(message);
		}
		#endregion
		#region Asynchronous

		public static void PostMessage(WindowMessage message, IntPtr wParam, IntPtr lParam)
		{
		    // Returns without waiting for the handler to run.
		    WindowHandle.PostMessage(message, wParam, lParam);
        }

		public static void PostMessage(string message, IntPtr wParam, IntPtr lParam)
		{
		    WindowHandle.PostMessage((WindowMessage)(SafeNativeMethods.RegisterWindowMessage(message)), wParam, lParam);
		}

		public static void PostMessage(int message, IntPtr wParam, IntPtr lParam)
		{
		    WindowHandle.PostMessage((WindowMessage)message, wParam, lParam);
		}
		#endregion
		#region Synchronous

		public static IntPtr SendMessage(WindowMessage message, IntPtr wParam, IntPtr lParam)
		{
		    // Blocks until the window thread has processed the message, then returns its result.
		    return WindowHandle.SendMessage(message, wParam, lParam);
		}

		public static IntPtr SendMessage(string message, IntPtr wParam, IntPtr lParam)
		{
		    return WindowHandle.SendMessage((WindowMessage)(SafeNativeMethods.RegisterWindowMessage(message)), wParam, lParam);
		}

		public static IntPtr SendMessage(int message, IntPtr wParam, IntPtr lParam)
		{
		    return WindowHandle.SendMessage((WindowMessage)message, wParam, lParam);
		}
		#endregion
		#region Broadcast

		public static void BroadcastMessage(BroadcastFlag flag, BroadcastRecipient recipients,
			WindowMessage message, IntPtr wParam, IntPtr lParam)
		{
			BroadcastMessage(flag, recipients, (int)message, wParam, lParam);
		}

		public static void BroadcastMessage(BroadcastFlag flag, BroadcastRecipient recipients,
			string message, IntPtr wParam, IntPtr lParam)
		{
			BroadcastMessage(flag, recipients, SafeNativeMethods.RegisterWindowMessage(message), wParam, lParam);
		}

		public static void BroadcastMessage(BroadcastFlag flag, BroadcastRecipient recipients,
			int message, IntPtr wParam, IntPtr lParam)
		{
			// Passed by reference because BroadcastSystemMessage may update the recipient set; the
			// updated value and the return value are dropped.
			int index = (int)recipients;
			
			UnsafeNativeMethods.BroadcastSystemMessage((int)flag, ref index, message, wParam, lParam);
		}
		#endregion
		#region Invoke (Lockup Thread)

		public static IntPtr Invoke(WindowMessageHandler handler, string message)
		{
			return Invoke(handler, message, IntPtr.Zero, IntPtr.Zero);
		}

		public static IntPtr Invoke(WindowMessageHandler handler, string message, IntPtr wParam)
		{
			return Invoke(handler, message, wParam, IntPtr.Zero);
		}

		public static IntPtr Invoke(WindowMessageHandler handler, string message, IntPtr wParam, IntPtr lParam)
		{
			return Invoke(handler, SafeNativeMethods.RegisterWindowMessage(message), wParam, lParam);
		}

		public static IntPtr Invoke(WindowMessageHandler handler, int message)
		{
			return Invoke(handler, message, IntPtr.Zero, IntPtr.Zero);
		}

		public static IntPtr Invoke(WindowMessageHandler handler, int message, IntPtr wParam)
		{
			return Invoke(handler, message, wParam, IntPtr.Zero);
		}

		/// <summary>
		/// The handler is attached only for the duration of a blocking send and is removed in
		/// finally even if the send throws. Only this handler is removed, so others registered on
		/// the same message stay.
		/// </summary>
		public static IntPtr Invoke(WindowMessageHandler handler, int message, IntPtr wParam, IntPtr lParam)
		{
			try
			{
				AddEvent(message, handler);
				return SendMessage(message, wParam, lParam);
			}
			finally
			{
				RemoveEvent(message, handler);
			}
		}

		public static IntPtr Invoke(WindowMessageHandler handler)
		{
			return Invoke(handler, IntPtr.Zero, IntPtr.Zero);
		}

		public static IntPtr Invoke(WindowMessageHandler handler, IntPtr wParam)
		{
			return Invoke(handler, wParam, IntPtr.Zero);
		}

		public static IntPtr Invoke(WindowMessageHandler handler, IntPtr wParam, IntPtr lParam)
		{
			// A private message number lets the finally block drop the whole entry; the number
			// then goes back to the pool.
			int message = LocalMessagePool.GetMessage();
			try
			{
				AddEvent(message, handler);
				return SendMessage(message, wParam, lParam);
			}
			finally
			{
				RemoveEvent(message);
				LocalMessagePool.DisposeMessage(message);
			}
		}
		#endregion
		#region BeginInvoke (Free Thread)

		public static void BeginInvoke(WindowMessageHandler handler)
		{
			BeginInvoke(handler, IntPtr.Zero, IntPtr.Zero);
		}

		public static void BeginInvoke(WindowMessageHandler handler, IntPtr wParam)
		{
			BeginInvoke(handler, wParam, IntPtr.Zero);
		}

		public static void BeginInvoke(WindowMessageHandler handler, IntPtr wParam, IntPtr lParam)
		{
			// Registers a one-shot wrapper and posts without waiting. After the handler runs on
			// the window thread, the wrapper unregisters itself and frees the number, even if the
			// handler throws.
			int message = LocalMessagePool.GetMessage();
			AddEvent(message, delegate(ref Message m, ref bool callDefWndProc)
			{
				Log.MethodEntry();
				try
				{
					handler(ref m, ref callDefWndProc);
				}
				finally
				{
					RemoveEvent(message);
					LocalMessagePool.DisposeMessage(message);
				}
			});
			PostMessage(message, wParam, lParam);
		}
		#endregion
		#endregion

		#region Static Private Methods

		private static DispatchTable Table
		{
			get
			{
				DispatchThread t = GetDispatchThread();
				return t.DispatchTable;
			}
		}

		private static NativeWindowHandle WindowHandle
		{
			get
			{
				IWin32Window window = Window;
			    // A new handle wrapper is built on every access.
			    return new NativeWindowHandle(window);
			}
		}

		/// <summary>
		/// Double-checked: the published thread is read once into a local, and m_thread is assigned
		/// only after Start, so other callers never receive an unstarted thread.
		/// </summary>
		private static DispatchThread GetDispatchThread()
		{
			DispatchThread r = m_thread;
			if( r != null )
			{
				return r;
			}
			
			lock( typeof(WindowMessageDispatcher) )
			{
				r = m_thread;
				if( r != null )
				{
					return r;
				}
				
				r = new DispatchThread("WindowMessageDispatcher");
				r.Start();
				m_thread = r;
			}
			
			return r;
		}

		#endregion

		#region Fields

		private static DispatchThread m_thread;
		private static int m_localMessage = 1024;

		#endregion
		
		#region Public Methods
		
		public static void Stop()
		{
			// The atomic swap ensures only one caller stops a given thread; later calls see null
			// and do nothing. Handlers registered on the old table are not carried over.
			DispatchThread t = Interlocked.Exchange(ref m_thread, null);
			if( t != null )
			{
				t.Stop();
			}
		}
		
		#endregion

		#region Logging

		[NonSerialized]
		private static Log Log = new Log();

		#endregion
	}
}
