namespace Calbelia.Pen.TrayIcon
{
	using System;
	using System.Collections;
	using System.Diagnostics;
	using System.Drawing;
	using System.Windows.Forms;

	using Calbelia.Diagnostics.Log;
	using Calbelia.Runtime.Remoting;
	using Calbelia.Pen.Device;
	using IEngine = Calbelia.Pen.Device.IEngine;

	/// <summary>
	/// The tray's main window: never shown, it owns the notify icon, its menu, the pens' balloons
	/// and the messenger window, and follows the device engine's pens and synchronizations. Every
	/// engine event is handled on this window's thread.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		[NonSerialized]
		static Log Log = new Log();

		/// <summary>
		/// Windows shows at most 63 characters of a notify icon's tooltip.
		/// </summary>
		const int MaxTipLength = 63;

		private System.ComponentModel.IContainer components;
		private Calbelia.UI.NotifyIcon notifyIcon;
		private System.Windows.Forms.ContextMenu contextMenu;
		private System.Windows.Forms.MenuItem menuItemPensSeparator;
		private System.Windows.Forms.MenuItem menuItemOrganizer;
		private System.Windows.Forms.MenuItem menuItemPenSettings;
		private System.Windows.Forms.MenuItem menuItemExitSeparator;
		private System.Windows.Forms.MenuItem menuItemExit;

		private Balloons m_balloons;
		private MessengerWindow m_messenger;
		private Client.Connection m_connection;
		private IEngine m_engine;
		private IPen m_lastPen;
		/// <summary>Pen id to IPen, in the order the pens were met.</summary>
		private ArrayList m_penIds = new ArrayList();
		private Hashtable m_pens = new Hashtable();
		/// <summary>Pen id to its open status window.</summary>
		private Hashtable m_penForms = new Hashtable();
		/// <summary>Synchronization to the categories its download was notified to.</summary>
		private Hashtable m_notifiedCategories = new Hashtable(new RemoteHashCodeProvider(), (IComparer)null);
		private Hashtable m_synchronizees = new Hashtable(new RemoteHashCodeProvider(), (IComparer)null);

