using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Calbelia.Diagnostics.Log;
using Calbelia.Pen.Device;

using Calbelia.Win32;

using PenResources = Calbelia.Pen.Resources;

namespace Calbelia.Pen.PenSettings {
	/// <summary>
	/// PenSettings is the dialog box that allows the user to configure the pen.
	/// </summary>
	public partial class PenSettings : IoDialog {
		[NonSerialized()]private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();

		#region Error Provider Methods
		// Error provider...
		private void ClearErrorProvider() {
			m_errorProvider.SetError(this.m_labelSelectPen, null);
		}
		#endregion

		public void Help() {
			// No help file is shown while the network service is enabled.
			if(m_engine.NetworkServiceEnabled)
				return;
			string filePath = Calbelia.Pen.Configuration.HelpFilePath;
			// With no configured help file path, an error box is shown instead.
			if(filePath == null) {
				MessageBox.Show(
					Calbelia.Pen.Resources.Manager.GetString("ErrorHelpMessage"),
					Calbelia.Pen.Resources.Manager.GetString("ErrorHelpWindowTitle"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			} else
				System.Windows.Forms.Help.ShowHelp(this, filePath);
		}

		/// <summary>
		/// Removes the optional tabs (enterprise service, transaction log, Bluetooth, clock) until
		/// a pen is known. UpdateTabs adds them back. The user info tab stays only when enterprise
		/// tabs are configured.
		/// </summary>
		private void InitializeTabs() {
			m_tabControlConfig.TabPages.Remove(m_tabPageEService);
			m_tabControlConfig.TabPages.Remove(m_tabPageTLog);
			m_tabControlConfig.TabPages.Remove(m_tabPageBluetooth);
			m_tabControlConfig.TabPages.Remove(m_tabPageClock);
			if(!Calbelia.Pen.Configuration.EnterpriseServices.DisplayEnterpriseTabs)
				m_tabControlConfig.TabPages.Remove(m_tabPageUserInfo);
			m_tabControlConfig.SelectedIndex = 0;
		}

		private void UpdateTabs(IPen pen) {
			// Rebuilds the tab list once, in a fixed order: download first, then the enterprise
			// tabs when configured, then password and transaction log. The Contains check keeps a
			// later call from rebuilding it again.
			if(m_needToShowNbosInformation && (!m_tabControlConfig.TabPages.Contains(m_tabPageEService))) {
				m_tabControlConfig.TabPages.Clear();
				m_tabControlConfig.TabPages.Add(m_tabPageDownload);
				if( Calbelia.Pen.Configuration.EnterpriseServices.DisplayEnterpriseTabs ) {
					m_tabControlConfig.TabPages.Add(m_tabPageUserInfo);
					m_tabControlConfig.TabPages.Add(m_tabPageEService);
				}
				m_tabControlConfig.TabPages.Add(m_tabPagePassword);
				m_tabControlConfig.TabPages.Add(m_tabPageTLog);
				m_downloadControl.ShowClearPenCheckBox();
			}
			// The Bluetooth and clock tabs are added together after the others. Only the Bluetooth
			// tab is checked, so they are always added as a pair.
			if(m_needToShowBluetoothInformation && (!m_tabControlConfig.TabPages.Contains(m_tabPageBluetooth))) {
				m_tabControlConfig.TabPages.Add(m_tabPageBluetooth);
				m_tabControlConfig.TabPages.Add(m_tabPageClock);
			}
			Refresh();
		}

		#region Display Last Sync Time
		/// <summary>
		/// The information displayed must be from the local time.
		/// </summary>
		/// <param name="pen">current pen</param>
		private void RefreshLastSynchronizationTime(IPen pen) {
			DateTime time = pen.LastSynchronizationTime;
			string dateString = string.Empty;
			string timeString = string.Empty;

			// MinValue means the pen was never synchronized, so the date and time are left empty.
			if (!time.Equals(DateTime.MinValue)) {
				// "d" and "t" give the short date and short time of the current culture, shown in
				// local time.
				DateTime localTime = time.ToLocalTime();

				dateString = localTime.ToString("d", CultureInfo.CurrentCulture.DateTimeFormat);
				timeString = localTime.ToString("t", CultureInfo.CurrentCulture.DateTimeFormat);
			}

			// Need to show the last time that the user synchronized in local time
			DownloadDate = dateString;
			DownloadTime = timeString;
		}
		#endregion

		#region Display # of Pens
		private void RefreshConnectedPens() {
			m_labelPensConnected.Text = String.Format(
				Resources.Manager.GetString("PensConnected"),
				m_engine.PenManager.DockedPenCount);
		}
		#endregion

		#region Pen Settings Methods
		/// <summary>
		/// Authenticates a pen
		/// </summary>
		/// <param name="pen">Pen for which to authenticate the password</param>
		/// <returns>True if the authentication is successfull, false otherwise</returns>
		private bool Authenticate(IPen pen) {
			bool result = false;
			// Returns false only when the password prompt is canceled. Other exceptions propagate
			// after Refresh has run.
			try {
				ClearErrorProvider();
				PenServices.Authenticate( pen, this );
				result = true;
			} catch(PasswordCanceledException exception) {
				ProcessPenException(pen, exception);
			} finally {
				Refresh();
			}
			return result;
		}


		/// <summary>
		/// Loads the settings into the pen
		/// </summary>
		/// 
		/// <param name="pen">Pen for which to load the settings</param>
		private void LoadPen(IPen pen) {
			LoadPen(pen, true);
		}

		/// <summary>
		/// Loads the settings into the pen
		/// </summary>
		/// 
		/// <param name="pen">Pen for which to load the settings</param>
		/// 
		/// <param name="overloadPenEditedData">Include (true) edited pen data (NMW = work around for set dirty local data prob)</param>
		private void LoadPen(IPen pen, bool overloadPenEditedData) {
			try {
				// The finally block restores the cursor even when loading throws.
				Cursor = Cursors.WaitCursor;
				m_penSettingsEvent.OnLoadPenSelection( pen, overloadPenEditedData );
				Refresh();

				// Once the settings are loaded, the controls follow the pen's lock state.
				if( pen.IsUnlocked ) {
					Enable( pen );
				} else {
					Disable( pen );
				}
				UpdateButtons(pen);
			} finally {
				Cursor = Cursors.Default;
			}
		}


		/// <summary>
		/// Performs the actions required when a new pen is selected
		/// </summary>
		/// 
		/// <param name="pen">New pen which is selected</param>
		private void NewPenSelected(IPen pen) {
			m_penSettingsEvent.OnNewPenSelected( pen );
		}

		/// <summary>
		/// Applies the changes done to the pen settings to the pen
		/// </summary>
		/// 
		/// <param name="pen">Pen for which to apply the changes</param>
		private void Apply(IPen pen) {
			try {
				Cursor = Cursors.WaitCursor;
				// The second argument is true when there is no pen or the pen is undocked.
				m_penSettingsEvent.OnApplyPenSelection( pen, pen==null || pen.IsUndocked );
				UpdateButtons( pen );
			} catch(RedirectionURLException) {
				// Do nothing, an URL redirection is lauched
			} catch(PenNotAvailableException) {
				// Do nothing, an error message has been displayed
			} finally {
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Enables the GUI
		/// </summary>
		/// 
		/// <param name="pen">Pen to use for enabling the GUI</param>
		private void Enable(IPen pen) {
			m_penSettingsEvent.OnEnableControls( pen );
		}

		/// <summary>
		/// Disables the GUI
		/// </summary>
		/// 
		/// <param name="pen">Pen to use for disabling the GUI</param>
		private void Disable(IPen pen) {
			m_penSettingsEvent.OnDisableControls( pen );
		}

		/// <summary>
		/// Restores the previously selected pen
		/// </summary>
		/// 
		/// <param name="pen">Current pen</param>
		private void RestorePrevious(IPen pen) {
			// The handler is detached so that restoring the previous index does not run the pen
			// selection logic again. It is reattached right after.
			m_comboBoxPenIds.SelectedIndexChanged -= new EventHandler(OnPenSelectionIndexChanged);
			m_comboBoxPenIds.SelectedIndex = m_comboBoxPenIds.PreviousIndex;
			m_comboBoxPenIds.SelectedIndexChanged += new EventHandler(OnPenSelectionIndexChanged);
			// Only a docked pen is re-authenticated. The controls are enabled only when
			// authentication succeeds.
			if (pen.IsDocked && Authenticate(pen) ) {
				Enable(pen);
			}
		}

		/// <summary>
		/// Clears the GUI when no pen is present
		/// </summary>
		private void Clear() {
			m_penSettingsEvent.OnClearSelection();
			Refresh();
		}

		private void OnPenChanged(IPen pen) {
			m_penSettingsEvent.OnPenChanged( pen );
			Refresh();
		}
		#endregion


		#region Event management methods

		private void ProcessPenException(IPen pen, Exception e) {
			if( e is PasswordCanceledException ) {
				Log.WarningId(pen.Id, e);
				// The error text is shown only for a docked pen. For other pens it is cleared with
				// null.
				m_errorProvider.SetError( m_labelSelectPen, pen.IsDocked ? e.Message : null );
				Disable(pen);
			} else if( e is PenNotAvailableException ) {
				Log.WarningId(pen.Id, e);
				ClearErrorProvider();
				// The pen is marked as not docked, and its Bluetooth support flag is kept.
				SetPenDocked(false,pen.HasBluetoothSupport);
				Disable(pen);
			} else {
				// Other exceptions are only logged. The controls are left as they are.
				Log.ErrorId(pen.Id, e);
			}
		}

		/// <summary>
		/// Called to signal that is data has been modified
		/// </summary>
		private void OnPenValuesUpdated() {
			// Changes made while initializing, or before the event object is set, do not mark the
			// data dirty.
			if( (!m_isInitializing) && (m_penSettingsEvent!=null) ) {
				m_dataDirty = true;
				m_penSettingsEvent.IsPenDataDirty = true;
			}
		}
		#endregion

		#region Save/Reload pen info message box management
		/// <summary>
		/// Message box (save pen info of current pen owner) has been displayed
		/// </summary>
		/// 
		/// <param name="window">The window of the message box</param>
		private void OnSavePenInfoMessageBoxActivated(NativeWindowHandle window) {
			m_savePenInfoMessageBox = window;

			// If the pen is locked and no data has been modified, then we can disable the Yes to prevent
			// the ownership to be changed/cleared
			IPen prevPen = m_comboBoxPenIds.PreviousPen;
			if( (!m_penSettingsEvent.IsGlobalDataDirty) && (prevPen.IsLocked) ) {
				NativeWindowHandle yesButton = m_savePenInfoMessageBox.ButtonYes;
				yesButton.Enabled = false;
			}
		}

		/// <summary>
		/// Message box (reload pen info from pen) has been displayed
		/// </summary>
		/// 
		/// <param name="window">The window of the message box</param>
		private void OnReloadPenInfoMessageBoxActivated(NativeWindowHandle window) {
			m_reloadPenInfoMessageBox = window;
		}
		#endregion
	}
}
