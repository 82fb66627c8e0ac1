/*
 * Runs a pen settings control panel window: the entry point starts background services and shows
 * the form, and the form's load handler wires a shared settings-event object to every child
 * control before subscribing to the device engine, pen manager and synchronizer. Those
 * subscriptions chain outward: new pens get a docked handler, docked pens get owner-info and
 * undock handlers, and the selected pen gets unlock, memory, battery and change handlers.
 * Switching pens in the combo box checks the dirty flags on m_penSettingsEvent, may prompt to
 * save, then unsubscribes the old pen and loads the new one. While a save or reload prompt is
 * open, dock and undock events adjust it through stored window handles.
 */
using System;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Calbelia.Win32;
using Calbelia.Runtime.Remoting;
using Calbelia.Pen.Device;

namespace Calbelia.Pen.PenSettings
{
	public partial class PenSettings : IoDialog
	{
		#region Form Contstructor

		/// <summary>
		/// Turns on AutoSize for the memory label, which the MemoryLevel and MemoryUsed setters
		/// fill with text of varying length.
		/// </summary>
		private void Resizing()
		{
			m_labelMemory.AutoSize = true;
		}

		#endregion

		#region InitializeComponent[Brand]

		private void InitializeComponentBrand()
		{
			// Replaces the designer's window title and service tab caption with strings from the
			// "PenSettings" resource table.
			Calbelia.Resources.IResourceTable rm = Resources.Manager; 
			 this.Text = rm.GetString("PenSettings", "$this.Text");
			 m_tabPageEService.Text = rm.GetString("PenSettings", "m_tabPageEService.Text");
		
		}

		#endregion

		#region Entry Points

		[STAThread]
		public static void Main(string[] args)
		{
			// Configuration, culture and the two background services are set up before
			// Application.Run, which blocks until Application.Exit is called from a button or the
			// engine disposing.
			Calbelia.Pen.Configuration.RegisterPenSettings(false);
			Calbelia.Pen.Configuration.SetCurrentUICulture();
			CultureSynchronizer.Start();
			ActiveMemoryTrimmer.Start();
			Application.Run(new PenSettings());
		}

		private void OnControlPanelLoad(object sender, EventArgs e)
		{
			this.Icon = Resources.Manager.GetIcon("control_panel.ico");
			// Everything that touches the device engine waits for the form's load event, so the
			// window handle exists before any callbacks arrive.
			this.InitializeControlPanel();
		}

		#endregion

		#region Main Buttons

		private void OnOKButtonClick(object sender, EventArgs e)
		{
			// Changes are written only when something is dirty; exit follows either way, even if
			// the apply fails silently inside Apply.
			if (m_penSettingsEvent.IsDataDirty)
			{
				this.Apply(m_comboBoxPenIds.SelectedPen);
			}
			Application.Exit();
		}

		private void OnClosing(object sender, CancelEventArgs e)
		{
			// Closing is vetoed when unsaved data exists and the user answers No to the warning.
			if (AllowExit == false)
			{
				e.Cancel = true;
			}
		}

		private void OnCancelButtonClick(object sender, EventArgs e)
		{
			// AllowExit shows the discard warning only when data is dirty; otherwise Cancel exits
			// at once.
			if (AllowExit)
			{
				Application.Exit();
			}
		}

		/// <summary>
		/// Apply writes unconditionally, unlike OK, which checks the dirty flag first.
		/// </summary>
		private void OnApplyButtonClick(object sender, EventArgs e)
		{
			this.Apply(m_comboBoxPenIds.SelectedPen);
		}

		#endregion

		#region Pen Selection

