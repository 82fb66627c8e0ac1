/*
 * Shows one pen's state in a small window: the title carries its friendly name, the window icon
 * encodes dock, lock, password and Bluetooth state, and two status bar panels show the connection
 * type and a battery level. The constructor renders the current state once. It then waits, through
 * the pen's EventReceiver, for the subscribe callback, where OnSubscribe registers handlers for
 * dock, unlock, name, battery and undock changes. Each handler refreshes the whole UI or a single
 * part, and a Disposing event from the pen closes the form.
 */
namespace Calbelia.Pen.TrayIcon
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using Calbelia;
	using Calbelia.Pen;
	using Calbelia.Pen.Device;
	using Calbelia.Runtime.Remoting;

	public class PenForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// The battery thresholds are read from Configuration once, when the type is first used;
		/// GetStatusBatteryIcon(int) compares against them from highest to lowest.
		/// </summary>
		static readonly int m_batteryFullLevel = Configuration.BatteryFull;
		static readonly int m_batteryHighLevel = Configuration.BatteryHigh;
		static readonly int m_batteryLowLevel  = Configuration.BatteryLow;

		private IPen m_pen;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.StatusBarPanel sbpConnection;
		private System.Windows.Forms.StatusBarPanel sbpBattery;
		private System.ComponentModel.IContainer components = null;


		public PenForm(IPen pen)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_pen = pen;

			UpdateUI(pen);
			EventReceiver eventReceiver = EventReceiver.Get(pen);

			// Pen events are registered only after this subscribe callback fires, inside
			// OnSubscribe; the form passes itself as the last argument there, just as it does for
			// the disposing handler.
			eventReceiver.Subscribe(new EventHandler(OnSubscribe), true);
			eventReceiver.AddEvent((int)ModelEventId.Disposing, new EventHandler(OnDisposing), true, this);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PenForm));
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.sbpConnection = new System.Windows.Forms.StatusBarPanel();
			this.sbpBattery = new System.Windows.Forms.StatusBarPanel();
			((System.ComponentModel.ISupportInitialize)(this.sbpConnection)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpBattery)).BeginInit();
			this.SuspendLayout();
			// 
			// statusBar
			// 
			this.statusBar.AccessibleDescription = resources.GetString("statusBar.AccessibleDescription");
			this.statusBar.AccessibleName = resources.GetString("statusBar.AccessibleName");
			this.statusBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("statusBar.Anchor")));
			this.statusBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("statusBar.BackgroundImage")));
			this.statusBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("statusBar.Dock")));
			this.statusBar.Enabled = ((bool)(resources.GetObject("statusBar.Enabled")));
			this.statusBar.Font = ((System.Drawing.Font)(resources.GetObject("statusBar.Font")));
			this.statusBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("statusBar.ImeMode")));
			this.statusBar.Location = ((System.Drawing.Point)(resources.GetObject("statusBar.Location")));
			this.statusBar.Name = "statusBar";
			this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						 this.sbpConnection,
																						 this.sbpBattery});
			this.statusBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("statusBar.RightToLeft")));
			this.statusBar.ShowPanels = true;
			this.statusBar.Size = ((System.Drawing.Size)(resources.GetObject("statusBar.Size")));
			this.statusBar.TabIndex = ((int)(resources.GetObject("statusBar.TabIndex")));
			this.statusBar.Text = resources.GetString("statusBar.Text");
			this.statusBar.Visible = ((bool)(resources.GetObject("statusBar.Visible")));
			// 
			// sbpConnection
			// 
			this.sbpConnection.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("sbpConnection.Alignment")));
			this.sbpConnection.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.sbpConnection.Icon = ((System.Drawing.Icon)(resources.GetObject("sbpConnection.Icon")));
			this.sbpConnection.MinWidth = ((int)(resources.GetObject("sbpConnection.MinWidth")));
			this.sbpConnection.Text = resources.GetString("sbpConnection.Text");
			this.sbpConnection.ToolTipText = resources.GetString("sbpConnection.ToolTipText");
			this.sbpConnection.Width = ((int)(resources.GetObject("sbpConnection.Width")));
			// 
			// sbpBattery
			// 
			this.sbpBattery.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("sbpBattery.Alignment")));
			this.sbpBattery.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.sbpBattery.Icon = ((System.Drawing.Icon)(resources.GetObject("sbpBattery.Icon")));
			this.sbpBattery.MinWidth = ((int)(resources.GetObject("sbpBattery.MinWidth")));
			this.sbpBattery.Text = resources.GetString("sbpBattery.Text");
			this.sbpBattery.ToolTipText = resources.GetString("sbpBattery.ToolTipText");
			this.sbpBattery.Width = ((int)(resources.GetObject("sbpBattery.Width")));
			// 
			// PenForm
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.statusBar);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "PenForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			((System.ComponentModel.ISupportInitialize)(this.sbpConnection)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpBattery)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Components are disposed only on an explicit Dispose, but EventReceiver.Close and the
			// base Dispose run on both paths.
			if(disposing)
			{
				if (components != null) {
					components.Dispose();
				}
			}

			EventReceiver.Close(this);
			base.Dispose(disposing);
		}

		void OnSubscribe(object sender, EventArgs args)
		{
			IPen pen = (IPen)sender;

			EventReceiver eventReceiver = EventReceiver.Get(pen);

			eventReceiver.SubscribeEvent((int)PenEventId.PenDockChanged, new EventHandler(OnDocked), true, this);
			eventReceiver.SubscribeEvent((int)PenEventId.PenUnlockChanged, new EventHandler(OnUnlocked), true, this);
			eventReceiver.SubscribeEvent((int)PenEventId.FriendlyNameChanged, new EventHandler(OnFriendlyNameChanged), true, this);
			eventReceiver.SubscribeEvent((int)PenEventId.BatteryLevelChanged, new EventHandler(OnBatteryChanged), true, this);
			eventReceiver.SubscribeEvent((int)PenEventId.PenUndocked, new EventHandler(OnUndocked), true, this);
		}

		void OnDocked(object sender, EventArgs args)
		{
			IPen pen = (IPen)sender;

			UpdateUI(pen);
		}

		void OnUndocked(object sender, EventArgs args)
		{
			IPen pen = (IPen)sender;

			UpdateUI(pen);
		}

		void OnUnlocked(object sender, EventArgs args)
		{
			IPen pen = (IPen)sender;

			UpdateUI(pen);
		}

		void OnBatteryChanged(object sender, EventArgs args)
		{
			// Only the battery panel changes here; the level comes from the event args and is not
			// read back from the pen.
			int level = ((BatteryChangeArgs)args).Capacity;
			sbpBattery.Icon = GetStatusBatteryIcon(level);
		}

		void OnFriendlyNameChanged(object sender, EventArgs args)
		{
			string name = ((FriendlyNameChangeArgs)args).FriendlyName;
			this.Text = name;
		}

		void OnDisposing(object sender, EventArgs args)
		{
			this.Close();
		}

		protected void UpdateStatusBarUI(IPen pen)
		{
			sbpConnection.ToolTipText = GetConnectionTypeText(pen);
			sbpConnection.Icon = GetConnectionIcon(pen);
			sbpBattery.Icon = GetStatusBatteryIcon(pen);
		}

		protected void UpdateUI(IPen pen)
		{
			try
			{
				// The title is set before any icon work, so it stays updated even if a later check
				// throws.
				Text = ((ISynchronizable)pen).FriendlyName;

				// Icon choice: an undocked pen gets the none icon, a docked but locked pen the
				// locked icon, an unlocked pen with a password the unlocked icon, and an unlocked
				// pen without one the docked icon; each has a bt_ variant when the pen supports
				// Bluetooth.
				if (pen.IsDocked)
				{
					if (pen.IsUnlocked)
					{
						if (pen.IsPasswordSet)
						{
							if (pen.HasBluetoothSupport)
							{
								Icon = Resources.All.GetIcon("tray_bt_pen_unlocked.ico");
							}
							else
							{
								Icon = Resources.All.GetIcon("tray_pen_unlocked.ico");
							}
						}
						else
						{
							if (pen.HasBluetoothSupport)
							{
								Icon = Resources.All.GetIcon("tray_bt_pen_docked.ico");
							}
							else
							{
								Icon = Resources.All.GetIcon("tray_pen_docked.ico");
							}
						}
					}
					else
					{
						if (pen.HasBluetoothSupport)
						{
							Icon = Resources.All.GetIcon("tray_bt_pen_locked.ico");
						}
						else
						{
							Icon = Resources.All.GetIcon("tray_pen_locked.ico");
						}
					}
				}
				else
				{
					if (pen.HasBluetoothSupport)
					{
						Icon = Resources.All.GetIcon("tray_bt_pen_none.ico");
					}
					else
					{
						Icon = Resources.All.GetIcon("tray_pen_none.ico");
					}
				}

				UpdateStatusBarUI(pen);
			}
			catch (PenNotAvailableException)
			{
				// An unavailable pen gets the non-Bluetooth none icon and the status bar is left
				// as it was; any other error is shown with its stack trace.
				Icon = Resources.All.GetIcon("tray_pen_none.ico");
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message + Environment.NewLine + e.StackTrace, this.ToString());
			}
		}

		/// <summary>
		/// The thresholds are strict: with, say, Full 90, High 60 and Low 30, a level of 91 shows
		/// BatteryFull, 90 shows Battery75, 31 shows Battery50, and 30 or less shows Battery25.
		/// </summary>
		static Icon GetStatusBatteryIcon(int level)
		{
			if (level > m_batteryFullLevel)
			{
				return Resources.All.GetIcon("BatteryFull.ico");
			}
			else if(level > m_batteryHighLevel)
			{
				return Resources.All.GetIcon("Battery75.ico");
			}
			else if (level > m_batteryLowLevel)
			{
				return Resources.All.GetIcon("Battery50.ico");
			}
			else
			{
				return Resources.All.GetIcon("Battery25.ico");
			}
		}

		static Icon GetStatusBatteryIcon(IPen pen)
		{
			try
			{
				// Falls through to BatteryUnknown both when the pen reports no battery info and
				// when it is unavailable.
				if (pen.BatteryInfoAvailable)
				{
					return GetStatusBatteryIcon(pen.RemainingBatteryCapacity);
				}
			}
			catch(PenNotAvailableException)
			{}

			return Resources.All.GetIcon("BatteryUnknown.ico");
		}

		string GetConnectionTypeText(IPen pen)
		{
			// Any docked pen is reported as USB, whether or not it supports Bluetooth.
			if (!pen.IsDocked)
			{
				return Resources.All.GetString("ConnectionTypeNone");
			}
			else
			{
				return Resources.All.GetString("ConnectionTypeUsb");
			}
		}

		private string GetConnectionText(IPen pen)
		{
			return GetConnectionTypeText(pen);
		}

		Icon GetConnectionIcon(IPen pen)
		{
			if (!pen.IsDocked)
			{
				return Resources.All.GetIcon("NoConnection.ico");
			}
			else
			{
				return Resources.All.GetIcon("Usb.ico");
			}
		}
	}
}
