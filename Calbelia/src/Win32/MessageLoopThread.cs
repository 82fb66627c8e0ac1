using System;
using System.Threading;
using System.Windows.Forms;

namespace Calbelia.Win32
{
	/// <summary>
	/// A thread with its own Windows Forms message loop. Start runs Initialize on the new thread
	/// and returns once it is done; then Main runs (by default the message loop, until Stop) and
	/// Cleanup after it. AsyncInvoke queues a call to the thread.
	/// </summary>
	public class MessageLoopThread
	{
		private readonly string m_name;
		private readonly ManualResetEvent m_initialized = new ManualResetEvent(false);
		private Thread m_thread;
		private Control m_invoker;

		public MessageLoopThread() : this(null)
		{
		}

		public MessageLoopThread(string name)
		{
			m_name = name;
		}

		public void Start()
		{
			m_thread = new Thread(new ThreadStart(Run));
			m_thread.Name = m_name;
			m_thread.IsBackground = true;
			m_thread.SetApartmentState(ApartmentState.STA);
			m_thread.Start();
			m_initialized.WaitOne();
		}

		/// <summary>Ends the message loop of the thread (closing the forms it shows).</summary>
		public void Stop()
		{
			if (Thread.CurrentThread == m_thread)
			{
				Application.ExitThread();
			}
			else if (m_invoker != null && m_invoker.IsHandleCreated)
			{
				m_invoker.BeginInvoke(new MethodInvoker(Application.ExitThread));
			}
		}

		public void AsyncInvoke(Delegate method, params object[] args)
		{
			m_invoker.BeginInvoke(method, args);
		}

		public object Invoke(Delegate method, params object[] args)
		{
			return m_invoker.Invoke(method, args);
		}

		protected virtual void Initialize()
		{
			m_invoker = new Control();
			m_invoker.CreateControl();
			IntPtr handle = m_invoker.Handle;
		}

		protected virtual void Main()
		{
			Application.Run();
		}

		protected virtual void Cleanup()
		{
			m_invoker.Dispose();
		}

		private void Run()
		{
			try
			{
				Initialize();
			}
			finally
			{
				m_initialized.Set();
			}
			try
			{
				Main();
			}
			finally
			{
				Cleanup();
			}
		}
	}
}
