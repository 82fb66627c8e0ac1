namespace Calbelia.Pen.Settings
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.Globalization;
	using System.Resources;
	using System.Runtime.Remoting;
	using System.Windows.Forms;
	using Calbelia.Pen.Device;
	using Calbelia.Runtime.Remoting;
	using System.Security.Permissions;

	/// <summary>
	/// Inherits from the Form class, the control panel is able to communicate with the pen and display graphical interface.
	/// </summary>
	/// <seealso cref="System.Windows.Forms.Form">Form Class</seealso>
	public partial class PenSettings : IoDialog
	{
		#region Private Members
		private static Calbelia.Diagnostics.Log.Log t = new Calbelia.Diagnostics.Log.Log();
		
		#endregion Private Members


		#region Private Methods


		#region Methods - Control Event

		private void Resizing()
		{
			this.m_labelMemory.AutoSize = true;
		}

		private void InitializeComponentBrand()
		{
			Calbelia.Resources.IResourceTable resource= Resources.Manager;
			this.Text					= resource.GetString("PenSettings", "$this.Text");
			this.m_tabPageEService.Text = resource.GetString("PenSettings", "m_tabPageEService.Text");
		}

		/// <summary>
		/// The main entry point for the ControlPanel executable.
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			// Startup errors are logged and the process ends without showing a message.
			try
			{
				Configuration.RegisterPenSettings();
				Configuration.SetCurrentUICulture();
				Calbelia.Win32.CultureSynchronizer.Start();
				Calbelia.Win32.ActiveMemoryTrimmer.Start();
				// Session end aborts the event receiver so the process does not block logoff.
				Calbelia.Runtime.Remoting.EventReceiver.AbortOnSessionEnding = true;
				Application.Run(new PenSettings());
			}
			catch (Exception e)
			{
				string strError = "Calbelia.Pen.Settings.Main: " + e.Message + 
					System.Environment.NewLine + e.StackTrace;
				PenSettings.t.Error(strError);
			}	
		}

		/// <summary>
		/// Occurs when a new pen is selected from the pen ID combo box.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The event arguments.</param>
		private void OnPenSelectionIndexChanged(object sender, EventArgs args)
		{
			// m_isUndoSelection swallows exactly one selection-change event, the one raised by a
			// programmatic refresh or by restoring the previous index, so that event neither
			// prompts nor reloads the pen; only the owner label is refreshed.
			if (this.m_isUndoSelection)
			{
				this.m_isUndoSelection = false;
				this.m_labelOwner.Text = m_comboBoxPenIds.SelectedPen.OwnerInfo;
				return;
			}

			// Reselecting the same index reloads the pen without asking about unsaved data.
			if (this.m_comboBoxPenIds.PreviousIndex == this.m_comboBoxPenIds.SelectedIndex)
			{
				this.ChangeSelection();
				return;
			}

			if (this.m_penSettingsEvent.IsPenDataDirty)
			{
				DialogResult result = MessageBox.Show(this, Resources.SavePenInformationSelection, 
					Resources.SavePenInformationCaption,
					MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);

				if (result == DialogResult.Yes)
				{
					try
					{
						// Saving on Yes applies the values to the pen that was selected before the
						// change, not the newly selected one, because the edited fields still
						// belong to it.
						m_penSettingsEvent.OnApplyPenSelection(this.m_comboBoxPenIds.IndexToPen(this.m_comboBoxPenIds.PreviousIndex));
					}
					catch (RedirectionURLException)
					{
					}				
					this.ChangeSelection();
					// Set after ChangeSelection so the change event raised by the following
					// Refresh is ignored.
					this.m_isUndoSelection = true;
					this.m_comboBoxPenIds.Refresh();
				}
				else if (result == DialogResult.No)
				{
					this.ChangeSelection();
				}
				else
				{
					// Cancel restores the previous index; the flag stops that assignment from
					// re-entering this handler and prompting again.
					this.m_isUndoSelection = true;
					this.m_comboBoxPenIds.SelectedIndex = this.m_comboBoxPenIds.PreviousIndex;
				}
			}
			else
			{
				this.ChangeSelection();
			}
		}
		/// <summary>
		/// Occurs when the cancel button is clicked.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event arguments.</param>
		private void OnCancelButtonClick(object sender, EventArgs e)
		{
			if (this.m_penSettingsEvent.IsDataDirty)
			{
				if (DialogResult.No == MessageBox.Show(
					this, 
					Resources.Manager.GetString("WarningOnCancel"), 
					this.Text, 
					MessageBoxButtons.YesNo, 
					MessageBoxIcon.Question, 
					MessageBoxDefaultButton.Button1))
				{
					return;
				}
			}
			

			Application.Exit();
		}

		private void OnControlPanelClosing(object sender, CancelEventArgs e)
		{
		}
		/// <summary>
		/// Occurs when the OK button is clicked.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event arguments.</param>
		private void OnOKButtonClick(object sender, EventArgs e)
		{
			bool fExit = true;
			if (m_penSettingsEvent.IsDataDirty)
			{
				try
				{
					m_penSettingsEvent.OnApplyPenSelection(this.m_comboBoxPenIds.SelectedPen);
				}
				catch (RedirectionURLException)
				{
					// A redirection during apply keeps the dialog open; any other failure is
					// ignored and the dialog still exits.
					fExit = false;
				}
				catch
				{
				}
			}
			if (fExit)
			{
				Application.Exit();
			}
		}
		/// <summary>
		/// Occurs when the selection of the view list combo box changes.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event arguments.</param>
		private void OnUserInfoSelectionChanged(object sender, EventArgs e)
		{
			switch (this.m_comboBoxViewList.SelectedIndex)
			{
				case 0:
					this.m_contactInfoControl.Visible = true;
					this.m_deliveryAddressControl.Visible = false;
					this.m_invoiceAddressControl.Visible = false;
					break;

				case 1:
					this.m_contactInfoControl.Visible = false;
					this.m_deliveryAddressControl.Visible = true;
					this.m_invoiceAddressControl.Visible = false;
					break;

				case 2:
					this.m_contactInfoControl.Visible = false;
					this.m_deliveryAddressControl.Visible = false;
					this.m_invoiceAddressControl.Visible = true;
					break;
			}
		}
		/// <summary>
		/// Occurs when the selection of the auto power off combo box changes.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event arguments.</param>
		private void OnAutoPowerOffChanged(object sender, EventArgs e)
		{
			this.OnPenValuesUpdated();
		}
		/// <summary>
		/// Occurs when the control panel is loading.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event arguments.</param>
		private void OnControlPanelLoad(object sender, EventArgs e)
		{
			this.Icon = Resources.Manager.GetIcon("control_panel.ico");
			InitializeControlPanel();
		}
		/// <summary>
		/// Occurs when the apply button is clicked.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event arguments.</param>
		private void OnApplyButtonClick(object sender, EventArgs e)
		{
			try
			{
				this.m_penSettingsEvent.OnApplyPenSelection(this.m_comboBoxPenIds.SelectedPen);
			}
			catch
			{
			}
			// Refreshing the combo box may raise a selection change; the flag makes that event be
			// ignored.
			this.m_isUndoSelection = true;
			this.m_comboBoxPenIds.Refresh();
		}
		/// <summary>
		/// Occurs when the help button is clicked.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event arguments.</param>
		private void OnHelpClicked(object sender, EventArgs e)
		{
			Help();
		}
		/// <summary>
		/// Occurs when the help event with focus is sent.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="hlpevent">The help event arguments.</param>
		private void OnHelpRequested(object sender, HelpEventArgs hlpevent)
		{
			hlpevent.Handled = true;
			Help();
		}
		/// <summary>
		/// Occurs when the help link is clicked.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event arguments.</param>
		private void OnHelp(object sender, LinkLabelLinkClickedEventArgs e)
		{
			System.Windows.Forms.Help.ShowHelp(this, 
				Configuration.HelpFilePath, 
				"html\\internet_and_net_serv_ov.htm");
		}
		#endregion Methods - Control Event

		#region Methods - Pen Setting Event

		private void OnLoadPenSelection(IPen pen)
		{
			try
			{				
				// While this flag is set, control changes made by loading are not treated as user
				// edits by OnPenValuesUpdated.
				m_isInitializing = true;

				m_errorProvider.SetError(m_labelSelectPen, null);
				
				this.OwnerInfo = pen.OwnerInfo;

				this.RefreshLastSynchronizationTime(pen);
				
				// Authentication may raise PasswordCanceledException or PenNotAvailableException;
				// in both cases the fields are cleared and the controls disabled.
				Calbelia.Pen.Device.PenServices.Authenticate(pen, this);

				Refresh();

				// Battery, memory, owner and unlock events are only subscribed after the pen
				// authenticated; UnsubscribeActivePen removes them again on undock.
				EventReceiver.Get(pen).Subscribe(new EventHandler(OnActivePenSubscribe));
			}
			catch (PasswordCanceledException ex)
			{
				// If password is canceled, pen is still docked.
				m_errorProvider.SetError(m_labelSelectPen, pen.IsDocked ? ex.Message : null);
				this.m_penSettingsEvent.OnClearSelection();
				this.m_penSettingsEvent.OnDisableControls(pen);
			}			
			catch (PenNotAvailableException)
			{
				// PenDocked only swaps the status image and repaints.
				this.PenDocked = false;
				this.m_penSettingsEvent.OnClearSelection();
				this.m_penSettingsEvent.OnDisableControls(pen);
			}
			finally
			{
				m_isInitializing = false;							
			}
			Refresh();
		}

		/// <summary>
		/// Occurs when the Apply Pen Selection event occurs.
		/// </summary>
		/// <param name="pen">The current pen.</param>
		private void OnApplyPenSelection(IPen pen)
		{
			// Disable global modification
			this.m_penSettingsEvent.IsPenDataDirty = false;
			this.m_penSettingsEvent.IsGlobalDataDirty = false;
			// Apply stays enabled only if some other dirty part remains after pen and global flags
			// are cleared.
			this.m_buttonApply.Enabled = this.m_penSettingsEvent.IsDataDirty;

			// m_dataDirty tracks only this form's own field, the auto power-off time; without an
			// edit here, nothing is written to the pen.
			if(!m_dataDirty)
			{
				return;
			}
		
			try
			{
				// The power-off time is written only to an unlocked pen; a locked pen still has
				// m_dataDirty cleared, so the edit is dropped.
				if (pen.IsUnlocked)
				{
					// Save the Pen information.
					pen.AutoPowerOff = Convert.ToUInt16(this.AutoPowerOff);		
				}

				m_dataDirty = false;
			}
			catch (PenNotAvailableException)
			{
			}
		}

		/// <summary>
		/// Occurs when the Pen values are updated.
		/// </summary>
		private void OnPenValuesUpdated()
		{
			// m_penSettingsEvent can be null while the designer sets initial combo values, so both
			// checks are needed before marking dirty.
			if (!m_isInitializing && (m_penSettingsEvent != null))
			{
				m_dataDirty = true;
				this.m_penSettingsEvent.OnDirtyData(true);
			}
			
		}

		private void OnDirtyData()
		{
			this.m_buttonApply.Enabled = this.m_penSettingsEvent.IsDataDirty;
		}

		private void OnEnableControls(IPen pen)
		{
			try
			{
				if (pen.IsUnlocked)
				{
					this.m_comboBoxAutoPower.Enabled = true;
				}
			}
			catch( PenNotAvailableException )
			{
			}
		}

		private void OnDisableControls(IPen pen)
		{	
			this.m_comboBoxAutoPower.Enabled = false;
		}

		private void OnClearSelection()
		{
			try
			{
				// Clearing the combo box raises a selection change; the flag keeps it from marking
				// the data dirty.
				m_isInitializing = true;
				this.m_comboBoxAutoPower.SelectedIndex = -1;
			}
			finally
			{
				m_isInitializing = false;				
			}
		}

		#endregion Methods - Pen Setting Event

		#region Methods - EventReceiver

		/// <summary>
		/// Occurs when the engine is ready to send events.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The event arguments.</param>
		private void OnDeviceEngineSubscribe(object sender, EventArgs args)
		{

			// Subscribe only deviceEngine events caused by the control panel.
			IEngine engine = (IEngine) sender;
			
			// Events 0 and 1 both route to OnEngineChanged; -2 means the engine is going away,
			// which closes the application.
			EventReceiver engEvents = EventReceiver.Get(engine);
			// Whenever the device engine state changes.
			engEvents.AddEvent(
				0,
				new EventHandler(this.OnEngineChanged),
				true,
				this);
			engEvents.AddEvent(
				1,
				new EventHandler(this.OnEngineChanged),
				true,
				this);		

			// Whenever the device engine is disposed.
			engEvents.AddEvent(
				-2,
				new EventHandler(this.OnEngineDisposing));
		}		

		/// <summary>
		/// Occurs when the device engine state changes.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The event arguments.</param>
		private void OnEngineChanged(object sender, EventArgs args)
		{
			this.m_penSettingsEvent.OnEngineChanged((IEngine) sender);
			
		}	

		/// <summary>
		/// Occurs when the device engine is disposing.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The event arguments.</param>
		private void OnEngineDisposing( object sender, EventArgs args )
		{
			Application.Exit();
		}	

		/// <summary>
		/// Occurs when the pen manager is ready to send events.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The event arguments.</param>
		private void OnPenManagerSubscribe(object sender, EventArgs args)
		{
			// Subscribe only pen manager events caused by the control panel.
			IPenManager penManager = (IPenManager) sender;

			// Subscribe to the new pen event
			EventReceiver penManagerEvents = EventReceiver.Get(penManager);
			penManagerEvents.SubscribeEvent(
				10,
				new EventHandler(this.OnNewPen));
			
		}
		/// <summary>
		/// Occurs when the new pen event occurs.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The event arguments.</param>
		private void OnNewPen(object sender, EventArgs args)
		{
			// Subscribe to the events of the new pen.			
			IPen pen = ((NewPenArgs)args).Pen;				

			EventReceiver penEvents = EventReceiver.Get(pen);			
			penEvents.Subscribe(new EventHandler(this.OnPenSubscribe));
		}

		/// <summary>
		/// Occurs when the pen is ready to send events.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The event arguments.</param>
		private void OnPenSubscribe(object sender, EventArgs args)
		{
			// Subscribe only pen events caused by the control panel.
			IPen pen = (IPen) sender;

			EventReceiver penEvents = EventReceiver.Get(pen);
			// Whenever a pen is docked.
			penEvents.SubscribeEvent(
				30,
				new EventHandler(this.OnPenDocked),
				true,
				this);
			// Whenever a pen is undocked.
			penEvents.AddEvent(
				49,
				new EventHandler(this.OnPenUndocked),
				true,
				this);
		}
		
		/// <summary>
		/// Occurs when a pen is docked.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The event arguments.</param>
		private void OnPenDocked(object sender, EventArgs args)
		{
			IPen pen = (IPen) sender;
			try
			{
				this.Cursor = Cursors.WaitCursor;

				// if pen is not in the list, add it.
				int index = this.m_comboBoxPenIds.PenToIndex(pen);
				// PenToIndex returns -1 for an unknown pen, which is then added; index still holds
				// -1 afterward, so a newly added pen never matches the selected index below.
				if (index == -1)
				{
					this.m_comboBoxPenIds.AddPen(pen);
				}

				this.m_labelPensConnected.Text = string.Format(
					Resources.Manager.GetString("PensConnected"), 
					pen.Manager.ConnectedPens);

				if (index == this.m_comboBoxPenIds.SelectedIndex)
				{
					// Dirty pen data. This pen must be the same as the displayed one.
					this.PenDocked = true;

					// warn the end-user, the pen data are dirty
					if (this.m_penSettingsEvent.IsPenDataDirty)
					{
						// Only a Yes discards the unsaved edits and reloads from the pen; No keeps
						// the edited values on screen.
						if (DialogResult.Yes == MessageBox.Show(this, 
							Resources.Manager.GetString("ReloadPenInformation"),
							Resources.Manager.GetString("ReloadPenCaption"),
							MessageBoxButtons.YesNo, 
							MessageBoxIcon.Question))
						{
							this.m_penSettingsEvent.IsPenDataDirty = false;
							this.m_buttonApply.Enabled = this.m_penSettingsEvent.IsDataDirty;
							this.m_penSettingsEvent.OnLoadPenSelection(pen);
						}
					}
					else
					{
						this.m_penSettingsEvent.OnLoadPenSelection(pen);
					}

					this.m_penSettingsEvent.OnEnableControls(pen);
				}						
				else if (this.m_comboBoxPenIds.Items.Count > 1 && 
					this.m_penSettingsEvent.IsPenDataDirty == false &&
					pen.Manager.ConnectedPens == 1)
				{
					// only 1 pen is connected
					// User is using another pen than the one he selected previously.
					this.m_comboBoxPenIds.SelectedIndex = this.m_comboBoxPenIds.PenToIndex(pen);
				}

				this.m_isUndoSelection = true;
				this.m_comboBoxPenIds.Refresh();
			}
			catch (PenNotAvailableException)
			{
				// Pen is removed. Don't do anything.
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}


		/// <summary>
		/// Occurs when the pen is undocked.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The event arguments.</param>
		private void OnPenUndocked(object sender, EventArgs args)
		{
			IPen pen = (IPen) sender;

			// If it is the active pen, clear it.
			int index = this.m_comboBoxPenIds.PenToIndex(pen);
			// Only the displayed pen has its active subscriptions removed; other pens just update
			// the connected count.
			if (index == this.m_comboBoxPenIds.SelectedIndex)
			{
				this.m_errorProvider.SetError(m_labelSelectPen, null);

				this.PenDocked = false;
				this.m_penSettingsEvent.OnDisableControls(pen);

				this.UnsubscribeActivePen(pen);
			}

			this.m_labelPensConnected.Text = string.Format(
				Resources.Manager.GetString("PensConnected"), 
				pen.Manager.ConnectedPens);
		}

		/// <summary>
		/// Occurs when the active pen is ready to send events.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The event arguments.</param>
		private void OnActivePenSubscribe(object sender, EventArgs args)
		{
			IPen pen = (IPen) sender;
			EventReceiver activePenEvents = EventReceiver.Get(pen);
			// Subscribe to other events when the active pen is set.
			activePenEvents.SubscribeEvent(
				42,
				new EventHandler(this.OnPenBatteryChanged),
				true,
				this);
			activePenEvents.SubscribeEvent(
				44,
				new EventHandler(this.OnPenChanged),
				true,
				this);
			activePenEvents.SubscribeEvent(
				43,
				new EventHandler(this.OnPenMemoryChanged),
				true,
				this);
			activePenEvents.SubscribeEvent(
				31,
				new EventHandler(this.OnPenUnlocked),
				true,
				this);
			activePenEvents.AddEvent(
				45,
				new EventHandler(this.OnPenOwnerInfoChanged),
				true,
				this);
		}
		
		private void UnsubscribeActivePen(IPen pen)
		{
			// Removal errors are ignored so undocking always finishes updating the count label.
			try
			{
				EventReceiver penEvents = EventReceiver.Get(pen);
				penEvents.RemoveEvent(
					42,
					new EventHandler(this.OnPenBatteryChanged));
				penEvents.RemoveEvent(
					45,
					new EventHandler(this.OnPenOwnerInfoChanged));
				penEvents.RemoveEvent(
					44,
					new EventHandler(this.OnPenChanged));
				penEvents.RemoveEvent(
					43,
					new EventHandler(this.OnPenMemoryChanged));
				penEvents.RemoveEvent(
					31,
					new EventHandler(this.OnPenUnlocked));
			}
			catch (Exception)
			{
			}
		}


		private void OnPenChanged(object sender, EventArgs args)
		{
			this.m_penSettingsEvent.OnPenChanged((IPen)sender);
		}

		/// <summary>
		/// Occurs when the pen owner information changes.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The event arguments.</param>
		private void OnPenOwnerInfoChanged(object sender, EventArgs args)
		{
			this.m_isUndoSelection = true;
			this.m_comboBoxPenIds.Refresh((IPen)sender);
			this.m_penSettingsEvent.OnPenChanged((IPen)sender);
		}

		/// <summary>
		/// Occurs when the battery level changes.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The event arguments.</param>
		private void OnPenBatteryChanged(object sender, EventArgs args)
		{
			BatteryChangeArgs batteryArgs = (BatteryChangeArgs)args;
			BatteryLevel = batteryArgs.Capacity.ToString();		
		}

		/// <summary>
		/// Occurs when the memory changes.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The event arguments.</param>
		private void OnPenMemoryChanged(object sender, EventArgs args)
		{
			MemoryChangeArgs penArgs = (MemoryChangeArgs)args;

			MemoryLevel =  penArgs.FreeStrokeLevel.ToString();					
			// StrokesUsed is shown in units of 1024, rounded to nearest: adding 512 before the
			// integer divide makes 1535 show as 1 and 1536 as 2; values below 512 show as 0.
			MemoryUsed = ((penArgs.StrokesUsed + 512)/1024).ToString();
		}

		/// <summary>
		/// Occurs when the pen is unlocked
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The event arguments.</param>
		private void OnPenUnlocked(object sender, EventArgs args)
		{
			IPen pen = (IPen) sender;
			try
			{
				m_isInitializing = true;

				FirmwareVersion  = pen.FwVersion;
				AutoPowerOff = pen.AutoPowerOff.ToString();
				
				this.m_penSettingsEvent.OnEnableControls(pen);
			}
			catch (PenNotAvailableException)
			{
			}
			finally
			{
				m_isInitializing = false;				
			}
		}

		/// <summary>
		/// Occurs when the synchronizer is ready to send events.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The event arguments.</param>
		private void OnSynchronizerSubscribe(object sender, EventArgs args)
		{
			// Subscribe only synchronizer events caused by the control panel.
			ISynchronizer synchronizer = (ISynchronizer) sender;

			EventReceiver synchEvents = EventReceiver.Get(synchronizer);
			synchEvents.SubscribeEvent(
				20,
				new EventHandler(this.OnNewSynchronization));
		}

		/// <summary>
		/// Occurs when a new synchronization event occurs.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The event arguments.</param>
		private void OnNewSynchronization(object sender, EventArgs args)
		{
			// Subscribe to a synchronization download started and done events.
			ISynchronization synchronization = ((NewSynchronizationArgs)args).Synchronization;			

			EventReceiver synchEvents = EventReceiver.Get(synchronization);
			synchEvents.Subscribe(new EventHandler(this.OnSynchSubscribe));
		}

		
		/// <summary>
		/// Occurs when the synchronization is ready to send events.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The event arguments.</param>
		private void OnSynchSubscribe(object sender, EventArgs args)
		{
			// Subscribe only synchronizer events caused by the control panel.
			ISynchronization synchronization = (ISynchronization) sender;

			EventReceiver synchEvents = EventReceiver.Get(synchronization);
			synchEvents.SubscribeEvent(
				42,
				new EventHandler(this.OnSynchDownloadStarted),
				true,
				this);
			synchEvents.SubscribeEvent(
				65,
				new EventHandler(this.OnSynchDownloadDone),
				true,
				this);
		}

		/// <summary>
		/// Occurs when the download starts.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The event arguments.</param>
		private void OnSynchDownloadStarted(object sender, EventArgs args)
		{
			ISynchronization synchronization = (ISynchronization) sender;

			// Downloads of pens other than the selected one are ignored.
			if (synchronization.Pen.Id == this.m_comboBoxPenIds.SelectedPen.Id)
			{				
				this.m_penSettingsEvent.OnDownloadStarted(synchronization);
			}
		}

		/// <summary>
		/// Occurs when the download finishes.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The event arguments.</param>
		private void OnSynchDownloadDone(object sender, EventArgs args)
		{
			ISynchronization synchronization = (ISynchronization) sender;
			IPen pen = synchronization.Pen;

			if (pen.Id == this.m_comboBoxPenIds.SelectedPen.Id)
			{				
				this.m_penSettingsEvent.OnDownloadDone(synchronization);

				RefreshLastSynchronizationTime(pen);
			}
		}

		#endregion Methods - EventReceiver

		#region Methods - Data Format

		private string OwnerInfo
		{
			get
			{
				return this.m_labelOwner.Text;
			}
			set
			{
				this.m_labelOwner.Text = value;
			}
		}

		private string DownloadDate
		{
			set
			{
				this.m_labelDownloadDate.Text = Resources.Manager.GetString("DownloadDate")
					+ value;
			}
		}

		private string DownloadTime
		{
			set
			{
				this.m_labelDownloadTime.Text = Resources.Manager.GetString("DownloadTime")
					+ value;
			}
		}

		private string BatteryLevel
		{
			set
			{
				this.m_labelBatteryInfo.Text = string.Format(
					Resources.Manager.GetString("BatteryLevel"),
					value);
			}
		}

		string MemoryLevel
		{
			set
			{
				this.m_labelMemory.Text = string.Format(
					Resources.Manager.GetString("MemoryLevel"), 
					value);
			}
		}

		string MemoryUsed
		{
			set
			{
				// Appends to the text MemoryLevel just wrote, so MemoryLevel must be set first;
				// setting MemoryUsed twice in a row would repeat the used figure.
				this.m_labelMemory.Text += " " + string.Format(
					Resources.Manager.GetString("MemoryUsed"), 
					value);
			}
		}

		/// <summary>
		/// Combo index maps to seconds: 0 is "0", 1 is "1800", 2 is "3600"; no selection also reads
		/// as "0". Any other value set here clears the selection.
		/// </summary>
		private string AutoPowerOff
		{
			get
			{
				switch (this.m_comboBoxAutoPower.SelectedIndex)
				{ 
					case 0:
						return "0";
						
					case 1:
						return "1800";

					case 2:
						return "3600";					
						
					default:
						return "0";						
				}
			}
			set
			{
				switch(value)
				{
					case "0":
						this.m_comboBoxAutoPower.SelectedIndex = 0;							
						break;

					case "1800":
						this.m_comboBoxAutoPower.SelectedIndex = 1;							
						break;

					case "3600":
						this.m_comboBoxAutoPower.SelectedIndex = 2;									
						break;

					default:
						this.m_comboBoxAutoPower.SelectedIndex = -1;							
						break;
				}
			}
		}

		private string FirmwareVersion
		{
			set
			{
				this.m_labelFirmwareVersion.Text = string.Format(
					Resources.Manager.GetString("FirmwareVersion"), 
					value);
			}
		}		

		private bool PenDocked
		{
			set
			{
				// Image 0 of the status list is the docked image and image 1 the undocked one.
				int index = value ? 0 : 1;
				this.m_pictureBoxStatus.Image = this.m_imageListStatus.Images[index];
				this.Refresh();
			}
		}
		#endregion Methods - Data Format

		#region Methods - Control Panel 

		private void InitializeControlPanel()
		{
			this.m_engine	= Calbelia.Pen.Device.DeviceEngine.Instance;

			this.m_comboBoxViewList.SelectedIndex = 0;

			this.m_labelPensConnected.Text = string.Format(
				Resources.Manager.GetString("PensConnected"), 
				this.m_comboBoxPenIds.Items.Count);
			this.m_labelPenSoftwareVersion.Text = string.Format(
				Resources.Manager.GetString("PenSoftwareVersion") ,
				Configuration.Version);
			this.m_labelPenDriverVersion.Text = string.Format(
				Resources.Manager.GetString("PenDriverVersion"),
				Configuration.DriverVersion);
			


			// register all events that handle pensettings events
			this.m_penSettingsEvent.LoadPenSelection += new PenHandler(this.OnLoadPenSelection);
			this.m_penSettingsEvent.ApplyPenSelection += new PenHandler(this.OnApplyPenSelection);
			this.m_penSettingsEvent.DirtyData		 += new Calbelia.Delegates.Void(this.OnDirtyData);
			this.m_penSettingsEvent.EnableControls	 += new PenHandler(this.OnEnableControls);
			this.m_penSettingsEvent.DisableControls	 += new PenHandler(this.OnDisableControls);
			this.m_penSettingsEvent.ClearSelection	 += new Calbelia.Delegates.Void(this.OnClearSelection);

			this.m_downloadControl.ActivePenSettingsEvent		= this.m_penSettingsEvent;
			this.m_passwordControl.ActivePenSettingsEvent		= this.m_penSettingsEvent;
			this.m_contactInfoControl.ActivePenSettingsEvent	= this.m_penSettingsEvent;
			this.m_deliveryAddressControl.ActivePenSettingsEvent= this.m_penSettingsEvent;
			this.m_invoiceAddressControl.ActivePenSettingsEvent	= this.m_penSettingsEvent;
			this.m_eServiceControl.ActivePenSettingsEvent		= this.m_penSettingsEvent;
			this.m_tabTLog.ActivePenSettingsEvent				= this.m_penSettingsEvent;

			this.m_downloadControl.Engine = this.m_engine;

			// Starts with empty, disabled fields until a pen is selected and loaded.
			this.m_penSettingsEvent.OnClearSelection();
			this.m_penSettingsEvent.OnDisableControls(null);

			// With network services enabled, Help is hidden and the other three buttons move 88
			// pixels right to fill its place; Help() also does nothing in that mode.
			if (m_engine.NetworkServiceEnabled)
			{
				this.m_buttonHelp.Visible = false;
				this.m_buttonApply.Left	= this.m_buttonApply.Left + 88;
				this.m_buttonCancel.Left	= this.m_buttonCancel.Left + 88;
				this.m_buttonOK.Left		= this.m_buttonOK.Left + 88;
			}

			// Tabs must be set up before event subscriptions start, since docking handlers call
			// UpdateTabs.
			InitializeTabs();		

			// subscribe to the engine
			EventReceiver engEvents = EventReceiver.Get(m_engine);
			engEvents.Subscribe( new EventHandler(this.OnDeviceEngineSubscribe));

			// subscribe to the pen manager
			EventReceiver penManagerEvents = EventReceiver.Get(m_engine.Manager);
			penManagerEvents.Subscribe(new EventHandler(this.OnPenManagerSubscribe));

			// subscribe to the synchronizer for a download
			EventReceiver synchEvents = EventReceiver.Get(m_engine.Synchronizer);
			synchEvents.Subscribe(new EventHandler(this.OnSynchronizerSubscribe));
		}

		private void ChangeSelection()
		{
			IPen pen = this.m_comboBoxPenIds.SelectedPen;
			this.m_downloadControl.Enabled = true;

			this.m_penSettingsEvent.IsPenDataDirty = false;
			this.m_buttonApply.Enabled = this.m_penSettingsEvent.IsDataDirty;


			this.m_errorProvider.SetError(this.m_labelSelectPen, null);

			this.UpdateTabs(pen);
						
			this.PenDocked = true;

			try
			{
				Cursor = Cursors.WaitCursor;			
			    // Controls are enabled before loading; if loading fails, both catch blocks disable
			    // them again.
			    this.m_penSettingsEvent.OnEnableControls(pen);
				this.m_penSettingsEvent.OnLoadPenSelection(pen);
			}
			catch (PasswordCanceledException ex)			
			{
				// If password is canceled, pen is still docked.
				this.m_errorProvider.SetError(this.m_labelSelectPen, 
					pen.IsDocked ? ex.Message : null);				
				this.m_penSettingsEvent.OnClearSelection();
				this.m_penSettingsEvent.OnDisableControls(pen);
			}
			catch (PenNotAvailableException)
			{
				this.PenDocked = false;

				this.m_penSettingsEvent.OnClearSelection();
				this.m_penSettingsEvent.OnDisableControls(pen);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		public void Help()
		{
			if (m_engine.NetworkServiceEnabled)
			{
				// No help when network services are enabled.
				return;
			}
			string helpPath		= Configuration.HelpFilePath;

			if (helpPath == null)
			{
				MessageBox.Show(
					Calbelia.Pen.Resources.Manager.GetString("ErrorHelpMessage"),
					Calbelia.Pen.Resources.Manager.GetString("ErrorHelpWindowTitle"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
			else
			{
				System.Windows.Forms.Help.ShowHelp(this, helpPath);
			}
		}

		private void InitializeTabs()
		{
			// Enterprise tabs are shown only when the engine has network services and the
			// configuration asks for them; UpdateTabs then adds or removes them per pen.
			if (!m_engine.NetworkServiceEnabled || !Configuration.EnterpriseServices.DisplayEnterpriseTabs)
			{
				this.m_tabControlConfig.TabPages.Remove(this.m_tabPageEService);
				this.m_tabControlConfig.TabPages.Remove(this.m_tabPageUserInfo);				
			}
			
			this.m_tabControlConfig.SelectedIndex = 0;
		}

		/// <summary>
		/// Update tab pages
		/// </summary>
		/// <param name="pen"></param>
		private void UpdateTabs(IPen pen)
		{
			// Contains checks keep a tab page from being added twice or removed when absent.
			if (pen.NetworkServiceEnabled && Configuration.EnterpriseServices.DisplayEnterpriseTabs)
			{
				if (!m_tabControlConfig.TabPages.Contains(m_tabPageUserInfo))
				{
					m_tabControlConfig.TabPages.Add(m_tabPageUserInfo);
				}
				if (!m_tabControlConfig.TabPages.Contains(m_tabPageEService) && Configuration.EnterpriseServices.DisplayEnterpriseTabs)
				{
					m_tabControlConfig.TabPages.Add(m_tabPageEService);
				}
			}
			else
			{
				if (m_tabControlConfig.TabPages.Contains(m_tabPageUserInfo))
				{
					m_tabControlConfig.TabPages.Remove(m_tabPageUserInfo);
				}
				if (m_tabControlConfig.TabPages.Contains(m_tabPageEService))
				{
					m_tabControlConfig.TabPages.Remove(m_tabPageEService);
				}
			}

			this.Refresh();		
		}
		
		private void RefreshLastSynchronizationTime(IPen pen)
		{
			DateTime date = pen.LastSynchronizationTime;			
			// DateTime.MinValue means the pen was never downloaded, so the date and time are left
			// blank after their labels.
			this.DownloadDate = date.Equals(DateTime.MinValue) ?
				string.Empty :
				date.ToString("d", CultureInfo.CurrentCulture.DateTimeFormat);
			this.DownloadTime = date.Equals(DateTime.MinValue) ?
				string.Empty :
				date.ToString("t", CultureInfo.CurrentCulture.DateTimeFormat);
		}
		#endregion Methods - Control Panel 


		#endregion Methods
	}
}