		private void OnPenSelectionIndexChanged(object sender, EventArgs args)
		{
			IPen selectedPen = this.m_comboBoxPenIds.SelectedPen;
			// A repeat means the user picked the entry that was already current, so the pen is
			// reloaded in place rather than switched.
			bool bRepeat = (this.m_comboBoxPenIds.SelectedIndex == this.m_comboBoxPenIds.PreviousIndex);

			try
			{
				if (bRepeat)
				{
					if (selectedPen.IsDocked)
					{
						// A locked docked pen has its controls disabled first and is loaded only
						// if Authenticate succeeds.
						if (selectedPen.IsLocked)
						{
							this.Disable(selectedPen);
							if (this.Authenticate(selectedPen) == false)
							{
								return;
							}
						}
						this.LoadPen(selectedPen, false);
					}
				}
				else
				{
					IPen     previousPen     = this.m_comboBoxPenIds.PreviousPen;
					DialogResult dialogResult    = DialogResult.No;

					// Unsaved edits belong to the previous pen, so the prompt and any apply target
					// previousPen, not the new selection.
					if (this.m_penSettingsEvent.IsPenDataDirty)
					{
						this.Disable(previousPen);

						dialogResult = this.SavePenInformation;
						if (dialogResult == DialogResult.Cancel)
						{
							// Cancel undoes the combo change and leaves the old pen subscribed and
							// loaded; No falls through and discards the edits.
							this.RestorePrevious(previousPen);
							return;
						}
						else if (dialogResult == DialogResult.Yes)
						{
							this.Apply(previousPen);
						}
					}
					this.SetPenDocked(selectedPen.IsDocked, selectedPen.HasBluetoothSupport);
					// The dirty flag is cleared before the new pen loads so its data is not
					// treated as edited.
					this.m_penSettingsEvent.IsPenDataDirty = false;

					if (previousPen != null)
					{
						this.Disable(previousPen);
						this.Clear();
						this.UnsubscribeSelectedPen(previousPen);
					}

					this.NewPenSelected(selectedPen);
                    this.SetFirmwareVersion(selectedPen);

					// The new pen is subscribed even when authentication fails, so a later unlock
					// event can still enable its controls.
					if (this.Authenticate(selectedPen))
					{
						this.SubscribeSelectedPen(selectedPen);
						this.LoadPen(selectedPen);
					}
					else
					{
						this.SubscribeSelectedPen(selectedPen);
					}
				}
			}
			catch (Exception exception)
			{
				// Any failure during the switch is reported against the newly selected pen.
				this.ProcessPenException(selectedPen, exception);
			}
		}

		#endregion

		#region User Info Selection

		private void OnUserInfoSelectionChanged(object sender, EventArgs e)
		{
			// Exactly one of the three info controls is shown per index; any other index, such as
			// -1, leaves visibility unchanged.
			switch (this.m_comboBoxViewList.SelectedIndex)
			{
				case 0:
				{
					m_contactInfoControl.Visible = true;
					m_deliveryAddressControl.Visible = false;
					m_invoiceAddressControl.Visible = false;
					break;
				}
				case 1:
				{
					m_contactInfoControl.Visible = false;
					m_deliveryAddressControl.Visible = true;
					m_invoiceAddressControl.Visible = false;
					break;
				}
				case 2:
				{
					m_contactInfoControl.Visible = false;
					m_deliveryAddressControl.Visible = false;
					m_invoiceAddressControl.Visible = true;
					break;
				}
			}
		}

		#endregion

		#region AutoPower Management

		private void OnAutoPowerOffChanged(object sender, EventArgs e)
		{
			// Changing the auto power combo notifies the shared pen-value handling that a value
			// changed.
			this.OnPenValuesUpdated();
		}

		#endregion

		#region Help button

		private void OnHelpClicked(object sender, EventArgs e)
		{
			this.Help();
		}

		private void OnHelpRequested(object sender, HelpEventArgs hlpevent)
		{
			// Marking the request handled stops it from reaching parent controls after the custom
			// help opens.
			hlpevent.Handled = true;
			this.Help();
		}

		private void OnHelp(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Opens one fixed page inside the configured help file rather than the general help.
			System.Windows.Forms.Help.ShowHelp(this, Calbelia.Pen.Configuration.HelpFilePath, "/html/internet_and_net_serv_ov.htm");
		}

		#endregion

		#region Pen selection Event

		private void OnLoadPenSelection(IPen pen, bool overloadPenEditedData)
		{
			Log.MethodEntry(pen.Id);
			try
			{
				// m_isInitializing stays true while the fields are filled from the pen and is
				// reset in finally even if reading the pen throws.
				this.m_isInitializing = true;			

				this.OwnerInfo = pen.OwnerInfo;
                this.SetFirmwareVersion(pen);
                this.RefreshLastSynchronizationTime(pen);

				// The pen's auto power value overwrites the combo only when forced or when there
				// is no local unsaved edit, so an in-progress edit survives a reload.
				if (overloadPenEditedData || !this.m_dataDirty)
				{
					AutoPowerOff = pen.AutoPowerOff;
				}
			}
			catch (Exception exception)
			{
				this.ProcessPenException(pen, exception);
			}
			finally
			{
				this.m_isInitializing = false;
			}
			this.Refresh();
		}

