using System;
using System.Threading;
using System.Windows.Forms;

namespace Calbelia.Runtime.Remoting.Forms
{
	/// <summary>
	/// Client side of a form that a server shows (RemoteFormServant). Show opens it and returns;
	/// ShowDialog keeps the owner's window disabled until the form closes, and returns the form's
	/// DialogResult (Cancel when the server goes away first).
	/// </summary>
	public class RemoteForm
	{
		private Control m_owner;
		private IRemoteFormLink m_link;
		private ManualResetEvent m_closed = new ManualResetEvent(false);

		public RemoteForm(Control owner, IRemoteFormLink link)
		{
			m_owner = owner;
			m_link = link;
		}

		public Form Show(params object[] args)
		{
			return m_link.Show(args);
		}

		public DialogResult ShowDialog(params object[] args)
		{
			Control ownerWindow = null;
			if (m_owner != null)
				ownerWindow = m_owner.FindForm() != null ? m_owner.FindForm() : m_owner;

			EventReceiver receiver = EventReceiver.Get(m_link);
			EventHandler onClosed = new EventHandler(OnClosed);
			m_closed.Reset();
			receiver.AddEvent((int)RemoteFormEvent.Closed, onClosed);
			receiver.AddEvent((int)EventSenderEvent.Disposed, onClosed);
			try
			{
				Form form = m_link.Show(args);
				if (ownerWindow != null)
					ownerWindow.Enabled = false;

				// Not Application.DoEvents: under Mono it returns only once the owner thread's queue
				// is empty, which a busy owner may never reach. The owner stays disabled meanwhile.
				m_closed.WaitOne();

				try
				{
					return form.DialogResult;
				}
				catch (Exception e)
				{
					Log.Warning(e);
					return DialogResult.Cancel;
				}
			}
			finally
			{
				if (ownerWindow != null)
					ownerWindow.Enabled = true;
				receiver.RemoveEvent((int)RemoteFormEvent.Closed, onClosed);
				receiver.RemoveEvent((int)EventSenderEvent.Disposed, onClosed);
			}
		}

		private void OnClosed(object sender, EventArgs args)
		{
			m_closed.Set();
		}

		[NonSerialized]
		private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();
	}
}
