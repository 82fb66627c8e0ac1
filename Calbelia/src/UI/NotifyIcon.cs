using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.UI
{
	/// <summary>
	/// Notification area icon whose balloon can be shown, refreshed and hidden at any time and
	/// from any thread: the balloon is a small window of its own near the notification area,
	/// drawn and timed on the thread that created the icon. Showing a balloon while one is up
	/// replaces its content in place.
	/// </summary>
	public class NotifyIcon : Component
	{
		#region Balloon window
		/// <summary>
		/// Topmost borderless window showing an icon, a bold title and the text; it closes on a
		/// click or when its time is up, and never takes the focus.
		/// </summary>
		private class BalloonWindow : Form
		{
			private const int BalloonPadding = 8;
			private const int IconSide = 16;
			private const int TextWidth = 260;
			private NotifyIconInfoTip m_infoTip = NotifyIconInfoTip.None;
			private string m_title = String.Empty;
			private string m_text = String.Empty;
			private Font m_titleFont;
			private Timer m_timer;

			public BalloonWindow()
			{
				FormBorderStyle = FormBorderStyle.None;
				ShowInTaskbar = false;
				TopMost = true;
				StartPosition = FormStartPosition.Manual;
				BackColor = SystemColors.Info;
				ForeColor = SystemColors.InfoText;
				SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
				m_titleFont = new Font(Font, FontStyle.Bold);
				m_timer = new Timer();
				m_timer.Tick += new EventHandler(OnTimerTick);
			}

			protected override bool ShowWithoutActivation
			{
				get { return true; }
			}

			public void ShowBalloon(NotifyIconInfoTip infoTip, string title, string text, int timeout)
			{
				m_infoTip = infoTip;
				m_title = (title == null) ? String.Empty : title;
				m_text = (text == null) ? String.Empty : text;

				int textLeft = BalloonPadding + ((m_infoTip == NotifyIconInfoTip.None) ? 0 : IconSide + BalloonPadding);
				Size titleSize = TextRenderer.MeasureText(m_title, m_titleFont, new Size(TextWidth, 0), TextFormatFlags.WordBreak);
				Size textSize = TextRenderer.MeasureText(m_text, Font, new Size(TextWidth, 0), TextFormatFlags.WordBreak);
				Size size = new Size(textLeft + TextWidth + BalloonPadding,
					BalloonPadding + Math.Max(IconSide, titleSize.Height) + BalloonPadding / 2 + textSize.Height + BalloonPadding);
				Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
				Bounds = new Rectangle(workingArea.Right - size.Width - BalloonPadding, workingArea.Bottom - size.Height - BalloonPadding,
					size.Width, size.Height);

				Invalidate();
				if (!Visible)
				{
					Show();
				}
				m_timer.Stop();
				if (timeout > 0)
				{
					m_timer.Interval = timeout;
					m_timer.Start();
				}
			}

			public void HideBalloon()
			{
				m_timer.Stop();
				Hide();
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				Graphics g = e.Graphics;
				g.DrawRectangle(SystemPens.WindowFrame, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
				int textLeft = BalloonPadding;
				Icon icon = InfoTipIcon;
				if (icon != null)
				{
					g.DrawIcon(icon, new Rectangle(BalloonPadding, BalloonPadding, IconSide, IconSide));
					textLeft += IconSide + BalloonPadding;
				}
				Rectangle titleBounds = new Rectangle(textLeft, BalloonPadding, TextWidth, ClientSize.Height);
				TextRenderer.DrawText(g, m_title, m_titleFont, titleBounds, ForeColor, TextFormatFlags.WordBreak);
				int titleHeight = TextRenderer.MeasureText(m_title, m_titleFont, new Size(TextWidth, 0), TextFormatFlags.WordBreak).Height;
				int textTop = BalloonPadding + Math.Max(IconSide, titleHeight) + BalloonPadding / 2;
				Rectangle textBounds = new Rectangle(textLeft, textTop, TextWidth, ClientSize.Height - textTop);
				TextRenderer.DrawText(g, m_text, Font, textBounds, ForeColor, TextFormatFlags.WordBreak);
				base.OnPaint(e);
			}

			protected override void OnClick(EventArgs e)
			{
				HideBalloon();
				base.OnClick(e);
			}

			protected override void Dispose(bool disposing)
			{
				if (disposing)
				{
					m_timer.Dispose();
					m_titleFont.Dispose();
				}
				base.Dispose(disposing);
			}

			private Icon InfoTipIcon
			{
				get
				{
					switch (m_infoTip)
					{
						case NotifyIconInfoTip.Info: return SystemIcons.Information;
						case NotifyIconInfoTip.Warning: return SystemIcons.Warning;
						case NotifyIconInfoTip.Error: return SystemIcons.Error;
						default: return null;
					}
				}
			}

			private void OnTimerTick(object sender, EventArgs e)
			{
				HideBalloon();
			}
		}
		#endregion

		#region Private members
		private delegate void ShowBalloonHandler(NotifyIconInfoTip infoTip, string title, string text, int timeout);
		private delegate void HideBalloonHandler();

		private System.Windows.Forms.NotifyIcon m_notifyIcon;
		/// <summary>
		/// Created on the thread that creates the icon: balloon calls from other threads are
		/// posted to it.
		/// </summary>
		private Control m_threadControl;
		private BalloonWindow m_balloon = null;
		#endregion

		public NotifyIcon()
		{
			m_notifyIcon = new System.Windows.Forms.NotifyIcon();
			m_threadControl = new Control();
			IntPtr handle = m_threadControl.Handle;
		}

		public NotifyIcon(IContainer container) : this()
		{
			container.Add(this);
		}

		#region Properties and events of the icon
		public Icon Icon
		{
			get { return m_notifyIcon.Icon; }
			set { m_notifyIcon.Icon = value; }
		}

		/// <summary>
		/// Tooltip of the icon.
		/// </summary>
		public string Text
		{
			get { return m_notifyIcon.Text; }
			set { m_notifyIcon.Text = value; }
		}

		public bool Visible
		{
			get { return m_notifyIcon.Visible; }
			set { m_notifyIcon.Visible = value; }
		}

		public ContextMenu ContextMenu
		{
			get { return m_notifyIcon.ContextMenu; }
			set { m_notifyIcon.ContextMenu = value; }
		}

		public event EventHandler Click
		{
			add { m_notifyIcon.Click += value; }
			remove { m_notifyIcon.Click -= value; }
		}

		public event EventHandler DoubleClick
		{
			add { m_notifyIcon.DoubleClick += value; }
			remove { m_notifyIcon.DoubleClick -= value; }
		}

		public event MouseEventHandler MouseUp
		{
			add { m_notifyIcon.MouseUp += value; }
			remove { m_notifyIcon.MouseUp -= value; }
		}
		#endregion

		#region Balloon
		/// <summary>
		/// Shows the balloon, or replaces the content of the one showing, for timeout
		/// milliseconds (until hidden when 0).
		/// </summary>
		public void ShowBalloon(NotifyIconInfoTip infoTip, string title, string text, int timeout)
		{
			if (m_threadControl.InvokeRequired)
			{
				m_threadControl.BeginInvoke(new ShowBalloonHandler(ShowBalloon), new object[] { infoTip, title, text, timeout });
				return;
			}
			if (m_balloon == null || m_balloon.IsDisposed)
			{
				m_balloon = new BalloonWindow();
			}
			m_balloon.ShowBalloon(infoTip, title, text, timeout);
		}

		/// <summary>
		/// Hides the balloon if one is showing.
		/// </summary>
		public void HideBalloon()
		{
			if (m_threadControl.InvokeRequired)
			{
				m_threadControl.BeginInvoke(new HideBalloonHandler(HideBalloon));
				return;
			}
			if (m_balloon != null && !m_balloon.IsDisposed)
			{
				m_balloon.HideBalloon();
			}
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (m_balloon != null)
				{
					m_balloon.Dispose();
				}
				m_notifyIcon.Dispose();
				m_threadControl.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