		private void OnApplyPenSelection(IPen pen)
		{
			// Writes the combo value to the pen only when it was edited, then clears the local
			// flag so a second apply does nothing.
			if (m_dataDirty)
			{
				pen.AutoPowerOff = AutoPowerOff;
				m_dataDirty = false;
			}
		}

		private void OnDirtyData(bool penDataDirty, bool globalDataDirty)
		{
			// Apply is enabled when either pen-specific or global data is dirty.
			this.m_buttonApply.Enabled = penDataDirty ? true : globalDataDirty;
		}

		private void OnEnableControls(IPen pen)
		{
			this.m_comboBoxAutoPower.Enabled = true;
		}

		private void OnDisableControls(IPen pen)
		{
			this.m_comboBoxAutoPower.Enabled = false;
		}

		private void OnClearSelection()
		{
			try
			{
				this.m_isInitializing = true;
				this.m_comboBoxAutoPower.SelectedIndex = -1;
			}
			finally
			{
				this.m_isInitializing = false;
			}
		}

		private void OnDownloadStarted(ISynchronization synch)
		{
			// With pen edits pending, Apply and OK are blocked during a download; OnDownloadDone
			// re-enables OK unconditionally and Apply only if data is still dirty.
			if (this.m_penSettingsEvent.IsPenDataDirty)
			{
				this.m_buttonApply.Enabled = false;
				this.m_buttonOK.Enabled = false;
			}
		}

		private void OnDownloadDone(ISynchronization synch)
		{
			this.m_buttonApply.Enabled = this.m_penSettingsEvent.IsDataDirty;
			this.m_buttonOK.Enabled = true;
		}

		#endregion

		#region Subscriptions

		#region Device Engine

		private void OnDeviceEngineSubscribe(object sender, EventArgs args)
		{
			// The receiver calls back with the engine as sender, so the cast matches the object
			// passed to EventReceiver.Get.
			Calbelia.Pen.Device.IEngine engine = (Calbelia.Pen.Device.IEngine) sender;
			EventReceiver receiver = EventReceiver.Get(engine);
			// Transfer mode and synchronize-when changes both go through one handler that forwards
			// the engine to m_penSettingsEvent.
			receiver.AddEvent((int) EngineEvent.TransferModeChanged, 
				              new EventHandler(OnEngineChanged),
				              true, this);
			receiver.AddEvent((int) EngineEvent.SynchronizeWhenChanged, 
				              new EventHandler(OnEngineChanged),
				              true, this);
			receiver.AddEvent((int) EventSenderEvent.Disposing, new EventHandler(OnEngineDisposing));
		}

		private void OnEngineChanged(object sender, EventArgs args)
		{
			this.m_penSettingsEvent.OnEngineChanged((Calbelia.Pen.Device.IEngine) sender);
		}

		private void OnEngineDisposing(object sender, EventArgs args)
		{
			// Any open save or reload prompt is closed before exiting so Application.Exit is not
			// left waiting behind a modal box.
			if (m_savePenInfoMessageBox.IsNull == false) m_savePenInfoMessageBox.Close();
			if (m_reloadPenInfoMessageBox.IsNull == false) m_reloadPenInfoMessageBox.Close();
			Application.Exit();
		}

		#endregion

		#region Pen Manager

		private void OnPenManagerSubscribe(object sender, EventArgs args)
		{
			IPenManager PenManager = (IPenManager) sender;
			EventReceiver receiver = EventReceiver.Get(PenManager);
			receiver.SubscribeEvent((int) PenManagerEvent.NewPen, 
				                    new EventHandler(OnNewPen),  
				                    true, this);
		}

		private void OnNewPen(object sender, EventArgs args)
		{
			// Each new pen gets a Docked handler only; owner-info and undock handlers are added
			// later, once it docks.
			IPen pen = ((NewPenArgs) args).Pen;

			EventReceiver.Get(pen).Subscribe(new EventHandler(OnNewPenSubscribe));
			// These flags record that some connected pen has Bluetooth or network service support;
			// they are set but never cleared here.
			if (pen.HasBluetoothSupport)
			{
				m_needToShowBluetoothInformation = true;
			}
			if (pen.HasNetworkServiceSupport)
			{
				m_needToShowNbosInformation = true;
			}
			this.UpdateTabs(pen);
		}

		private void OnNewPenSubscribe(object sender, EventArgs args)
		{
			IPen pen = (IPen) sender;
			EventReceiver receiver = EventReceiver.Get(pen);
			receiver.SubscribeEvent((int) PenEvent.Docked,   
				                   new EventHandler(OnPenDocked), true, this);
		}

