/*
 * Shows a borderless, topmost popup that slides up at the bottom right of the primary screen's
 * working area, stays a while, then slides back down and hides. PopUp stores the synchronizee,
 * passes the notified categories to SetupLayout, then calls the private Show, which works out the
 * step timing and starts the single timer. OnTimer moves the window through a four-state cycle
 * kept in taskbarState, from hidden through appearing and visible to disappearing. Mouse handlers
 * on framedControl track hover and press flags, which pick the close button frame and can keep the
 * popup open while it slides. Owner must be set before PopUp is called.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Runtime.InteropServices;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using Calbelia.Pen;
using Calbelia.Pen.Device;
using Calbelia.Resources;
using Calbelia.Win32;
using Calbelia.UI.Extensions;

namespace Calbelia.Pen.TrayIcon
{
	public partial class MessengerWindow : System.Windows.Forms.Form
	{
		#region Constants
		/// <summary>
		/// The slide cycle runs hidden, appearing, visible, disappearing, then back to hidden.
		/// Mouse hover can send disappearing back to appearing.
		/// </summary>
		public enum TaskbarStates
		{
			hidden,
			appearing,
			visible,
			disappearing
		}
		/// <summary>
		/// All times are in milliseconds.
		/// </summary>
		public const int nTimeToShow = 800;
		/// <summary>
		/// HurryUp uses this shorter stay when it is called while the popup is still appearing.
		/// </summary>
		public const int MinToStay = 2000;
		public const int nTimeToHide = 800;
		#endregion

		#region fields
		/// <summary>
		/// Holds the default until the first Show, which overwrites it with its argument. It is
		/// read as the timer interval whenever the popup becomes visible.
		/// </summary>
		private int		nTimeToStay = 10000;
		private 
            System.Windows.Forms.Timer m_timer;
		/// <summary>
		/// Set by PopUp and read when the transaction log link is clicked.
		/// </summary>
		private
            ISynchronizable	m_synchronizee;
		private FramedControl framedControl;
		private System.Windows.Forms.PictureBox pictureBoxPen;
		private Label labelDownload;
		private System.Windows.Forms.LinkLabel linkLabelTransactionLog;
		private System.Windows.Forms.LinkLabel linkLabelOrganizer;
		private System.Windows.Forms.PictureBox pictureBoxLogo;
		private System.Windows.Forms.Panel panelLogo;
		private System.Windows.Forms.LinkLabel linkLabelWriteSynch;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// When this is null, DrawCloseButton draws nothing.
		/// </summary>
		protected Bitmap		CloseBitmap = null;
		protected Point			CloseBitmapLocation;
		protected Size			CloseBitmapSize;
		protected TaskbarStates	taskbarState = TaskbarStates.hidden;
		protected bool			bIsMouseOverPopup = false;
		protected bool			bIsMouseOverClose = false;
		protected bool			bIsMouseDown    = false;
		/// <summary>
		/// These are timer intervals in milliseconds per step, not step counts.
		/// </summary>
		protected int			nShowEvents, nHideEvents;
		/// <summary>
		/// Pixels added or removed per timer tick while sliding in or out.
		/// </summary>
		protected int			nIncrementShow, nIncrementHide;
		protected bool			bKeepVisibleOnMouseOver = true;
		protected bool			bReShowOnMouseOver = false;

		/// <summary>
		/// The full size the slide aims for. Show divides by its height, so the height must be
		/// positive before PopUp.
		/// </summary>
		protected Size			realSize;
		protected bool			m_alwaysHideTransactionLog = false;
		protected bool			m_allowLinkOrganizerVisible = false;
		protected bool			m_allowLinkWriteSyncVisible = false;
        public bool             CloseClickable = true;

		/// <summary>
		/// Built by SetFormRegion and assigned to the form's Region.
		/// </summary>
		protected Region		m_region;
		/// <summary>
		/// Taken fresh on each Show. OnTimer compares Top with its Bottom to know when the
		/// slide-out is done.
		/// </summary>
		private Rectangle		m_workingArea;

		#endregion
		#region events
		/// <summary>
		/// Has the same parameters as PopUp.
		/// </summary>
		public delegate void PopUpHandler(ISynchronizable synchronizee, ArrayList notifiedCategories);

		/// <summary>
		/// Raised after the popup has hidden itself, when the close image is clicked and released.
		/// </summary>
		public event EventHandler CloseClick;
		#endregion

		#region constructor
		/// <summary>
		/// InitializeComponent must run before InitializeComponentBrand, because the brand lookups
		/// use the Name that it sets.
		/// </summary>
		public MessengerWindow()
		{
			InitializeComponent();
			InitializeComponentBrand();

			FormBorderStyle = FormBorderStyle.None;
			WindowState = FormWindowState.Maximized;
			// Showing and then using base.Hide creates the window handle, which Show later passes
			// to ShowWindow. taskbarState stays hidden because the base Hide leaves it alone.
			Show();
			base.Hide();
			WindowState = FormWindowState.Normal;

			ShowInTaskbar = false;
			TopMost = true;
			MaximizeBox = false;
			MinimizeBox = false;
			ControlBox = false;
			CloseClickable = true;
			KeepVisibleOnMouseOver = true;
			// This turns on re-showing on hover, which the field's own initial value leaves off.
			ReShowOnMouseOver = true;
		}

		/// <summary>
		/// Each Visible key must exist as a boolean resource, or the unboxing cast throws.
		/// </summary>
		private void InitializeComponentBrand()
		{
			IResourceTable res = Resources.Manager;

            // Replaces the logo image that InitializeComponent loaded.
            pictureBoxLogo.Image =
                (Image)res.GetObject(this.Name, "pictureBoxLogo.Image");
                
            // The transaction log link is hidden for good when the resource says it is not
            // visible.
            m_alwaysHideTransactionLog =
                !((bool)res.GetObject(this.Name, "linkLabelTransactionLog.Visible"));

			// Only flags are stored here. The link controls themselves are not changed by this
			// method.
			m_allowLinkOrganizerVisible =
				((bool)res.GetObject(this.Name, "linkLabelOrganizer.Visible"));
			m_allowLinkWriteSyncVisible =
				((bool)res.GetObject(this.Name, "linkLabelWriteSynch.Visible"));
		}
		#endregion
		#region public interface
		/// <summary>
		/// Only Show, OnTimer, Hide and StartDisappearing change the state.
		/// </summary>
		public TaskbarStates TaskbarState
		{
			get 
			{
				return taskbarState;
			}
		}

		public int TimeToStay
		{
			get
			{
				return nTimeToStay;
			}
			set
			{
				nTimeToStay = value;
			}
		}

		public bool KeepVisibleOnMouseOver
		{
			get
			{
				return this.bKeepVisibleOnMouseOver;
			}
			set
			{
				this.bKeepVisibleOnMouseOver = value;
			}
		}

		public bool ReShowOnMouseOver
		{
			get
			{
				return this.bReShowOnMouseOver;
			}
			set
			{
				this.bReShowOnMouseOver = value;
			}
		}

		/// <summary>
		/// SetupLayout runs before Show, because Show reads realSize, so the size in place at that
		/// moment sets the animation.
		/// </summary>
		public void PopUp(ISynchronizable synchronizee, ArrayList notifiedCategories)
		{
			m_synchronizee = synchronizee;

			SetupLayout(notifiedCategories);

			this.Show(nTimeToShow, nTimeToStay, nTimeToHide);
		}
		#endregion

		#region private methods

		#region show/hide
		private void Show(int nTimeToShow, int nTimeToStay, int nTimeToHide)
		{
			NativeWindowHandle w = new NativeWindowHandle(this);

			// Owner must be set before PopUp. A minimized owner is restored first.
			if (Owner.WindowState == FormWindowState.Minimized)
			{
				Owner.WindowState = FormWindowState.Normal;
			}

			// TopMost is set again on every show.
			TopMost = true;

			m_workingArea = Screen.PrimaryScreen.WorkingArea;
			TimeToStay = nTimeToStay;

			int nEvents;

			if (nTimeToShow > 10)
			{
				// Each step lasts about 10 ms but never moves less than one pixel, so nEvents is
				// capped by the height. With 800 ms and a height of 120 that gives 80 steps, a 10
				// ms interval and 1 pixel per step. realSize.Height must be positive, because zero
				// makes nEvents zero and the division throws.
				nEvents = Math.Min(nTimeToShow/10, realSize.Height);
				nShowEvents = nTimeToShow / nEvents;
				nIncrementShow = realSize.Height / nEvents;
			}
			else
			{
				// Times of 10 ms or less show the whole height on the first tick.
				nShowEvents = 10;
				nIncrementShow = realSize.Height;
			}

			// Hiding uses the same math as showing. With 800 ms and a height of 120 it gives 80
			// steps, an interval of 10 ms and a step of 1 pixel.
			if (nTimeToHide > 10)
			{
				nEvents = Math.Min(nTimeToHide / 10, realSize.Height);
				nHideEvents = nTimeToHide / nEvents;
				nIncrementHide = realSize.Height / nEvents;
			}
			else
			{
				// Short hide times remove the whole height on one tick.
				nHideEvents = 10;
				nIncrementHide =	realSize.Height;
			}

			// A repeat PopUp behaves according to the current state. Only a hidden popup starts a
			// new slide, and the other states refresh it or hold it in place.
			switch (taskbarState)
			{
				default:
					return;
				case TaskbarStates.hidden:
					// Starts with zero height one pixel above the bottom of the working area, 17
					// pixels in from its right edge. SW_SHOWNOACTIVATE shows it without taking
					// focus.
					SetBounds(m_workingArea.Right - realSize.Width - 17,
					          m_workingArea.Bottom - 1,
					          realSize.Width,
					          0,
					          BoundsSpecified.All);
					SafeNativeMethods.ShowWindow(new HandleRef(this, this.Handle), SafeNativeMethods.ShowWindowStyle.SW_SHOWNOACTIVATE);
					taskbarState = TaskbarStates.appearing;
					m_timer.Interval = nShowEvents;
					m_timer.Enabled = true;
					break;
				// The slide already in progress carries on, and only the new layout is repainted.
				case TaskbarStates.appearing:
					this.Refresh();
					break;
				case TaskbarStates.visible:
					// Already visible, so only the countdown restarts.
					m_timer.Interval = TimeToStay;
					this.Refresh();
					break;
				case TaskbarStates.disappearing:
					// Jumps straight back to full height and stops sliding away.
					this.SetBounds(m_workingArea.Right - realSize.Width - 17,
				               m_workingArea.Bottom - realSize.Height - 1,
				               realSize.Width,
				               realSize.Height);
					taskbarState = TaskbarStates.visible;
					m_timer.Interval = TimeToStay;
					this.Refresh();
					break;
			}
		}

		/// <summary>
		/// Does nothing when already hidden. Stopping the timer keeps OnTimer from moving the
		/// window afterwards.
		/// </summary>
		public new void Hide()
		{
			if (taskbarState != TaskbarStates.hidden)
			{
				m_timer.Enabled = false;
				taskbarState = TaskbarStates.hidden;
				base.Hide();
			}
		}

		/// <summary>
		/// When visible, sliding out starts now. While appearing, the shorter MinToStay is used
		/// once OnTimer reaches the visible state.
		/// </summary>
		public void HurryUp()
		{
			if (taskbarState == TaskbarStates.visible)
			{
				// Stopping and starting the timer makes the new hide interval count from now, not
				// from the last tick.
				m_timer.Stop();
				StartDisappearing();
				m_timer.Start();
			}
			if (taskbarState == TaskbarStates.appearing)
			{
				TimeToStay = MinToStay;
			}
		}

		#endregion

		#region window functions
		/// <summary>
		/// The close button is drawn over framedControl's own painting in pixel units.
		/// </summary>
		private void framedControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics graphix = e.Graphics;

			graphix.PageUnit = GraphicsUnit.Pixel;
			this.DrawCloseButton(graphix);
		}

		private void framedControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bIsMouseDown = true;
			// A repaint is needed only over the close image, to show the pressed frame.
			if (bIsMouseOverClose)
			{
				this.Refresh();
			}
		}

		private void framedControl_MouseEnter(object sender, EventArgs e)
		{
			bIsMouseOverPopup = true;
			this.Refresh();
		}

		private void framedControl_MouseLeave(object sender, EventArgs e)
		{
			// Leaving framedControl also clears the close hover, so the next paint shows the
			// normal frame.
			bIsMouseOverPopup = false;
			bIsMouseOverClose = false;
			this.Refresh();
		}

		private void framedControl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bool needRefresh = false;
			// The bounds are exclusive, so the button's edge pixels do not count. Hovering is
			// ignored unless CloseClickable is set.
			if ((e.X > CloseBitmapLocation.X) && (e.X < (CloseBitmapLocation.X + CloseBitmapSize.Width))
				&& (e.Y > CloseBitmapLocation.Y) && (e.Y < (CloseBitmapLocation.Y + CloseBitmapSize.Height)) && CloseClickable)
			{
				if (!bIsMouseOverClose)
				{
					bIsMouseOverClose = true;
                    this.Cursor = Cursors.Hand;
					needRefresh = true;
				}
			}
			else
			{
				if (bIsMouseOverClose)
				{
					needRefresh = true;
				}
				bIsMouseOverClose = false;
				this.Cursor = Cursors.Default;
			}

			if (needRefresh)
			{
				this.Refresh();
			}
		}

		private void framedControl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The press flag is cleared first, so any repaint after this no longer shows the
			// pressed frame.
			bIsMouseDown    = false;

			// Closing happens only when the button is released over the close image. The popup
			// hides before CloseClick is raised.
			if (bIsMouseOverClose)
			{
				this.Hide();
				if (CloseClick != null)
				{
					CloseClick(this, new System.EventArgs());
				}
			}
		}

		private void TransactionLogLink_LinkClicked( object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e )
		{
			try
			{
				// Only a pen has a transaction log, so other synchronizees do nothing here. If the
				// pen is no longer available, the popup hides.
				IPen pen = m_synchronizee as IPen;
				if (pen != null)
				{
					PenServices.ShowTransactionLog( pen );
				}
			}
			catch (PenNotAvailableException)
			{
				Hide();
			}
		}

		private void OrganizerLink_LinkClicked( object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e )
		{
			// Starts whatever path the configuration holds, with no error handling in this method.
			Process.Start( Configuration.OrganizerPath );
		}

		private void WriteSyncLink_LinkClicked( object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e )
		{
			Process.Start( Configuration.LfpaPath );
		}
		#endregion

		#region paint and layout routines

		#region thread functions
		/// <summary>
		/// One timer drives every phase. Its interval is nShowEvents while appearing, TimeToStay
		/// while visible and nHideEvents while disappearing.
		/// </summary>
		protected void OnTimer(object obj, EventArgs ea)
		{
			// Each tick moves the popup one step according to taskbarState.
			switch(taskbarState)
			{
				default:
					return;
				case TaskbarStates.appearing:
					if (this.Height < realSize.Height)
					{
						// The popup grows upward. Top moves up by the same amount that Height
						// grows, so the bottom edge stays in place.
						this.SetBounds(this.Left, this.Top - nIncrementShow, this.Width, this.Height + nIncrementShow);
					}
					else
					{
						// The last step snaps to the exact height, because the integer increment
						// need not divide it evenly.
						this.Height = realSize.Height;
						this.taskbarState = TaskbarStates.visible;
						// From here on the timer waits the full stay time before calling
						// StartDisappearing.
						m_timer.Interval = TimeToStay;
					}
					break;
				case TaskbarStates.visible:
					StartDisappearing();
					break;
				case TaskbarStates.disappearing:
					// With ReShowOnMouseOver on, hovering turns a slide-out back into a slide-in.
					if (bReShowOnMouseOver && this.bIsMouseOverPopup)
					{
						// The interval stays at nHideEvents, so the slide back up ticks at the
						// hide pace.
						taskbarState = TaskbarStates.appearing;
					}
					else if (this.Top >= m_workingArea.Bottom)
					{
						// Once Top has reached the bottom of the working area, the popup hides and
						// the timer stops.
						this.Hide();
					}
					else
					{
						// The popup shrinks from the top, so the bottom edge stays fixed while it
						// slides down.
						SetBounds(this.Left, this.Top + nIncrementHide, this.Width, this.Height - nIncrementHide);
					}
					break;
			}
		}
		#endregion
		#region painting

		/// <summary>
		/// CloseBitmap holds three frames side by side, each CloseBitmapSize wide: normal, hover
		/// and pressed. With a width of 16 they start at x = 0, 16 and 32.
		/// </summary>
		protected void DrawCloseButton(Graphics graphix)
		{
			if(CloseBitmap != null)
			{
				// The destination rectangle does not change. Only the source frame changes with
				// the hover and press flags.
				Rectangle destLocation = new Rectangle(this.CloseBitmapLocation, CloseBitmapSize);
				Rectangle srcLocation;
				if (bIsMouseOverClose)
				{
					if (bIsMouseDown)
					{
						srcLocation
							= new Rectangle(new System.Drawing.Point(CloseBitmapSize.Width*2, 0),
										    CloseBitmapSize);
					}
					else
					{
						srcLocation
							= new Rectangle(new System.Drawing.Point(CloseBitmapSize.Width, 0),
											CloseBitmapSize);
					}
				}
				else
				{
					srcLocation = new Rectangle(new System.Drawing.Point(0, 0), CloseBitmapSize);
				}
				graphix.DrawImage(this.CloseBitmap,
					destLocation,
					srcLocation,
					GraphicsUnit.Pixel);
			}
		}
		#endregion

		#region layout
		protected void StartDisappearing()
		{
			// If the mouse is over the popup, it stays visible. The short hide interval still
			// applies, so the visible case retries on every hide tick until the mouse leaves.
			if ((bKeepVisibleOnMouseOver == true && this.bIsMouseOverPopup == false)
				|| bKeepVisibleOnMouseOver == false)
			{
				this.taskbarState = TaskbarStates.disappearing;
			}
			// This runs even when the popup stays up, so the visible case comes back on the next
			// short tick instead of after TimeToStay.
			m_timer.Interval = nHideEvents;
		}

		/// <summary>
		/// Gives the form rounded corners with a radius of 10 pixels. The arcs run clockwise from
		/// the top left of framedControl.
		/// </summary>
		protected void SetFormRegion()
		{
			GraphicsPath path = new GraphicsPath();
			int diameter = 20;
			// The arcs use framedControl's bounds in form coordinates, so the rounded outline
			// follows that control, not the form's client edges.
			path.AddArc(framedControl.Left, framedControl.Top, diameter, diameter, 180f, 90f);
			path.AddArc(framedControl.Right - diameter, framedControl.Top, diameter, diameter, -90f, 90f);
			path.AddArc(framedControl.Right - diameter, framedControl.Bottom - diameter, diameter, diameter, 0f, 90f);
			path.AddArc(framedControl.Left, framedControl.Bottom - diameter, diameter, diameter, 90f, 90f);
			path.CloseFigure();
			m_region = new Region(path);
			// Assigning Region clips both painting and hit testing to the rounded outline.
			Region = m_region;
		}

		#endregion
		#endregion
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MessengerWindow));
			this.m_timer = new System.Windows.Forms.Timer(this.components);
			this.framedControl = new FramedControl();
			this.labelDownload = new System.Windows.Forms.Label();
			this.panelLogo = new System.Windows.Forms.Panel();
			this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
			this.linkLabelTransactionLog = new System.Windows.Forms.LinkLabel();
			this.linkLabelOrganizer = new System.Windows.Forms.LinkLabel();
			this.linkLabelWriteSynch = new System.Windows.Forms.LinkLabel();
			this.pictureBoxPen = new System.Windows.Forms.PictureBox();
			this.framedControl.SuspendLayout();
			this.panelLogo.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_timer
			// 
			this.m_timer.Tick += new EventHandler(this.OnTimer);
			// 
			// framedControl
			// 
			this.framedControl.AccessibleDescription = resources.GetString("framedControl.AccessibleDescription");
			this.framedControl.AccessibleName = resources.GetString("framedControl.AccessibleName");
			this.framedControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("framedControl.Anchor")));
			this.framedControl.AutoScroll = ((bool)(resources.GetObject("framedControl.AutoScroll")));
			this.framedControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("framedControl.AutoScrollMargin")));
			this.framedControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("framedControl.AutoScrollMinSize")));
			this.framedControl.BackColor = System.Drawing.Color.White;
			this.framedControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("framedControl.BackgroundImage")));
			this.framedControl.Button11Visible = false;
			this.framedControl.Button12Visible = false;
			this.framedControl.Button13Visible = false;
			this.framedControl.Button21Visible = false;
			this.framedControl.Button22Visible = false;
			this.framedControl.Controls.Add(this.labelDownload);
			this.framedControl.Controls.Add(this.panelLogo);
			this.framedControl.Controls.Add(this.linkLabelTransactionLog);
			this.framedControl.Controls.Add(this.linkLabelOrganizer);
			this.framedControl.Controls.Add(this.linkLabelWriteSynch);
			this.framedControl.Controls.Add(this.pictureBoxPen);
			this.framedControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("framedControl.Dock")));
			this.framedControl.DockPadding.Bottom = 7;
			this.framedControl.DockPadding.Left = 7;
			this.framedControl.DockPadding.Right = 7;
			this.framedControl.DockPadding.Top = 30;
			this.framedControl.Enabled = ((bool)(resources.GetObject("framedControl.Enabled")));
			this.framedControl.Font = ((System.Drawing.Font)(resources.GetObject("framedControl.Font")));
			this.framedControl.GroupButton1Visible = false;
			this.framedControl.GroupButton2Visible = false;
			this.framedControl.Icon = null;
			this.framedControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("framedControl.ImeMode")));
			this.framedControl.Location = ((System.Drawing.Point)(resources.GetObject("framedControl.Location")));
			this.framedControl.Name = "framedControl";
			this.framedControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("framedControl.RightToLeft")));
			this.framedControl.Size = ((System.Drawing.Size)(resources.GetObject("framedControl.Size")));
			this.framedControl.TabIndex = ((int)(resources.GetObject("framedControl.TabIndex")));
			this.framedControl.Title = null;
			this.framedControl.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.framedControl.Visible = ((bool)(resources.GetObject("framedControl.Visible")));
			this.framedControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.framedControl_MouseUp);
			this.framedControl.Paint += new System.Windows.Forms.PaintEventHandler(this.framedControl_Paint);
			this.framedControl.MouseEnter += new System.EventHandler(this.framedControl_MouseEnter);
			this.framedControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.framedControl_MouseMove);
			this.framedControl.MouseLeave += new System.EventHandler(this.framedControl_MouseLeave);
			this.framedControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.framedControl_MouseDown);
			// 
			// labelDownload
			// 
			this.labelDownload.AccessibleDescription = resources.GetString("labelDownload.AccessibleDescription");
			this.labelDownload.AccessibleName = resources.GetString("labelDownload.AccessibleName");
			this.labelDownload.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDownload.Anchor")));
			this.labelDownload.AutoSize = ((bool)(resources.GetObject("labelDownload.AutoSize")));
			this.labelDownload.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDownload.Dock")));
			this.labelDownload.Enabled = ((bool)(resources.GetObject("labelDownload.Enabled")));
			this.labelDownload.Font = ((System.Drawing.Font)(resources.GetObject("labelDownload.Font")));
			this.labelDownload.Image = ((System.Drawing.Image)(resources.GetObject("labelDownload.Image")));
			this.labelDownload.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDownload.ImageAlign")));
			this.labelDownload.ImageIndex = ((int)(resources.GetObject("labelDownload.ImageIndex")));
			this.labelDownload.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDownload.ImeMode")));
			this.labelDownload.Location = ((System.Drawing.Point)(resources.GetObject("labelDownload.Location")));
			this.labelDownload.Name = "labelDownload";
			this.labelDownload.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDownload.RightToLeft")));
			this.labelDownload.Size = ((System.Drawing.Size)(resources.GetObject("labelDownload.Size")));
			this.labelDownload.TabIndex = ((int)(resources.GetObject("labelDownload.TabIndex")));
			this.labelDownload.Text = resources.GetString("labelDownload.Text");
			this.labelDownload.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDownload.TextAlign")));
			this.labelDownload.Visible = ((bool)(resources.GetObject("labelDownload.Visible")));
			// 
			// panelLogo
			// 
			this.panelLogo.AccessibleDescription = resources.GetString("panelLogo.AccessibleDescription");
			this.panelLogo.AccessibleName = resources.GetString("panelLogo.AccessibleName");
			this.panelLogo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelLogo.Anchor")));
			this.panelLogo.AutoScroll = ((bool)(resources.GetObject("panelLogo.AutoScroll")));
			this.panelLogo.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelLogo.AutoScrollMargin")));
			this.panelLogo.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelLogo.AutoScrollMinSize")));
			this.panelLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelLogo.BackgroundImage")));
			this.panelLogo.Controls.Add(this.pictureBoxLogo);
			this.panelLogo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelLogo.Dock")));
			this.panelLogo.DockPadding.Left = 3;
			this.panelLogo.DockPadding.Top = 3;
			this.panelLogo.Enabled = ((bool)(resources.GetObject("panelLogo.Enabled")));
			this.panelLogo.Font = ((System.Drawing.Font)(resources.GetObject("panelLogo.Font")));
			this.panelLogo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelLogo.ImeMode")));
			this.panelLogo.Location = ((System.Drawing.Point)(resources.GetObject("panelLogo.Location")));
			this.panelLogo.Name = "panelLogo";
			this.panelLogo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelLogo.RightToLeft")));
			this.panelLogo.Size = ((System.Drawing.Size)(resources.GetObject("panelLogo.Size")));
			this.panelLogo.TabIndex = ((int)(resources.GetObject("panelLogo.TabIndex")));
			this.panelLogo.Text = resources.GetString("panelLogo.Text");
			this.panelLogo.Visible = ((bool)(resources.GetObject("panelLogo.Visible")));
			// 
			// pictureBoxLogo
			// 
			this.pictureBoxLogo.AccessibleDescription = resources.GetString("pictureBoxLogo.AccessibleDescription");
			this.pictureBoxLogo.AccessibleName = resources.GetString("pictureBoxLogo.AccessibleName");
			this.pictureBoxLogo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBoxLogo.Anchor")));
			this.pictureBoxLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxLogo.BackgroundImage")));
			this.pictureBoxLogo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBoxLogo.Dock")));
			this.pictureBoxLogo.Enabled = ((bool)(resources.GetObject("pictureBoxLogo.Enabled")));
			this.pictureBoxLogo.Font = ((System.Drawing.Font)(resources.GetObject("pictureBoxLogo.Font")));
			this.pictureBoxLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLogo.Image")));
			this.pictureBoxLogo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBoxLogo.ImeMode")));
			this.pictureBoxLogo.Location = ((System.Drawing.Point)(resources.GetObject("pictureBoxLogo.Location")));
			this.pictureBoxLogo.Name = "pictureBoxLogo";
			this.pictureBoxLogo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBoxLogo.RightToLeft")));
			this.pictureBoxLogo.Size = ((System.Drawing.Size)(resources.GetObject("pictureBoxLogo.Size")));
			this.pictureBoxLogo.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBoxLogo.SizeMode")));
			this.pictureBoxLogo.TabIndex = ((int)(resources.GetObject("pictureBoxLogo.TabIndex")));
			this.pictureBoxLogo.TabStop = false;
			this.pictureBoxLogo.Text = resources.GetString("pictureBoxLogo.Text");
			this.pictureBoxLogo.Visible = ((bool)(resources.GetObject("pictureBoxLogo.Visible")));
			// 
			// linkLabelTransactionLog
			// 
			this.linkLabelTransactionLog.AccessibleDescription = resources.GetString("linkLabelTransactionLog.AccessibleDescription");
			this.linkLabelTransactionLog.AccessibleName = resources.GetString("linkLabelTransactionLog.AccessibleName");
			this.linkLabelTransactionLog.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkLabelTransactionLog.Anchor")));
			this.linkLabelTransactionLog.AutoSize = ((bool)(resources.GetObject("linkLabelTransactionLog.AutoSize")));
			this.linkLabelTransactionLog.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkLabelTransactionLog.Dock")));
			this.linkLabelTransactionLog.Enabled = ((bool)(resources.GetObject("linkLabelTransactionLog.Enabled")));
			this.linkLabelTransactionLog.Font = ((System.Drawing.Font)(resources.GetObject("linkLabelTransactionLog.Font")));
			this.linkLabelTransactionLog.Image = ((System.Drawing.Image)(resources.GetObject("linkLabelTransactionLog.Image")));
			this.linkLabelTransactionLog.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkLabelTransactionLog.ImageAlign")));
			this.linkLabelTransactionLog.ImageIndex = ((int)(resources.GetObject("linkLabelTransactionLog.ImageIndex")));
			this.linkLabelTransactionLog.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkLabelTransactionLog.ImeMode")));
			this.linkLabelTransactionLog.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkLabelTransactionLog.LinkArea")));
			this.linkLabelTransactionLog.Location = ((System.Drawing.Point)(resources.GetObject("linkLabelTransactionLog.Location")));
			this.linkLabelTransactionLog.Name = "linkLabelTransactionLog";
			this.linkLabelTransactionLog.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkLabelTransactionLog.RightToLeft")));
			this.linkLabelTransactionLog.Size = ((System.Drawing.Size)(resources.GetObject("linkLabelTransactionLog.Size")));
			this.linkLabelTransactionLog.TabIndex = ((int)(resources.GetObject("linkLabelTransactionLog.TabIndex")));
			this.linkLabelTransactionLog.TabStop = true;
			this.linkLabelTransactionLog.Text = resources.GetString("linkLabelTransactionLog.Text");
			this.linkLabelTransactionLog.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkLabelTransactionLog.TextAlign")));
			this.linkLabelTransactionLog.Visible = ((bool)(resources.GetObject("linkLabelTransactionLog.Visible")));
			// 
			// linkLabelOrganizer
			// 
			this.linkLabelOrganizer.AccessibleDescription = resources.GetString("linkLabelOrganizer.AccessibleDescription");
			this.linkLabelOrganizer.AccessibleName = resources.GetString("linkLabelOrganizer.AccessibleName");
			this.linkLabelOrganizer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkLabelOrganizer.Anchor")));
			this.linkLabelOrganizer.AutoSize = ((bool)(resources.GetObject("linkLabelOrganizer.AutoSize")));
			this.linkLabelOrganizer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkLabelOrganizer.Dock")));
			this.linkLabelOrganizer.Enabled = ((bool)(resources.GetObject("linkLabelOrganizer.Enabled")));
			this.linkLabelOrganizer.Font = ((System.Drawing.Font)(resources.GetObject("linkLabelOrganizer.Font")));
			this.linkLabelOrganizer.Image = ((System.Drawing.Image)(resources.GetObject("linkLabelOrganizer.Image")));
			this.linkLabelOrganizer.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkLabelOrganizer.ImageAlign")));
			this.linkLabelOrganizer.ImageIndex = ((int)(resources.GetObject("linkLabelOrganizer.ImageIndex")));
			this.linkLabelOrganizer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkLabelOrganizer.ImeMode")));
			this.linkLabelOrganizer.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkLabelOrganizer.LinkArea")));
			this.linkLabelOrganizer.Location = ((System.Drawing.Point)(resources.GetObject("linkLabelOrganizer.Location")));
			this.linkLabelOrganizer.Name = "linkLabelOrganizer";
			this.linkLabelOrganizer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkLabelOrganizer.RightToLeft")));
			this.linkLabelOrganizer.Size = ((System.Drawing.Size)(resources.GetObject("linkLabelOrganizer.Size")));
			this.linkLabelOrganizer.TabIndex = ((int)(resources.GetObject("linkLabelOrganizer.TabIndex")));
			this.linkLabelOrganizer.TabStop = true;
			this.linkLabelOrganizer.Text = resources.GetString("linkLabelOrganizer.Text");
			this.linkLabelOrganizer.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkLabelOrganizer.TextAlign")));
			this.linkLabelOrganizer.Visible = ((bool)(resources.GetObject("linkLabelOrganizer.Visible")));
			this.linkLabelOrganizer.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OrganizerLink_LinkClicked);
			// 
			// linkLabelWriteSynch
			// 
			this.linkLabelWriteSynch.AccessibleDescription = resources.GetString("linkLabelWriteSynch.AccessibleDescription");
			this.linkLabelWriteSynch.AccessibleName = resources.GetString("linkLabelWriteSynch.AccessibleName");
			this.linkLabelWriteSynch.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkLabelWriteSynch.Anchor")));
			this.linkLabelWriteSynch.AutoSize = ((bool)(resources.GetObject("linkLabelWriteSynch.AutoSize")));
			this.linkLabelWriteSynch.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkLabelWriteSynch.Dock")));
			this.linkLabelWriteSynch.Enabled = ((bool)(resources.GetObject("linkLabelWriteSynch.Enabled")));
			this.linkLabelWriteSynch.Font = ((System.Drawing.Font)(resources.GetObject("linkLabelWriteSynch.Font")));
			this.linkLabelWriteSynch.Image = ((System.Drawing.Image)(resources.GetObject("linkLabelWriteSynch.Image")));
			this.linkLabelWriteSynch.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkLabelWriteSynch.ImageAlign")));
			this.linkLabelWriteSynch.ImageIndex = ((int)(resources.GetObject("linkLabelWriteSynch.ImageIndex")));
			this.linkLabelWriteSynch.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkLabelWriteSynch.ImeMode")));
			this.linkLabelWriteSynch.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkLabelWriteSynch.LinkArea")));
			this.linkLabelWriteSynch.Location = ((System.Drawing.Point)(resources.GetObject("linkLabelWriteSynch.Location")));
			this.linkLabelWriteSynch.Name = "linkLabelWriteSynch";
			this.linkLabelWriteSynch.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkLabelWriteSynch.RightToLeft")));
			this.linkLabelWriteSynch.Size = ((System.Drawing.Size)(resources.GetObject("linkLabelWriteSynch.Size")));
			this.linkLabelWriteSynch.TabIndex = ((int)(resources.GetObject("linkLabelWriteSynch.TabIndex")));
			this.linkLabelWriteSynch.TabStop = true;
			this.linkLabelWriteSynch.Text = resources.GetString("linkLabelWriteSynch.Text");
			this.linkLabelWriteSynch.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkLabelWriteSynch.TextAlign")));
			this.linkLabelWriteSynch.Visible = ((bool)(resources.GetObject("linkLabelWriteSynch.Visible")));
			// 
			// pictureBoxPen
			// 
			this.pictureBoxPen.AccessibleDescription = resources.GetString("pictureBoxPen.AccessibleDescription");
			this.pictureBoxPen.AccessibleName = resources.GetString("pictureBoxPen.AccessibleName");
			this.pictureBoxPen.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBoxPen.Anchor")));
			this.pictureBoxPen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxPen.BackgroundImage")));
			this.pictureBoxPen.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBoxPen.Dock")));
			this.pictureBoxPen.Enabled = ((bool)(resources.GetObject("pictureBoxPen.Enabled")));
			this.pictureBoxPen.Font = ((System.Drawing.Font)(resources.GetObject("pictureBoxPen.Font")));
			this.pictureBoxPen.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPen.Image")));
			this.pictureBoxPen.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBoxPen.ImeMode")));
			this.pictureBoxPen.Location = ((System.Drawing.Point)(resources.GetObject("pictureBoxPen.Location")));
			this.pictureBoxPen.Name = "pictureBoxPen";
			this.pictureBoxPen.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBoxPen.RightToLeft")));
			this.pictureBoxPen.Size = ((System.Drawing.Size)(resources.GetObject("pictureBoxPen.Size")));
			this.pictureBoxPen.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBoxPen.SizeMode")));
			this.pictureBoxPen.TabIndex = ((int)(resources.GetObject("pictureBoxPen.TabIndex")));
			this.pictureBoxPen.TabStop = false;
			this.pictureBoxPen.Text = resources.GetString("pictureBoxPen.Text");
			this.pictureBoxPen.Visible = ((bool)(resources.GetObject("pictureBoxPen.Visible")));
			// 
			// MessengerWindow
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.framedControl);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "MessengerWindow";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.framedControl.ResumeLayout(false);
			this.panelLogo.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