		public MainForm()
		{
			InitializeComponent();

			// The handle is made now: engine events and balloons are invoked on it, though the
			// window is never shown.
			CreateHandle();
			// Loads the form as showing it would: Mono ticks no WinForms timer (the messenger
			// window's) before the main form is loaded.
			OnCreateControl();

			m_balloons = new Balloons(this, notifyIcon);
			UpdateTrayIcon();
			notifyIcon.Visible = true;

			ConnectEngine();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
			this.notifyIcon = new Calbelia.UI.NotifyIcon(this.components);
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.menuItemPensSeparator = new System.Windows.Forms.MenuItem();
			this.menuItemOrganizer = new System.Windows.Forms.MenuItem();
			this.menuItemPenSettings = new System.Windows.Forms.MenuItem();
			this.menuItemExitSeparator = new System.Windows.Forms.MenuItem();
			this.menuItemExit = new System.Windows.Forms.MenuItem();
			// 
			// notifyIcon
			// 
			this.notifyIcon.ContextMenu = this.contextMenu;
			this.notifyIcon.Text = resources.GetString("notifyIcon.Text");
			this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
			// 
			// contextMenu
			// 
			this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.menuItemPensSeparator,
																						this.menuItemOrganizer,
																						this.menuItemPenSettings,
																						this.menuItemExitSeparator,
																						this.menuItemExit});
			this.contextMenu.Popup += new System.EventHandler(this.contextMenu_Popup);
			// 
			// menuItemPensSeparator
			// 
			this.menuItemPensSeparator.Index = 0;
			this.menuItemPensSeparator.Text = "-";
			// 
			// menuItemOrganizer
			// 
			this.menuItemOrganizer.DefaultItem = true;
			this.menuItemOrganizer.Index = 1;
			this.menuItemOrganizer.Text = resources.GetString("menuItemOrganizer.Text");
			this.menuItemOrganizer.Click += new System.EventHandler(this.menuItemOrganizer_Click);
			// 
			// menuItemPenSettings
			// 
			this.menuItemPenSettings.Index = 2;
			this.menuItemPenSettings.Text = resources.GetString("menuItemPenSettings.Text");
			this.menuItemPenSettings.Click += new System.EventHandler(this.menuItemPenSettings_Click);
			// 
			// menuItemExitSeparator
			// 
			this.menuItemExitSeparator.Index = 3;
			this.menuItemExitSeparator.Text = "-";
			// 
			// menuItemExit
			// 
			this.menuItemExit.Index = 4;
			this.menuItemExit.Text = resources.GetString("menuItemExit.Text");
			this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
			// 
			// MainForm
			// 
			this.ClientSize = new System.Drawing.Size(120, 40);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "MainForm";
			this.ShowInTaskbar = false;
			this.Text = resources.GetString("$this.Text");
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (m_connection != null)
				{
					m_connection.Dispose();
				}
				if (m_balloons != null)
				{
					m_balloons.Dispose();
				}
				if (components != null)
				{
					components.Dispose();
				}
			}
			EventReceiver.Close(this);
			base.Dispose(disposing);
		}

		/// <summary>
		/// Application.Run shows its form: this one stays hidden, only its notify icon shows.
		/// </summary>
		protected override void SetVisibleCore(bool value)
		{
			base.SetVisibleCore(false);
		}

		protected override void OnClosed(EventArgs e)
		{
			notifyIcon.Visible = false;
			base.OnClosed(e);
		}

		#region Device engine
		/// <summary>
		/// Waits in the background for the device engine; the tray starts no engine itself.
		/// </summary>
		private void ConnectEngine()
		{
			m_connection = DeviceEngine.Get(new EventHandler(OnDeviceEngine));
		}

		private void OnDeviceEngine(object sender, EventArgs args)
		{
			// Comes on the connection's thread.
			BeginInvoke(new EventHandler(OnDeviceEngineConnected), new object[] { sender, args });
		}

		private void OnDeviceEngineConnected(object sender, EventArgs args)
		{
			IEngine engine = (IEngine)sender;

			Log.Info("Device engine connected");
			m_engine = engine;

			try
			{
				EventReceiver engineReceiver = EventReceiver.Get(engine);
				engineReceiver.AddEvent((int)ModelEventId.Disposing, new EventHandler(OnEngineDisposing), true, this);

				EventReceiver.Get(engine.PenManager).Subscribe(new EventHandler(OnPenManagerSubscribe), true);
				EventReceiver.Get(engine.Synchronizer).Subscribe(new EventHandler(OnSynchronizerSubscribe), true);
			}
			catch (Exception e)
			{
				Log.Error(e);
				// An engine still answering while it goes away refuses the subscriptions: the
				// tray waits for the next one.
				m_engine = null;
				ConnectEngine();
			}

			UpdateTrayIcon();
		}

		private void OnEngineDisposing(object sender, EventArgs args)
		{
			Log.Info("Device engine gone");

			m_balloons.CancelAll();
			EventReceiver.Close(this);
			m_engine = null;
			m_lastPen = null;
			m_pens.Clear();
			m_penIds.Clear();
			m_notifiedCategories.Clear();
			m_synchronizees.Clear();
			UpdateTrayIcon();

			// Waits for the next engine.
			ConnectEngine();
		}

		private void OnPenManagerSubscribe(object sender, EventArgs args)
		{
			IPenManager manager = (IPenManager)sender;

			EventReceiver.Get(manager).SubscribeEvent((int)PenManagerEvent.NewPen, new EventHandler(OnNewPen), true, this);
		}

		private void OnNewPen(object sender, EventArgs args)
		{
			AddPen(((NewPenArgs)args).Pen);
		}

		private void AddPen(IPen pen)
		{
			string id = pen.Id;

			if (m_pens.Contains(id))
			{
				return;
			}
			m_pens[id] = pen;
			m_penIds.Add(id);

			EventReceiver.Get(pen).Subscribe(new EventHandler(OnPenSubscribe), true);
		}

		private void OnPenSubscribe(object sender, EventArgs args)
		{
			IPen pen = (IPen)sender;
			EventReceiver receiver = EventReceiver.Get(pen);

			receiver.SubscribeEvent((int)PenEventId.PenDockChanged, new EventHandler(OnPenDocked), true, this);
			receiver.SubscribeEvent((int)PenEventId.PenUnlockChanged, new EventHandler(OnPenDocked), true, this);
			receiver.AddEvent((int)PenEventId.PenDataReady, new EventHandler(OnPenChanged), true, this);
			receiver.AddEvent((int)PenEventId.AuthenticationDone, new EventHandler(OnPenChanged), true, this);
			receiver.AddEvent((int)PenEventId.FriendlyNameChanged, new EventHandler(OnPenChanged), true, this);
			receiver.AddEvent((int)PenEventId.PenUndocked, new EventHandler(OnPenUndocked), true, this);
		}

		/// <summary>
		/// A pen docked or unlocked: it becomes the pen of the tray icon and shows its balloon.
		/// </summary>
		private void OnPenDocked(object sender, EventArgs args)
		{
			IPen pen = (IPen)sender;

			m_lastPen = pen;
			UpdateTrayIcon();
			m_balloons.Start(pen.Id, new Balloon.CreateHandler(PenBalloon.Create), pen);
		}

		private void OnPenChanged(object sender, EventArgs args)
		{
			IPen pen = (IPen)sender;

			UpdateTrayIcon();
			m_balloons.Refresh(pen.Id);
		}

		private void OnPenUndocked(object sender, EventArgs args)
		{
			IPen pen = (IPen)sender;

			m_balloons.Cancel(pen.Id);
			UpdateTrayIcon();
		}

		private void OnSynchronizerSubscribe(object sender, EventArgs args)
		{
			ISynchronizer synchronizer = (ISynchronizer)sender;

			EventReceiver.Get(synchronizer).SubscribeEvent((int)SynchronizerEvent.NewSynchronization, new EventHandler(OnNewSynchronization), true, this);
		}

		private void OnNewSynchronization(object sender, EventArgs args)
		{
			ISynchronization synchronization = ((NewSynchronizationArgs)args).Synchronization;

			m_synchronizees[synchronization] = synchronization.Synchronizee;
			m_notifiedCategories[synchronization] = new ArrayList();
			EventReceiver.Get(synchronization).Subscribe(new EventHandler(OnSynchSubscribe), true);
		}

		private void OnSynchSubscribe(object sender, EventArgs args)
		{
			ISynchronization synchronization = (ISynchronization)sender;
			EventReceiver receiver = EventReceiver.Get(synchronization);

			receiver.AddEvent((int)SynchronizationEvent.DownloadStarted, new EventHandler(OnSynchDownloadStarted), true, this);
			receiver.AddEvent((int)SynchronizationEvent.DownloadDone, new EventHandler(OnSynchDownloadDone), true, this);
			receiver.AddEvent((int)SynchronizationEvent.NotifyDataApplication, new EventHandler(OnSynchNotified), true, this);
			receiver.AddEvent((int)SynchronizationEvent.NotifyDataReceiver, new EventHandler(OnSynchNotified), true, this);
			receiver.AddEvent((int)SynchronizationEvent.Completed, new EventHandler(OnSynchCompleted), true, this);
		}

		private void OnSynchDownloadStarted(object sender, EventArgs args)
		{
			ISynchronization synchronization = (ISynchronization)sender;

			// A synchronization that is not verbose stays quiet: no balloon runs during it.
			if (!synchronization.IsVerbose())
			{
				m_balloons.CancelAll();
			}
		}

		private void OnSynchDownloadDone(object sender, EventArgs args)
		{
			ISynchronizable synchronizee = (ISynchronizable)m_synchronizees[sender];

			if (synchronizee != null)
			{
				m_balloons.Refresh(synchronizee.Id);
			}
		}

		private void OnSynchNotified(object sender, EventArgs args)
		{
			ArrayList categories = (ArrayList)m_notifiedCategories[sender];
			string category = ((NotifyCategoryArgs)args).Category;

			if (categories != null && category != null && !categories.Contains(category))
			{
				categories.Add(category);
			}
		}

		/// <summary>
		/// A download notified to some applications pops the messenger window up.
		/// </summary>
		private void OnSynchCompleted(object sender, EventArgs args)
		{
			ISynchronizable synchronizee = (ISynchronizable)m_synchronizees[sender];
			ArrayList categories = (ArrayList)m_notifiedCategories[sender];

			m_synchronizees.Remove(sender);
			m_notifiedCategories.Remove(sender);
			EventReceiver.Close((IEventSender)sender, this);

			if (synchronizee != null && categories != null && categories.Count > 0)
			{
				PopUpMessenger(synchronizee, categories);
			}
		}

		private void PopUpMessenger(ISynchronizable synchronizee, ArrayList categories)
		{
			if (m_messenger == null || m_messenger.IsDisposed)
			{
				m_messenger = new MessengerWindow();
				m_messenger.Owner = this;
				m_messenger.CloseClick += new EventHandler(OnMessengerCloseClick);
			}
			m_messenger.PopUp(synchronizee, categories);
		}

		private void OnMessengerCloseClick(object sender, EventArgs args)
		{
			Log.Info("Messenger window closed by the user");
		}
		#endregion

		#region Tray icon
		/// <summary>
		/// The icon and tooltip follow the last pen docked (else any docked pen): docked, locked or
		/// unlocked, with the Bluetooth variants; with no docked pen, or no engine, the "none" icon.
		/// </summary>
		private void UpdateTrayIcon()
		{
			string iconName = "tray_pen_none.ico";
			string text;

			try
			{
				if (m_engine == null)
				{
					text = Resources.All.GetString("TrayNoEngine");
				}
				else
				{
					IPen pen = DockedPen;

					if (pen == null)
					{
						text = Resources.All.GetString("TrayNoPenDocked");
					}
					else
					{
						string prefix = pen.HasBluetoothSupport ? "tray_bt_pen_" : "tray_pen_";
						string state;

						if (!pen.IsUnlocked)
						{
							state = "locked";
							text = Resources.All.GetString("TrayPenLocked");
						}
						else if (pen.IsPasswordSet)
						{
							state = "unlocked";
							text = Resources.All.GetString("TrayPenUnlocked");
						}
						else
						{
							state = "docked";
							text = Resources.All.GetString("TrayPenDocked");
						}
						iconName = prefix + state + ".ico";
						text = String.Format(text, ((ISynchronizable)pen).FriendlyName);
					}
				}
			}
			catch (PenNotAvailableException)
			{
				text = Resources.All.GetString("TrayNoPenDocked");
			}

			if (text.Length > MaxTipLength)
			{
				text = text.Substring(0, MaxTipLength);
			}

			notifyIcon.Icon = Resources.All.GetIcon(iconName);
			notifyIcon.Text = text;
		}

		/// <summary>
		/// The last pen docked if still docked, else the first docked pen met, else null.
		/// </summary>
		private IPen DockedPen
		{
			get
			{
				if (m_lastPen != null && IsDocked(m_lastPen))
				{
					return m_lastPen;
				}
				foreach (string id in m_penIds)
				{
					IPen pen = (IPen)m_pens[id];
					if (IsDocked(pen))
					{
						return pen;
					}
				}
				return null;
			}
		}

		private static bool IsDocked(IPen pen)
		{
			try
			{
				return pen.IsDocked;
			}
			catch (PenNotAvailableException)
			{
				return false;
			}
		}
		#endregion

		#region Menu
		/// <summary>
		/// The menu lists the known pens first, each opening its status window.
		/// </summary>
		private void contextMenu_Popup(object sender, EventArgs e)
		{
			while (contextMenu.MenuItems.Count > 0 && contextMenu.MenuItems[0] != menuItemPensSeparator)
			{
				contextMenu.MenuItems.RemoveAt(0);
			}

			int index = 0;
			foreach (string id in m_penIds)
			{
				IPen pen = (IPen)m_pens[id];
				string name;
				try
				{
					name = ((ISynchronizable)pen).FriendlyName;
				}
				catch (PenNotAvailableException)
				{
					continue;
				}
				MenuItem item = new MenuItem(name, new EventHandler(menuItemPen_Click));
				item.Tag = pen;
				contextMenu.MenuItems.Add(index++, item);
			}
			menuItemPensSeparator.Visible = index > 0;
		}

		private void menuItemPen_Click(object sender, EventArgs e)
		{
			ShowPenForm((IPen)((MenuItem)sender).Tag);
		}

		private void notifyIcon_DoubleClick(object sender, EventArgs e)
		{
			IPen pen = DockedPen;

			if (pen != null)
			{
				ShowPenForm(pen);
			}
		}

		private void ShowPenForm(IPen pen)
		{
			string id = pen.Id;
			PenForm form = (PenForm)m_penForms[id];

			if (form == null || form.IsDisposed)
			{
				form = new PenForm(pen);
				form.Closed += new EventHandler(OnPenFormClosed);
				m_penForms[id] = form;
			}
			form.Show();
			form.Activate();
		}

		private void OnPenFormClosed(object sender, EventArgs e)
		{
			foreach (DictionaryEntry entry in m_penForms)
			{
				if (entry.Value == sender)
				{
					m_penForms.Remove(entry.Key);
					break;
				}
			}
		}

		private void menuItemOrganizer_Click(object sender, EventArgs e)
		{
			Start(Configuration.OrganizerPath);
		}

		private void menuItemPenSettings_Click(object sender, EventArgs e)
		{
			Start(Configuration.PenSettingsPath);
		}

		/// <summary>
		/// The user closes the tray: the auto-launch helper is restarted (MainApp) so a docked pen
		/// brings the tray back.
		/// </summary>
		private void menuItemExit_Click(object sender, EventArgs e)
		{
			MainApp.AutoLaunch = true;
			Close();
		}

		private static void Start(string path)
		{
			try
			{
				Process.Start(path);
			}
			catch (Exception e)
			{
				Log.Error(e);
				MessageBox.Show(e.Message, Resources.All.GetString("TrayErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion
	}
}