		private void OnPenDockedSubscribe(object sender, EventArgs args)
		{
			IPen pen = (IPen) sender;
			EventReceiver receiver = EventReceiver.Get(pen);
			// Added on every dock and removed again in OnPenUndocked, so the pair follows the dock
			// state.
			receiver.SubscribeEvent((int) PenEvent.OwnerInfoChange,
				                    new EventHandler(OnPenOwnerInfoChanged),
				                    true, this);
			receiver.SubscribeEvent((int) PenEvent.Undocked,
				                    new EventHandler(OnPenUndocked),
				                    true, this);
		}

		private void OnPenDocked(object sender, EventArgs args)
		{
			IPen pen = (IPen) sender;
			Log.MethodEntry(pen.Id);

			// Dock-time subscriptions are registered first, then the connected-pen list is
			// refreshed before looking up the pen's combo index.
			EventReceiver.Get(pen).Subscribe(new EventHandler(OnPenDockedSubscribe));
			this.RefreshConnectedPens();
			int index = this.m_comboBoxPenIds.PenToIndex(pen); 

			// A save prompt is open: if this pen is the one being left, Yes is enabled only when
			// it is unlocked; if it is the new selection, only its status image updates.
			if (m_savePenInfoMessageBox.IsNull == false)
			{
				if (index == m_comboBoxPenIds.PreviousIndex)
				{
					NativeWindowHandle okButton = this.m_savePenInfoMessageBox.ButtonYes;
					okButton.Enabled            = pen.IsUnlocked;
				}
				else if (index == m_comboBoxPenIds.SelectedIndex)
				{
					this.SetPenDocked(true, pen.HasBluetoothSupport);
				}
            }
            else if (index != -1 && index == m_comboBoxPenIds.SelectedIndex)
            {
                try
                {
                    this.SetPenDocked(true, pen.HasBluetoothSupport);
                    this.SetFirmwareVersion(pen);

                    if (Authenticate(pen))
                    {
                        SubscribeSelectedPen(pen);
                        // The || short-circuits, so the reload prompt appears only when pen edits
                        // are pending; with none, the load overwrites the fields without asking.
                        this.LoadPen(pen, m_penSettingsEvent.IsPenDataDirty == false || this.ReloadPenInformation);
                    }
                    else
                    {
                        SubscribeSelectedPen(pen);
                    }
                }
                catch (Exception exception)
                {
                    this.ProcessPenException(pen, exception);
                }
            }
            else
			{
				// A pen not yet in the combo is added before the auto-select check.
				if (index == -1)
				{
					this.m_comboBoxPenIds.AddPen(pen);
				}

				// Auto-select happens only when the list has more than one entry, nothing
				// pen-specific is unsaved, and this is the only docked pen; for example two listed
				// pens with one docked switches to that pen.
				if (m_comboBoxPenIds.Items.Count > 1 && 
					this.m_penSettingsEvent.IsPenDataDirty == false && 
					pen.PenManager.DockedPenCount == 1)
				{
					m_comboBoxPenIds.SelectedIndex = m_comboBoxPenIds.PenToIndex(pen);
				}
			}
		}

		private void OnPenUndocked(object sender, EventArgs args)
		{
			IPen pen = (IPen) sender;
			Log.MethodEntry(pen.Id);
			EventReceiver receiver = EventReceiver.Get(pen);
			// Removes the two handlers that OnPenDockedSubscribe added, so a later re-dock adds
			// them once again.
			receiver.RemoveEvent((int) PenEvent.OwnerInfoChange, 
				                 new EventHandler(OnPenOwnerInfoChanged));
			receiver.RemoveEvent((int) PenEvent.Undocked, 
				                 new EventHandler(OnPenUndocked));

			this.RefreshConnectedPens();
			int index = m_comboBoxPenIds.PenToIndex(pen); 
			// An undocked previous pen cannot accept the save, so the Yes button of the open
			// prompt is disabled.
			if (m_savePenInfoMessageBox.IsNull == false && index == m_comboBoxPenIds.PreviousIndex)
			{
				NativeWindowHandle okButton = m_savePenInfoMessageBox.ButtonYes;
				okButton.Enabled = false;
			}
			if (index == m_comboBoxPenIds.SelectedIndex)
			{
				if (m_reloadPenInfoMessageBox.IsNull == false)
				{
					// Ending the reload prompt with Abort makes ReloadPenInformation return false,
					// because only Yes counts as reload.
					m_reloadPenInfoMessageBox.EndDialog(DialogResult.Abort);
				}
				this.ClearErrorProvider();
				this.SetPenDocked(false, pen.HasBluetoothSupport);
				this.Disable(pen);

				this.UpdateButtons(pen);
			}
		}

