/*
 * Shows a pen's clock in local time and lets the user set that clock to the computer's current UTC
 * time. Nothing happens until ActivePenSettingsEvent is assigned, which subscribes the handlers
 * for enabling, disabling, pen changes and downloads. On enable or pen change, the pen's clock is
 * read into m_localPenTime, and a one-second timer displays it and advances it. Disabling stops
 * the timer and blanks the label, and a running download disables the set button.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.ComponentModel;

using Calbelia.Pen.Device;


namespace Calbelia.Pen.PenSettings
{
	public class Clock : UserControl
	{
		public Clock()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Layout and text for each control come from the resource file under keys of the form
		/// name.Property. The timer interval of 1000 ms is set here and is also the step
		/// ShowCurrentPenTime adds per tick.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ResourceManager resources = new ResourceManager(typeof (Clock));
			this.m_buttonSetClock = new Button();
			this.m_labelClocks = new Label();
			this.m_labelSetPenLocalClock = new Label();
			this.m_timer = new Timer(this.components);
			this.m_labelPenLocalClockValue = new Label();
			this.m_labelPenLocalClockTitle = new Label();
			base.SuspendLayout();
			this.m_buttonSetClock.AccessibleDescription =
			    resources.GetString("m_buttonSetClock.AccessibleDescription");
			this.m_buttonSetClock.AccessibleName = resources.GetString("m_buttonSetClock.AccessibleName");
			this.m_buttonSetClock.Anchor = ((AnchorStyles) (resources.GetObject("m_buttonSetClock.Anchor")));
			this.m_buttonSetClock.BackgroundImage = ((Image) (resources.GetObject("m_buttonSetClock.BackgroundImage")));
			this.m_buttonSetClock.Dock = ((DockStyle) (resources.GetObject("m_buttonSetClock.Dock")));
			this.m_buttonSetClock.Enabled = ((bool) (resources.GetObject("m_buttonSetClock.Enabled")));
			this.m_buttonSetClock.FlatStyle = ((FlatStyle) (resources.GetObject("m_buttonSetClock.FlatStyle")));
			this.m_buttonSetClock.Font = ((System.Drawing.Font) (resources.GetObject("m_buttonSetClock.Font")));
			this.m_buttonSetClock.Image = ((Image) (resources.GetObject("m_buttonSetClock.Image")));
			this.m_buttonSetClock.ImageAlign = ((System.Drawing.ContentAlignment)
			                                    (resources.GetObject("m_buttonSetClock.ImageAlign")));
			this.m_buttonSetClock.ImageIndex = ((int) (resources.GetObject("m_buttonSetClock.ImageIndex")));
			this.m_buttonSetClock.ImeMode = ((ImeMode) (resources.GetObject("m_buttonSetClock.ImeMode")));
			this.m_buttonSetClock.Location = ((System.Drawing.Point) (resources.GetObject("m_buttonSetClock.Location")));
			this.m_buttonSetClock.Name = "m_buttonSetClock";
			this.m_buttonSetClock.RightToLeft =
			    ((RightToLeft) (resources.GetObject("m_buttonSetClock.RightToLeft")));
			this.m_buttonSetClock.Size = ((System.Drawing.Size) (resources.GetObject("m_buttonSetClock.Size")));
			this.m_buttonSetClock.TabIndex = ((int) (resources.GetObject("m_buttonSetClock.TabIndex")));
			this.m_buttonSetClock.Text = resources.GetString("m_buttonSetClock.Text");
			this.m_buttonSetClock.TextAlign = ((System.Drawing.ContentAlignment)
			                                   (resources.GetObject("m_buttonSetClock.TextAlign")));
			this.m_buttonSetClock.Visible = ((bool) (resources.GetObject("m_buttonSetClock.Visible")));
			this.m_buttonSetClock.Click += new EventHandler(this.OnButtonSetClockClick);
			this.m_labelClocks.AccessibleDescription = resources.GetString("m_labelClocks.AccessibleDescription");
			this.m_labelClocks.AccessibleName = resources.GetString("m_labelClocks.AccessibleName");
			this.m_labelClocks.Anchor = ((AnchorStyles) (resources.GetObject("m_labelClocks.Anchor")));
			this.m_labelClocks.AutoSize = ((bool) (resources.GetObject("m_labelClocks.AutoSize")));
			this.m_labelClocks.Dock = ((DockStyle) (resources.GetObject("m_labelClocks.Dock")));
			this.m_labelClocks.Enabled = ((bool) (resources.GetObject("m_labelClocks.Enabled")));
			this.m_labelClocks.Font = ((System.Drawing.Font) (resources.GetObject("m_labelClocks.Font")));
			this.m_labelClocks.Image = ((Image) (resources.GetObject("m_labelClocks.Image")));
			this.m_labelClocks.ImageAlign = ((System.Drawing.ContentAlignment)
			                                 (resources.GetObject("m_labelClocks.ImageAlign")));
			this.m_labelClocks.ImageIndex = ((int) (resources.GetObject("m_labelClocks.ImageIndex")));
			this.m_labelClocks.ImeMode = ((ImeMode) (resources.GetObject("m_labelClocks.ImeMode")));
			this.m_labelClocks.Location = ((System.Drawing.Point) (resources.GetObject("m_labelClocks.Location")));
			this.m_labelClocks.Name = "m_labelClocks";
			this.m_labelClocks.RightToLeft = ((RightToLeft) (resources.GetObject("m_labelClocks.RightToLeft")));
			this.m_labelClocks.Size = ((System.Drawing.Size) (resources.GetObject("m_labelClocks.Size")));
			this.m_labelClocks.TabIndex = ((int) (resources.GetObject("m_labelClocks.TabIndex")));
			this.m_labelClocks.Text = resources.GetString("m_labelClocks.Text");
			this.m_labelClocks.TextAlign = ((System.Drawing.ContentAlignment)
			                                (resources.GetObject("m_labelClocks.TextAlign")));
			this.m_labelClocks.Visible = ((bool) (resources.GetObject("m_labelClocks.Visible")));
			this.m_labelSetPenLocalClock.AccessibleDescription =
			    resources.GetString("m_labelSetPenLocalClock.AccessibleDescription");
			this.m_labelSetPenLocalClock.AccessibleName =
			    resources.GetString("m_labelSetPenLocalClock.AccessibleName");
			this.m_labelSetPenLocalClock.Anchor = ((AnchorStyles) (resources.GetObject("m_labelSetPenLocalClock.Anchor")));
			this.m_labelSetPenLocalClock.AutoSize = ((bool)
			                                         (resources.GetObject("m_labelSetPenLocalClock.AutoSize")));
			this.m_labelSetPenLocalClock.Dock = ((DockStyle) (resources.GetObject("m_labelSetPenLocalClock.Dock")));
			this.m_labelSetPenLocalClock.Enabled = ((bool) (resources.GetObject("m_labelSetPenLocalClock.Enabled")));
			this.m_labelSetPenLocalClock.Font = ((System.Drawing.Font)
			                                     (resources.GetObject("m_labelSetPenLocalClock.Font")));
			this.m_labelSetPenLocalClock.Image = ((Image) (resources.GetObject("m_labelSetPenLocalClock.Image")));
			this.m_labelSetPenLocalClock.ImageAlign = ((System.Drawing.ContentAlignment)
			                                           (resources.GetObject("m_labelSetPenLocalClock.ImageAlign")));
			this.m_labelSetPenLocalClock.ImageIndex = ((int)
			                                           (resources.GetObject("m_labelSetPenLocalClock.ImageIndex")));
			this.m_labelSetPenLocalClock.ImeMode = ((ImeMode)
			                                        (resources.GetObject("m_labelSetPenLocalClock.ImeMode")));
			this.m_labelSetPenLocalClock.Location = ((System.Drawing.Point)
			                                         (resources.GetObject("m_labelSetPenLocalClock.Location")));
			this.m_labelSetPenLocalClock.Name = "m_labelSetPenLocalClock";
			this.m_labelSetPenLocalClock.RightToLeft = ((RightToLeft)
			                                            (resources.GetObject("m_labelSetPenLocalClock.RightToLeft")));
			this.m_labelSetPenLocalClock.Size = ((System.Drawing.Size) (resources.GetObject("m_labelSetPenLocalClock.Size")));
			this.m_labelSetPenLocalClock.TabIndex = ((int)
			                                         (resources.GetObject("m_labelSetPenLocalClock.TabIndex")));
			this.m_labelSetPenLocalClock.Text = resources.GetString("m_labelSetPenLocalClock.Text");
			this.m_labelSetPenLocalClock.TextAlign = ((System.Drawing.ContentAlignment)
			                                          (resources.GetObject("m_labelSetPenLocalClock.TextAlign")));
			this.m_labelSetPenLocalClock.Visible = ((bool)
			                                        (resources.GetObject("m_labelSetPenLocalClock.Visible")));
			this.m_timer.Interval = 1000;
			this.m_timer.Tick += new EventHandler(this.OnTimerTick);
			this.m_labelPenLocalClockValue.AccessibleDescription =
			    resources.GetString("m_labelPenLocalClockValue.AccessibleDescription");
			this.m_labelPenLocalClockValue.AccessibleName =
			    resources.GetString("m_labelPenLocalClockValue.AccessibleName");
			this.m_labelPenLocalClockValue.Anchor = ((AnchorStyles)
			                                         (resources.GetObject("m_labelPenLocalClockValue.Anchor")));
			this.m_labelPenLocalClockValue.AutoSize = ((bool)
			                                           (resources.GetObject("m_labelPenLocalClockValue.AutoSize")));
			this.m_labelPenLocalClockValue.Dock = ((DockStyle) (resources.GetObject("m_labelPenLocalClockValue.Dock")));
			this.m_labelPenLocalClockValue.Enabled = ((bool)
			                                          (resources.GetObject("m_labelPenLocalClockValue.Enabled")));
			this.m_labelPenLocalClockValue.Font = ((System.Drawing.Font)
			                                       (resources.GetObject("m_labelPenLocalClockValue.Font")));
			this.m_labelPenLocalClockValue.Image = ((Image) (resources.GetObject("m_labelPenLocalClockValue.Image")));
			this.m_labelPenLocalClockValue.ImageAlign = ((System.Drawing.ContentAlignment)
			                                             (resources.GetObject("m_labelPenLocalClockValue.ImageAlign")));
			this.m_labelPenLocalClockValue.ImageIndex = ((int)
			                                             (resources.GetObject("m_labelPenLocalClockValue.ImageIndex")));
			this.m_labelPenLocalClockValue.ImeMode = ((ImeMode)
			                                          (resources.GetObject("m_labelPenLocalClockValue.ImeMode")));
			this.m_labelPenLocalClockValue.Location = ((System.Drawing.Point)
			                                           (resources.GetObject("m_labelPenLocalClockValue.Location")));
			this.m_labelPenLocalClockValue.Name = "m_labelPenLocalClockValue";
			this.m_labelPenLocalClockValue.RightToLeft = ((RightToLeft)
			                                              (resources.GetObject("m_labelPenLocalClockValue.RightToLeft")));
			this.m_labelPenLocalClockValue.Size = ((System.Drawing.Size) (resources.GetObject("m_labelPenLocalClockValue.Size")));
			this.m_labelPenLocalClockValue.TabIndex = ((int)
			                                           (resources.GetObject("m_labelPenLocalClockValue.TabIndex")));
			this.m_labelPenLocalClockValue.Text = resources.GetString("m_labelPenLocalClockValue.Text");
			this.m_labelPenLocalClockValue.TextAlign = ((System.Drawing.ContentAlignment)
			                                            (resources.GetObject("m_labelPenLocalClockValue.TextAlign")));
			this.m_labelPenLocalClockValue.Visible = ((bool)
			                                          (resources.GetObject("m_labelPenLocalClockValue.Visible")));
			this.m_labelPenLocalClockTitle.AccessibleDescription =
			    resources.GetString("m_labelPenLocalClockTitle.AccessibleDescription");
			this.m_labelPenLocalClockTitle.AccessibleName =
			    resources.GetString("m_labelPenLocalClockTitle.AccessibleName");
			this.m_labelPenLocalClockTitle.Anchor = ((AnchorStyles)
			                                         (resources.GetObject("m_labelPenLocalClockTitle.Anchor")));
			this.m_labelPenLocalClockTitle.AutoSize = ((bool)
			                                           (resources.GetObject("m_labelPenLocalClockTitle.AutoSize")));
			this.m_labelPenLocalClockTitle.Dock = ((DockStyle) (resources.GetObject("m_labelPenLocalClockTitle.Dock")));
			this.m_labelPenLocalClockTitle.Enabled = ((bool)
			                                          (resources.GetObject("m_labelPenLocalClockTitle.Enabled")));
			this.m_labelPenLocalClockTitle.Font = ((System.Drawing.Font)
			                                       (resources.GetObject("m_labelPenLocalClockTitle.Font")));
			this.m_labelPenLocalClockTitle.Image = ((Image) (resources.GetObject("m_labelPenLocalClockTitle.Image")));
			this.m_labelPenLocalClockTitle.ImageAlign = ((System.Drawing.ContentAlignment)
			                                             (resources.GetObject("m_labelPenLocalClockTitle.ImageAlign")));
			this.m_labelPenLocalClockTitle.ImageIndex = ((int)
			                                             (resources.GetObject("m_labelPenLocalClockTitle.ImageIndex")));
			this.m_labelPenLocalClockTitle.ImeMode = ((ImeMode)
			                                          (resources.GetObject("m_labelPenLocalClockTitle.ImeMode")));
			this.m_labelPenLocalClockTitle.Location = ((System.Drawing.Point)
			                                           (resources.GetObject("m_labelPenLocalClockTitle.Location")));
			this.m_labelPenLocalClockTitle.Name = "m_labelPenLocalClockTitle";
			this.m_labelPenLocalClockTitle.RightToLeft = ((RightToLeft)
			                                              (resources.GetObject("m_labelPenLocalClockTitle.RightToLeft")));
			this.m_labelPenLocalClockTitle.Size = ((System.Drawing.Size) (resources.GetObject("m_labelPenLocalClockTitle.Size")));
			this.m_labelPenLocalClockTitle.TabIndex = ((int)
			                                           (resources.GetObject("m_labelPenLocalClockTitle.TabIndex")));
			this.m_labelPenLocalClockTitle.Text = resources.GetString("m_labelPenLocalClockTitle.Text");
			this.m_labelPenLocalClockTitle.TextAlign = ((System.Drawing.ContentAlignment)
			                                            (resources.GetObject("m_labelPenLocalClockTitle.TextAlign")));
			this.m_labelPenLocalClockTitle.Visible = ((bool)
			                                          (resources.GetObject("m_labelPenLocalClockTitle.Visible")));
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool) (resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size) (resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size) (resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((Image) (resources.GetObject("$this.BackgroundImage")));
			base.Controls.Add(this.m_labelSetPenLocalClock);
			base.Controls.Add(this.m_labelPenLocalClockTitle);
			base.Controls.Add(this.m_labelPenLocalClockValue);
			base.Controls.Add(this.m_labelClocks);
			base.Controls.Add(this.m_buttonSetClock);
			base.Enabled = ((bool) (resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font) (resources.GetObject("$this.Font")));
			base.ImeMode = ((ImeMode) (resources.GetObject("$this.ImeMode")));
			base.Location = ((System.Drawing.Point) (resources.GetObject("$this.Location")));
			base.Name = "Clock";
			this.RightToLeft = ((RightToLeft) (resources.GetObject("$this.RightToLeft")));
			base.Size = ((System.Drawing.Size) (resources.GetObject("$this.Size")));
			base.ResumeLayout(false);
		}

		/// <summary>
		/// The timer is created inside components, so disposing that container also disposes the
		/// timer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Write-only: assigning null does nothing, and an earlier event object keeps its handlers.
		/// </summary>
		public PenSettingsEvent ActivePenSettingsEvent
		{
			set
			{
				if (value != null)
				{
					// Every assignment adds handlers and none are removed, so assigning the same
					// event object twice makes each handler run twice.
					value.EnableControls += new PenHandler(OnEnableControls);
					value.DisableControls += new PenHandler(OnDisableControls);
					value.PenChanged += new PenHandler(OnPenChanged);
					value.DownloadStarted += new SynchronizationHandler(OnDownloadStarted);
					value.DownloadDone += new SynchronizationHandler(OnDownloadDone);
				}
			}
		} // End set

		private void OnEnableControls(IPen pen)
		{
			try
			{
				m_currentPen = pen;
				// The pen is still stored when it lacks Bluetooth support, but the timer is not
				// started and the control is not enabled for it.
				if (m_currentPen != null && m_currentPen.HasBluetoothSupport)
				{
					// The pen clock is read once here and converted from UTC to local time; the
					// timer then extrapolates from this value.
					m_localPenTime = m_currentPen.UtcClock.ToLocalTime();
					m_timer.Start();
					base.Enabled = true;
				}
			}
			catch (PenNotAvailableException pnae)
			{
				// Pen is no longer available and the application didn't update its UI to
				// handle the event.  Handle the exception here. At least, the application
				// won't crash.
			}
		} // End OnEnableControls

		private void OnDisableControls(IPen pen)
		{
			base.Enabled = false;
			m_timer.Stop();
			// Clearing the label after stopping the timer keeps a stale pen time from showing
			// while disabled.
			m_labelPenLocalClockValue.Text = string.Empty;
		} // End OnDisableControls

		private void OnPenChanged(IPen pen)
		{
			try
			{
				// This stores the pen passed in as the current pen and reads its clock.
				m_currentPen = pen;
				if (m_currentPen != null && m_currentPen.HasBluetoothSupport)
				{
					m_localPenTime = m_currentPen.UtcClock.ToLocalTime();
					// The timer is not started here; the new time reaches the label on the next
					// tick, if the timer is already running.
					Refresh();
				}
			}
			catch (PenNotAvailableException pnae)
			{
				// Pen is no longer available and the application didn't update its UI to
				// handle the event.  Handle the exception here. At least, the application
				// won't crash.
			}
		} // End OnPenChanged

		private void OnDownloadStarted(ISynchronization synch)
		{
			// The clock cannot be set while a download is running; OnDownloadDone re-enables the
			// button.
			m_buttonSetClock.Enabled = false;
		} // End OnDownloadStarted

		private void OnDownloadDone(ISynchronization synch)
		{
			m_buttonSetClock.Enabled = true;
		} // End OnDownloadDone

		private void OnTimerTick(Object sender, EventArgs e)
		{
			ShowCurrentPenTime();
		} // End OnTimerTick

		private void OnButtonSetClockClick(Object sender, EventArgs e)
		{
			try
			{
				DateTime utc = DateTime.UtcNow;
				// The pen is set from the same UTC instant that seeds the display, so the label
				// matches what was written without reading the pen back.
				m_currentPen.UtcClock = utc;
				// The next tick displays this value and then advances it.
				m_localPenTime = utc.ToLocalTime();
			}
			catch (PenNotAvailableException pnae)
			{
				// Pen is no longer available and the application didn't update its UI to
				// handle the event.  Handle the exception here. At least, the application
				// won't crash.
			}
		} // End OnButtonSetClockClick

		private void ShowCurrentPenTime()
		{
			m_labelPenLocalClockValue.Text = m_localPenTime.ToString("G");
			// The displayed time is advanced locally by one timer interval per tick instead of
			// re-reading the pen, so with Interval 1000 a label showing 10:00:00 shows 10:00:01 on
			// the next tick.
			m_localPenTime = m_localPenTime.AddMilliseconds(m_timer.Interval);
		} // End ShowCurrentPenTime

		private Button m_buttonSetClock;
		private Label m_labelClocks;
		private Label m_labelSetPenLocalClock;
		private Timer m_timer;
		private IContainer components;
		private Label m_labelPenLocalClockValue;
		private Label m_labelPenLocalClockTitle;
		private IPen m_currentPen = null;
		/// <summary>
		/// Local-time value shown on the next tick; it is advanced after each display.
		/// </summary>
		private DateTime m_localPenTime;
	}
}
