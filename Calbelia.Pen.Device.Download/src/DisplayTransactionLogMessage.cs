/*
 * Asks on its own message-loop thread whether to open the pen's transaction log, with the visited
 * counts in the message text. Disposal of the owner form or a host Terminating notification sets
 * m_exiting and stops the loop, so a Yes answered after that opens nothing.
 */
using System;
using System.Windows.Forms;
using Calbelia.Win32;
using Calbelia.Runtime.Remoting;
using Calbelia.Windows.Forms;
using Calbelia.Threading;

namespace Calbelia.Pen.Device.Download
{
	/// <summary>
	/// Offer to see the transaction log in the case of corruption or late downloading to the pen.
	/// </summary>
	public class DisplayTransactionLogMessage : MessageLoopThread
	{
		Form m_owner;
		IPen m_pen;
		string m_text;
		bool m_exiting;

		public DisplayTransactionLogMessage(Form owner, IPen pen, int autoVisited, int toBeVisited)
		{
			// autoVisited fills the first placeholder of the resource format and toBeVisited fills
			// the second.
			m_text = String.Format(Resources.Manager.GetString("WarningMoreURLToOpen"),autoVisited,toBeVisited);
			m_pen = pen;

			m_owner = owner;
			if (m_owner != null)
			{
				ControlServices.SetForeground(m_owner);
				m_owner.Disposed += new EventHandler(OnExit);
			}

			EventReceiver.Get(m_pen).Subscribe(new EventHandler(OnPenSubscribe));
		}

		protected override void Main()
		{
			try
			{
				// A PenNotAvailableException from showing the box or opening the log is caught and
				// ignored, so the thread ends quietly.
				DialogResult result = MessageBox.Show(m_owner,
					m_text,
					Resources.Manager.GetString("OpenTransactionDetails")+" - "+m_pen.FriendlyName,  
					MessageBoxButtons.YesNo, MessageBoxIcon.Information);
				if (result == DialogResult.Yes && !m_exiting)
				{
					PenServices.ShowTransactionLog(m_pen);
				}
			}
			catch (PenNotAvailableException)
			{
			}
		}

		void OnExit(object sender, EventArgs e)
		{
			m_exiting = true;
			AsyncInvoke(new Delegates.Void(Stop));
		}

		private void OnPenSubscribe(object sender, EventArgs args)
		{
			// The sender must be an IPen, or the cast throws InvalidCastException.
			IPen pen = (IPen)sender;
			EventReceiver receiver = EventReceiver.Get(pen);
			receiver.AddEvent(
				(int)Calbelia.Pen.Messages.HostNotifications.Terminating, 
				new EventHandler(OnExit) );
		}
	}
}