		private void OnPenOwnerInfoChanged(object sender, EventArgs args)
		{
			m_comboBoxPenIds.Refresh((IPen) sender);
		}

		private void UpdateButtons(IPen pen)
		{
			// A docked pen, or no pen, allows any dirty data to be applied; an undocked pen allows
			// only global data, and OK stays disabled while its pen edits are unsaved.
			if (pen == null || pen.IsDocked)
			{
				this.m_buttonApply.Enabled = m_penSettingsEvent.IsDataDirty;
				this.m_buttonOK.Enabled    = true;
			}
			else
			{
				this.m_buttonApply.Enabled = m_penSettingsEvent.IsGlobalDataDirty;
				this.m_buttonOK.Enabled    = this.m_penSettingsEvent.IsPenDataDirty == false;
			}
		}

		private void SubscribeSelectedPen(IPen pen)
		{
			EventReceiver receiver = EventReceiver.Get(pen);
			// The unlock handler serves as a marker that the full set is registered, which keeps a
			// pen from being subscribed twice.
			if (receiver.HasEvent(new EventHandler(OnSelectedPenUnlocked)) == false)
			{
				try
				{
					// The wait cursor covers the subscribe call, and finally restores the default
					// cursor even if it throws.
					this.Cursor = Cursors.WaitCursor;
					EventReceiver.Get(pen).Subscribe(new EventHandler(this.OnSubscribeSelectedPen));
				}
				finally
				{
					this.Cursor = Cursors.Default;
				}
			}
		}

		private void OnSubscribeSelectedPen(object sender, EventArgs args)
		{
			IPen pen = (IPen) sender;
			EventReceiver receiver = EventReceiver.Get(pen);
			// Every handler here checks that the sender is still the selected pen, so events from
			// a pen that was just switched away from are ignored.
			receiver.SubscribeEvent((int) PenEvent.Unlocked,	   
				                    new EventHandler(OnSelectedPenUnlocked), true, this);
			receiver.SubscribeEvent((int) PenEvent.MemoryChange,  
				                    new EventHandler(OnSelectedPenMemoryChanged),  true, this);
			receiver.SubscribeEvent((int) PenEvent.StrokesDeleted, 
				                    new EventHandler(OnSelectedPenChanged), true, this);
			receiver.SubscribeEvent((int) PenEvent.OwnerInfoChange, 
				                    new EventHandler(OnSelectedPenChanged), true, this);
			receiver.SubscribeEvent((int) PenEvent.BatteryChange, 
				                    new EventHandler(OnSelectedPenBatteryChanged), true, this);
			receiver.SubscribeEvent((int) PenEvent.PasswordChange, 
				                    new EventHandler(OnSelectedPenChanged), true, this);
		}

		private void UnsubscribeSelectedPen(IPen pen)
		{
			try
			{
				EventReceiver receiver = EventReceiver.Get(pen);
				// Removes the same six registrations in reverse order; a failure is only logged,
				// so pen switching continues.
				receiver.RemoveEvent((int) PenEvent.PasswordChange, 
					                 new EventHandler(OnSelectedPenChanged));
				receiver.RemoveEvent((int) PenEvent.BatteryChange, 
					                 new EventHandler(OnSelectedPenBatteryChanged));
				receiver.RemoveEvent((int) PenEvent.OwnerInfoChange, 
					                 new EventHandler(OnSelectedPenChanged));
				receiver.RemoveEvent((int) PenEvent.StrokesDeleted, 
					                 new EventHandler(OnSelectedPenChanged));
				receiver.RemoveEvent((int) PenEvent.MemoryChange, 
					                 new EventHandler(OnSelectedPenMemoryChanged));
				receiver.RemoveEvent((int) PenEvent.Unlocked, 
					                 new EventHandler(OnSelectedPenUnlocked));
			}
			catch (Exception exception)
			{
				Log.Error(exception);
			}
		}

		private void OnSelectedPenChanged(object sender, EventArgs args)
		{
			IPen pen = (IPen) sender;
			if (pen == this.m_comboBoxPenIds.SelectedPen)
			{
				this.OnPenChanged(pen);
			}
		}

