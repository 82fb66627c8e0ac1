/*
 * Defines the context that brackets one remote event dispatch. A caller builds a
 * RemoteInvokeContext with a lock object, optional pre- and post-callbacks and a free Data slot.
 * RemoteDelegate locks SyncRoot and sets Targets to the number of handlers about to run. It then
 * asks PreInvoke whether to go ahead, and always calls PostInvoke afterward. Exceptions thrown by
 * either callback are logged and never reach the dispatcher.
 */
using System;
using System.Net.Sockets;
using System.Runtime.Remoting;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.Log;

namespace Calbelia.Runtime.Remoting
{
	public interface IRemoteInvokeContext
	{
		object	  SyncRoot	{ get; }

		EventArgs Args		{ get; set; }
		object    Data		{ get; set; }
		int				  Targets	{ get; set; }

		bool    PreInvoke();
		void    PostInvoke();
	}

	public delegate void RemotePreInvoker(IRemoteInvokeContext context);
	public delegate bool RemotePreInvokeCallback(IRemoteInvokeContext context);
	public delegate void RemotePostInvokeCallback(IRemoteInvokeContext context);

	public class RemoteInvokeContext : IRemoteInvokeContext
	{
		public RemoteInvokeContext(object mutex)
			:
			this(mutex, EventArgs.Empty, null, null, null)
		{
		}
		public RemoteInvokeContext(object mutex, EventArgs invocationArgs)
			:
			this(mutex, invocationArgs, null, null, null)
		{
		}
		public RemoteInvokeContext(object mutex, RemotePreInvokeCallback preInvoke)
			:
			this(mutex, EventArgs.Empty, preInvoke, null, null)
		{
		}
		public RemoteInvokeContext(object mutex, RemotePreInvokeCallback preInvoke, object data)
			:
			this(mutex, EventArgs.Empty, preInvoke, null, data)
		{
		}
		public RemoteInvokeContext(object mutex, RemotePreInvokeCallback preInvoke, RemotePostInvokeCallback postInvoke)
			:
			this(mutex, EventArgs.Empty, preInvoke, postInvoke, null)
		{
		}
		public RemoteInvokeContext(object mutex, RemotePreInvokeCallback preInvoke, RemotePostInvokeCallback postInvoke, object data)
			:
			this(mutex, EventArgs.Empty, preInvoke, postInvoke, data)
		{
		}
		/// <summary>
		/// All public constructors funnel here. Arguments left out become EventArgs.Empty or null,
		/// and Targets always starts at zero.
		/// </summary>
		private RemoteInvokeContext(object mutex, EventArgs invocationArgs, RemotePreInvokeCallback preInvoke, RemotePostInvokeCallback postInvoke, object data)
		{
			m_mutex = mutex;
			m_invocationArgs = invocationArgs;
			m_preInvoke = preInvoke;
			m_postInvoke = postInvoke;
			m_data = data;
			m_targets = 0;
		}

		#region IRemoteInvokeContext implementation
		public object SyncRoot
		{
			get { return m_mutex; }
		}

		public EventArgs Args
		{
			get { return m_invocationArgs;  }
			set { m_invocationArgs = value; }
		}
		public object Data
		{
			get { return m_data;	}
			set { m_data = value;   }
		}
		/// <summary>
		/// Targets holds the handler count the dispatcher is about to call, or zero when the
		/// dispatch was vetoed, so PostInvoke can read it.
		/// </summary>
		public int Targets
		{
			get { return m_targets;	}
			set { m_targets = value; }
		}

		public bool PreInvoke()
		{
			// With no pre-callback, invocation is allowed by default.
			bool invokeAllowed = true;
			
			if (m_preInvoke != null)
			{	
				try
				{
					try
					{
						if(Log.IsVerboseEnabled)
							Log.MethodEntryId(Calbelia.Delegates.GetDescription(m_preInvoke));
						// Only this call can turn the answer to false. If the callback throws,
						// invokeAllowed keeps its default, so a failing callback lets the dispatch
						// go ahead.
						invokeAllowed = m_preInvoke(this);
					}
					catch(Exception exception)
					{
						Log.Error(exception);
					}
				}
				finally
				{
					// The finally block logs the exit along with the final decision, including
					// after a logged exception.
					if(Log.IsVerboseEnabled)
						Log.MethodExitId(Calbelia.Delegates.GetDescription(m_preInvoke), invokeAllowed);
				}
			}

			return invokeAllowed;
		}
		public void PostInvoke()
		{
			// PostInvoke does nothing without a callback. Its exceptions are logged and swallowed,
			// just like PreInvoke's.
			if (m_postInvoke != null)
			{
				try
				{
					try
					{
						if(Log.IsVerboseEnabled)
							Log.MethodEntryId(Calbelia.Delegates.GetDescription(m_postInvoke));
						m_postInvoke(this);
					}
					catch(Exception exception)
					{
						Log.Error(exception);
					}
				}
				finally
				{
					if(Log.IsVerboseEnabled)
						Log.MethodExitId(Calbelia.Delegates.GetDescription(m_postInvoke));
				}
			}
		}
		#endregion

		#region Fields
		private object				 m_mutex;
		private EventArgs		     m_invocationArgs;
		private RemotePreInvokeCallback   m_preInvoke;
		private RemotePostInvokeCallback  m_postInvoke;
		private object						  m_data;
		private int						  m_targets;

		[NonSerialized]
		private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();
		#endregion
	};
}
