using System;
using System.Reflection;
using System.Windows.Forms;

using Calbelia.Notifications;

namespace Calbelia.UI.Extensions
{
	/// <summary>
	/// List view that tells when it has been painted, so that the owner can prepare what the
	/// visible items show (thumbnails built only for the items in view).
	/// </summary>
	public class ListViewEx : System.Windows.Forms.ListView
	{
		#region Private members
		private const int WM_PAINT = 0x000F;
		/// <summary>
		/// Set while PaintList runs: what its handlers change repaints the list, and that must not
		/// raise PaintList again inside them.
		/// </summary>
		private bool m_raisingPaintList = false;
		private bool m_childrenHooked = false;
		#endregion

		/// <summary>
		/// Raised after the list has painted. The notification carries no data.
		/// </summary>
		public event NotificationHandler PaintList;

		public ListViewEx()
		{
		}

		#region Methods
		protected virtual void OnPaintList(NotificationEventArgs e)
		{
			if (m_raisingPaintList || PaintList == null)
			{
				return;
			}
			m_raisingPaintList = true;
			try
			{
				PaintList(this, e);
			}
			finally
			{
				m_raisingPaintList = false;
			}
		}

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			if (m.Msg == WM_PAINT)
			{
				OnPaintList(new NotificationEventArgs(null));
			}
		}

		/// <summary>
		/// Mono draws the items in child controls of its own, which cover the list, so the list
		/// itself receives no WM_PAINT; the paint of those children stands for the list's there.
		/// They are not in Controls, Mono lists them through its internal GetAllControls; on
		/// Windows the method does not exist and nothing is hooked.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if (m_childrenHooked)
			{
				return;
			}
			MethodInfo getAllControls = typeof(Control.ControlCollection).GetMethod("GetAllControls",
				BindingFlags.Instance | BindingFlags.NonPublic);
			if (getAllControls == null)
			{
				return;
			}
			foreach (Control child in (Control[])getAllControls.Invoke(Controls, null))
			{
				child.Paint += new PaintEventHandler(OnChildPaint);
			}
			m_childrenHooked = true;
		}

		private void OnChildPaint(object sender, PaintEventArgs e)
		{
			OnPaintList(new NotificationEventArgs(null));
		}
		#endregion
	}
}