		private void OnSelectedPenBatteryChanged(object sender, EventArgs args)
		{
			IPen pen = (IPen) sender;
			if (pen == this.m_comboBoxPenIds.SelectedPen)
			{
				// The capacity is passed as text to the BatteryLevel format string.
				this.BatteryLevel = ((BatteryChangeArgs) args).Capacity.ToString();
			}
		}

		private void OnSelectedPenMemoryChanged(object sender, EventArgs args)
		{
			IPen pen = (IPen) sender;
			if (pen == this.m_comboBoxPenIds.SelectedPen)
			{
				MemoryChangeArgs memoryArgs = (MemoryChangeArgs) args;
				// MemoryLevel must be set first: it replaces the label text, and MemoryUsed then
				// appends to it.
				this.MemoryLevel = memoryArgs.FreeStrokeLevel.ToString();
				// With integer arithmetic, adding 512 before dividing by 1024 rounds to nearest:
				// 1535 gives 1 and 1536 gives 2.
				this.MemoryUsed  = ((memoryArgs.StrokesUsed + 512) / 1024).ToString();
			}
		}

		private void OnSelectedPenUnlocked(object sender, EventArgs args)
		{
			IPen pen = (IPen) sender;
			if (pen == this.m_comboBoxPenIds.SelectedPen)
			{
				this.ClearErrorProvider();
				// Clears errors left by a failed authentication before enabling the pen's
				// controls.
				this.Enable(pen);
			}
		}

		#endregion

		#region Synchronizer

		private void OnSynchronizerSubscribe(object sender, EventArgs args)
		{
			ISynchronizer synchronizer = (ISynchronizer) sender;
			EventReceiver receiver = EventReceiver.Get(synchronizer);
			receiver.SubscribeEvent(
				(int) SynchronizerEvent.NewSynchronization, new EventHandler(OnNewSynchronization));
		}

		private void OnNewSynchronization(object sender, EventArgs args)
		{
			ISynchronization synchronization = ((NewSynchronizationArgs) args).Synchronization;   
			// Each new synchronization gets its own download start and done handlers through the
			// receiver callback.
			EventReceiver.Get(synchronization).Subscribe(new EventHandler(this.OnSynchSubscribe));
		}

		#endregion

		#region Synchronization

		private void OnSynchSubscribe(object sender, EventArgs args)
		{
			ISynchronization synch = (ISynchronization) sender;
			EventReceiver    receiver = EventReceiver.Get(synch);
			receiver.SubscribeEvent((int)SynchronizationEvent.DownloadStarted, 
				new EventHandler(OnSynchDownloadStarted), true, this);
			receiver.SubscribeEvent((int)SynchronizationEvent.DownloadDone, 
				new EventHandler(OnSynchDownloadDone), true, this);			
		}

		private void OnSynchDownloadStarted(object sender, EventArgs args)
		{
			ISynchronization synch = (ISynchronization) sender;
			IPen             pen = synch.Synchronizee as IPen;
			// The "as" cast gives null when the synchronizee is not a pen, and pens are matched by
			// Id rather than by reference.
			if (pen != null && pen.Id == this.m_comboBoxPenIds.SelectedPen.Id)
			{
				this.m_penSettingsEvent.OnDownloadStarted(synch);
			}
		}

		private void OnSynchDownloadDone(object sender, EventArgs args)
		{
			ISynchronization synch = (ISynchronization) sender;
			IPen             pen = synch.Synchronizee as IPen;
			if (pen != null && pen.Id == this.m_comboBoxPenIds.SelectedPen.Id)
			{
				this.m_penSettingsEvent.OnDownloadDone(synch);
				// After a finished download of the selected pen, the last-synchronization labels
				// are refreshed.
				this.RefreshLastSynchronizationTime(pen);
			}
		}

		#endregion

		#endregion

		#region Appearance

		string OwnerInfo
		{
			get
			{
				return m_labelOwner.Text;
			}
			set
			{
				m_labelOwner.Text = value;
			}
		}

		string DownloadDate
		{
			set
			{
				// The value is appended to a localized prefix with no separator added.
				m_labelDownloadDate.Text = Resources.Manager.GetString("DownloadDate") + value;
			}
		}

		string DownloadTime
		{
			set
			{
				m_labelDownloadTime.Text = Resources.Manager.GetString("DownloadTime") + value;
			}
		}

