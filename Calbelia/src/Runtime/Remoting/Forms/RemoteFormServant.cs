using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Calbelia.Win32;

namespace Calbelia.Runtime.Remoting.Forms
{
	/// <summary>
	/// Server side of a form shown for a client (RemoteForm). Show creates the form, with the
	/// arguments given, on a user interface thread of its own in the server's culture, and the
	/// client follows it through the RemoteFormEvent events. Load is raised here, in the server,
	/// with the form as sender. The form closes when its owner goes away.
	/// </summary>
	public class RemoteFormServant : EventSender, IRemoteFormLink
	{
		private IEventSender m_owner;
		private Type m_formType;
		private CultureInfo m_culture;
		private Form m_form;
		private readonly object m_syncForm = new object();

		public event EventHandler Load;

		public RemoteFormServant(IEventSender owner, Type formType, CultureInfo culture)
		{
			m_owner = owner;
			m_formType = formType;
			m_culture = culture;

			if (m_owner != null)
				m_owner.AddEvent((int)EventSenderEvent.Disposing, new Delegates.RemoteEvent(OnOwnerDisposing));
		}

		public Form Form
		{
			get { return m_form; }
		}

		public NativeWindowHandle FormHandle
		{
			get
			{
				Form form = m_form;
				return new NativeWindowHandle(form != null && form.IsHandleCreated ? form.Handle : IntPtr.Zero);
			}
		}

		/// <summary>
		/// A form already shown is brought to the front and returned as it is.
		/// </summary>
		public Form Show(object[] args)
		{
			lock (m_syncForm)
			{
				if (m_form != null)
				{
					Activate();
					return m_form;
				}

				FormThread formThread = new FormThread(this, args);
				Form form = formThread.Start();
				m_form = form;
				return form;
			}
		}

		public bool Activate()
		{
			Form form = m_form;
			if (form == null)
				return false;
			try
			{
				form.Invoke(new MethodInvoker(form.Activate));
				return true;
			}
			catch (Exception e)
			{
				Log.Warning(e);
				return false;
			}
		}

		public void Close()
		{
			Form form = m_form;
			if (form == null)
				return;
			try
			{
				form.Invoke(new MethodInvoker(form.Close));
			}
			catch (Exception e)
			{
				Log.Warning(e);
			}
		}

		protected override string DoFormatEvent(int eventId)
		{
			return ((RemoteFormEvent)eventId).ToString();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Close();
				if (m_owner != null)
				{
					try
					{
						m_owner.RemoveEvent((int)EventSenderEvent.Disposing, new Delegates.RemoteEvent(OnOwnerDisposing));
					}
					catch (Exception e)
					{
						Log.Warning(e);
					}
				}
			}
			base.Dispose(disposing);
		}

		private void OnOwnerDisposing(int id, object sender, EventArgs args)
		{
			Close();
		}

		private void OnLoad(object sender, EventArgs args)
		{
			EventHandler load = Load;
			if (load != null)
				load(sender, args);
			RaiseEvent((int)RemoteFormEvent.Load, sender, EventArgs.Empty);
		}

		private void OnActivated(object sender, EventArgs args)
		{
			BeginRaiseEvent((int)RemoteFormEvent.Activated, sender, EventArgs.Empty);
		}

		private void OnClosing(object sender, System.ComponentModel.CancelEventArgs args)
		{
			RaiseEvent((int)RemoteFormEvent.Closing, sender, EventArgs.Empty);
		}

		private void OnClosed(object sender, EventArgs args)
		{
			lock (m_syncForm)
			{
				m_form = null;
			}
			// The form's own arguments may not cross to the client.
			RaiseEvent((int)RemoteFormEvent.Closed, sender, EventArgs.Empty);
		}

		/// <summary>
		/// The thread that creates the form and runs its message loop until it closes.
		/// </summary>
		private class FormThread
		{
			private RemoteFormServant m_servant;
			private object[] m_args;
			private Form m_form;
			private Exception m_error;
			private ManualResetEvent m_created = new ManualResetEvent(false);

			public FormThread(RemoteFormServant servant, object[] args)
			{
				m_servant = servant;
				m_args = args;
			}

			public Form Start()
			{
				Thread thread = new Thread(new ThreadStart(Run));
				thread.SetApartmentState(ApartmentState.STA);
				thread.IsBackground = true;
				thread.Name = m_servant.m_formType.Name;
				thread.Start();
				m_created.WaitOne();

				if (m_error != null)
					throw new ApplicationException(string.Format("Form {0} could not be shown", m_servant.m_formType), m_error);
				return m_form;
			}

			private void Run()
			{
				try
				{
					if (m_servant.m_culture != null)
						Thread.CurrentThread.CurrentUICulture = m_servant.m_culture;

					Form form = (Form)Activator.CreateInstance(m_servant.m_formType, m_args);
					form.Load += new EventHandler(m_servant.OnLoad);
					form.Load += new EventHandler(OnFormLoad);
					form.Activated += new EventHandler(m_servant.OnActivated);
					form.Closing += new System.ComponentModel.CancelEventHandler(m_servant.OnClosing);
					m_form = form;
					// The servant's Load handlers read Form: it is set before the form loads.
					m_servant.m_form = form;

					// Modal, so that buttons with a DialogResult close it.
					form.ShowDialog();
					// After the form's own Closed handlers, which still read Form (the wizard saves there).
					m_servant.OnClosed(form, EventArgs.Empty);
				}
				catch (Exception e)
				{
					m_error = e;
					Log.Error(e);
				}
				finally
				{
					m_created.Set();
				}
			}

			private void OnFormLoad(object sender, EventArgs args)
			{
				m_created.Set();
			}
		}

		[NonSerialized]
		private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();
	}
}