		string BatteryLevel
		{
			set
			{
				m_labelBatteryInfo.Text = String.Format(Resources.Manager.GetString("BatteryLevel"), value);				
			}
		}

		string MemoryLevel
		{
			set
			{
				m_labelMemory.Text = String.Format(Resources.Manager.GetString("MemoryLevel"), value);
			}
		}

		string MemoryUsed
		{
			set
			{
				// Appends to whatever text MemoryLevel last set, so setting this twice in a row
				// appends the used amount twice.
				m_labelMemory.Text = m_labelMemory.Text + " " + String.Format(Resources.Manager.GetString("MemoryUsed"), value);
			}
		}

		int AutoPowerOff
		{
			get
			{
				// Maps combo indices 0, 1 and 2 to 0, 0x708 and 0xe10; no selection, index -1,
				// also reads as 0.
				switch (m_comboBoxAutoPower.SelectedIndex)
				{
					case 0:
					{
						return 0;
					}
					case 1:
					{
						return 0x708; // Half an hour.
					}
					case 2:
					{
						return 0xe10; // One hour.
					}
				}
				return 0;
			}
			set
			{
				// Inverse of the getter; any other value, such as 900, clears the selection to -1.
				switch (value)
				{
					case 0:
					{
						m_comboBoxAutoPower.SelectedIndex = 0;
						return;
					}
					case 0x708:
					{
						// Half an hour.
						m_comboBoxAutoPower.SelectedIndex = 1;
						return;
					}
					case 0xe10:
					{
						// One hour.
						m_comboBoxAutoPower.SelectedIndex = 2;
						return;
					}
				}
				m_comboBoxAutoPower.SelectedIndex = -1;
			}
		}

        private void SetFirmwareVersion(IPen pen)
        {
            string fwVersion = pen.FwVersion;
            StringBuilder builder = new StringBuilder(0x100);
            builder.AppendFormat(Resources.Manager.GetString("FirmwareVersion"), fwVersion);

            // The pen type is appended only when a version string exists; an empty version shows
            // just the formatted label.
            if (fwVersion.Length > 0)
            {
                builder.Append(" - ");
                builder.Append(pen.Type.ToString());
            }

            this.m_labelFirmwareVersion.Text = builder.ToString();
        }

		private void SetPenDocked(bool docked, bool hasBluetoothSupport)
		{
			// Bit 0 marks undocked and bit 1 marks Bluetooth, giving indices 0 to 3; for example
			// an undocked Bluetooth pen uses image 3, so the image list needs at least four
			// images.
			int imageNumber = 0;
			if (docked == false)
			{
				imageNumber |= 1;
			}
			if (hasBluetoothSupport)
			{
				imageNumber |= 2;
			}
			this.m_pictureBoxStatus.Image = m_imageListStatus.Images[imageNumber];
			this.Refresh();
		}

		private DialogResult SavePenInformation
		{
			get
			{
				DialogResult dialogResult;
				// The CBT hook, filtered to dialogs, reports the message box's activation so other
				// handlers can reach the box while it is open.
				using (LocalCbtHook hook = new LocalCbtHook())
				{
					hook.IncludeFilters.Add(LocalCbtHook.DialogFilter);
					hook.WindowActivated += new LocalCbtHook.WindowEventHandler(OnSavePenInfoMessageBoxActivated);
					dialogResult = MessageBox.Show(this, Resources.SavePenInformationSelection, Resources.SavePenInformationCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
					// Resetting the handle once Show returns lets dock and undock handlers detect
					// that no save prompt is open.
					m_savePenInfoMessageBox = NativeWindowHandle.NullWindow;
				}
				this.Refresh();
				return dialogResult;
			}
		}

		private bool ReloadPenInformation
		{
			get
			{
				DialogResult dialogResult;
				using (LocalCbtHook hook = new LocalCbtHook())
				{
					hook.IncludeFilters.Add(LocalCbtHook.DialogFilter);
					hook.WindowActivated += new LocalCbtHook.WindowEventHandler(OnReloadPenInfoMessageBoxActivated);
					dialogResult = MessageBox.Show(this, Resources.Manager.GetString("ReloadPenInformation"), Resources.Manager.GetString("ReloadPenCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					m_reloadPenInfoMessageBox = NativeWindowHandle.NullWindow;
				}
				this.Refresh();
				// Only Yes reloads; No and the Abort sent by OnPenUndocked both keep the edited
				// data.
				return DialogResult.Yes == dialogResult;
			}
		}

		private bool AllowExit
		{
			get
			{
				// Clean data exits without asking; otherwise the user confirms discarding changes.
				if (m_penSettingsEvent.IsDataDirty == false)
					return true;
				return (DialogResult.Yes == MessageBox.Show(this, Resources.Manager.GetString("WarningOnCancel"), this.Text,
					MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1));
			}
		}

		#endregion

		#region Initialization

		void InitializeControlPanel()
		{
			Log.MethodEntry();

			m_engine = Calbelia.Pen.Device.DeviceEngine.Instance;
			m_comboBoxViewList.SelectedIndex = 0;
			// The connected-pen count is read once here, before any engine subscription can add
			// pens.
			m_labelPensConnected.Text      = String.Format(Resources.Manager.GetString("PensConnected"), m_comboBoxPenIds.Items.Count);
			m_labelPenSoftwareVersion.Text = String.Format(Resources.Manager.GetString("PenSoftwareVersion"), Calbelia.Pen.Configuration.Version);
			m_labelPenPhalVersion.Text     = String.Format(Resources.Manager.GetString("PenPhalVersion"), Calbelia.Pen.Configuration.PhalVersion);
			m_labelPenDriverVersion.Text   = String.Format(Resources.Manager.GetString("PenDriverVersion"), Calbelia.Pen.Configuration.DriverVersion);

			// Handlers are attached before any control gets the shared event object, so events
			// raised during setup are received.
			m_penSettingsEvent.LoadPenSelection		+= new LoadPenHandler(this.OnLoadPenSelection);
			m_penSettingsEvent.ApplyPenSelection	+= new PenHandler(this.OnApplyPenSelection);
			m_penSettingsEvent.DirtyData			+= new DirtyDataHandler(this.OnDirtyData);
			m_penSettingsEvent.EnableControls		+= new PenHandler(this.OnEnableControls);
			m_penSettingsEvent.DisableControls		+= new PenHandler(this.OnDisableControls);
			m_penSettingsEvent.ClearSelection		+= new Calbelia.Delegates.Void(this.OnClearSelection);
			m_penSettingsEvent.DownloadStarted		+= new SynchronizationHandler(this.OnDownloadStarted);
			m_penSettingsEvent.DownloadDone			+= new SynchronizationHandler(this.OnDownloadDone);

			m_downloadControl.ActivePenSettingsEvent     = m_penSettingsEvent;
			m_passwordControl.ActivePenSettingsEvent     = m_penSettingsEvent;
			m_contactInfoControl.ActivePenSettingsEvent  = m_penSettingsEvent;
			m_deliveryAddressControl.ActivePenSettingsEvent = m_penSettingsEvent;
			m_invoiceAddressControl.ActivePenSettingsEvent  = m_penSettingsEvent;
			m_eServiceControl.ActivePenSettingsEvent	 = m_penSettingsEvent;
			m_tabTLog.ActivePenSettingsEvent             = m_penSettingsEvent;
			m_bluetoothControl.ActivePenSettingsEvent    = m_penSettingsEvent;
			m_clockControl.ActivePenSettingsEvent        = m_penSettingsEvent;

			m_downloadControl.Engine                     = m_engine;

			// Passing null disables the controls until a pen is selected.
			Disable(null);

			if (m_engine.NetworkServiceEnabled)
			{
				this.m_buttonHelp.Visible = false;
				// With the Help button hidden, Apply, Cancel and OK shift 88 pixels right to close
				// the gap.
				this.m_buttonApply.Left	  = this.m_buttonApply.Left	+ 88;
				this.m_buttonCancel.Left  = this.m_buttonCancel.Left + 88;
				this.m_buttonOK.Left      = this.m_buttonOK.Left	+ 88;
			}

			this.InitializeTabs();

			// Engine, pen manager and synchronizer subscriptions come last, after the tabs and
			// controls they update are ready.
			EventReceiver engineReceiver = EventReceiver.Get(m_engine);
			engineReceiver.Subscribe(new EventHandler(OnDeviceEngineSubscribe));
			EventReceiver penManagerReceiver = EventReceiver.Get(m_engine.PenManager);
			penManagerReceiver.Subscribe(new EventHandler(OnPenManagerSubscribe));
			EventReceiver synchronizerReceiver = EventReceiver.Get(m_engine.Synchronizer);
			synchronizerReceiver.Subscribe(new EventHandler(OnSynchronizerSubscribe));
		}

		#endregion
	}
}
