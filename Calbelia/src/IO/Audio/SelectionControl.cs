/*
 * Drives a hidden native audio property sheet on its own STA thread to read and change the
 * selected playback, recording and MIDI devices. The first member call starts a DialogController,
 * which shows the sheet under a CBT hook and subclasses each dialog window. After the
 * InitializeDialog message, a Subclasser stores the combo handles it finds on this object. On the
 * page that also has OK, Cancel and Apply, it stores the dialog and Apply handles, hides the sheet
 * and releases the waiting constructor. Selections go straight into the combos and take effect
 * through Apply. Commit, Cancel and Dispose tear the controller down.
 */
using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;

using Calbelia.Win32;
using Calbelia.Diagnostics.Log;

namespace Calbelia.IO.Audio
{
	public class SelectionControl : IDisposable
	{
		private static Log Log = new Log();

		/// <summary>
		/// SelectDevice waits for this many winmm_devicechange messages after Apply, and
		/// BroadcastWinMmDeviceChange posts the same number.
		/// </summary>
		private const int WinMmDeviceChangeNotifications = 3;

		/// <summary>
		/// These handles are filled in on the dialog thread by Subclasser.OnPostInitDialog. Members
		/// call EnsureDialogRunning before reading them. They may stay unset if the dialog thread
		/// ends without finding the page.
		/// </summary>
		private NativeWindowHandle PlaybackCombo;
		private NativeWindowHandle RecordingCombo;
		private NativeWindowHandle MidiCombo;
		private NativeWindowHandle ApplyButton;
		private NativeWindowHandle Dialog;
		private DialogController m_dialogController;

		private object SyncRoot { get { return this; } }

		#region IDisposable Members

		/// <summary>
		/// Passes true so the dialog window is closed before the controller is disposed, whereas
		/// Commit and Cancel pass false after pressing OK or Cancel.
		/// </summary>
		public void Dispose()
		{
			DisposeDialog(true);
			GC.SuppressFinalize(this);
		}

		#endregion

		public int PlaybackDevicesCount
		{
			get
			{
				EnsureDialogRunning();
				return PlaybackCombo.ComboBoxCount;
			}
		}

		public int RecordingDevicesCount
		{
			get
			{
				EnsureDialogRunning();
				return RecordingCombo.ComboBoxCount;
			}
		}

		public int MidiDevicesCount
		{
			get
			{
				EnsureDialogRunning();
				return MidiCombo.ComboBoxCount;
			}
		}

		public int GetDevicesCount(MixerObjectType type)
		{
			EnsureDialogRunning();
			NativeWindowHandle combo = ToCombo(type);
			return combo.ComboBoxCount;
		}

		/// <summary>
		/// Matches the ANSI item text by exact, case-sensitive equality and returns the first
		/// match, or -1 if nothing matches or the combo is empty.
		/// </summary>
		public int GetDeviceIndex(MixerObjectType type, string name)
		{
			EnsureDialogRunning();
			NativeWindowHandle combo = ToCombo(type);
			int count = combo.ComboBoxCount;
			for (int i = 0; i < count; ++i)
			{
				string str = combo.ComboBoxGetTextAnsi(i);
				if (name == str)
				{
					return i;
				}
			}
			return -1;
		}

		public void SelectPlaybackDevice(int index)
		{
			EnsureDialogRunning();
			PlaybackCombo.ComboBoxSelectionIndex = index;
		}

		public void SelectRecordingDevice(int index)
		{
			EnsureDialogRunning();
			RecordingCombo.ComboBoxSelectionIndex = index;
		}

		public void SelectMidiDevice(int index)
		{
			EnsureDialogRunning();
			MidiCombo.ComboBoxSelectionIndex = index;
		}

		/// <summary>
		/// On timeout the method puts the combo back to item 0, applies again, posts the messages
		/// itself and returns false.
		/// </summary>
		public bool SelectDevice(MixerObjectType type, int index)
		{
			Log.LogMethodEntry(index);
			EnsureDialogRunning();
			NativeWindowHandle combo = ToCombo(type);
			combo.ComboBoxSelectionIndex = index;
			using (AutoResetEvent done = new AutoResetEvent(false))
			{
				int notifications = WinMmDeviceChangeNotifications;
				// Counts down the captured notifications on each message (3, 2, 1, 0) and sets
				// done at zero. Later messages make it negative and do not signal again.
				WindowMessageHandler winmm_devicechange = (ref Message m, ref bool callDefWndProc) =>
				{
					if (--notifications == 0)
						done.Set();
				};
				try
				{
					// The handler is registered before the click so that messages caused by Apply
					// are not missed. The finally removes it on every exit path.
					WindowMessageDispatcher.AddEvent("winmm_devicechange", winmm_devicechange);
					ApplyButton.PerformClick();
					// True means all three messages arrived within 250 ms.
					if (done.WaitOne(250, true))
					{
						return true;
					}
					// reject the choice if we are connecting a device and the winmm component is not up yet
					combo.ComboBoxSelectionIndex = 0;
					ApplyButton.PerformClick();
					// retry... dunno why but the first SendNotifyMessage seems sometimes not to work
					BroadcastWinMmDeviceChange();
					return false;
				}
				finally
				{
					WindowMessageDispatcher.RemoveEvent("winmm_devicechange", winmm_devicechange);
					Log.LogMethodExit(index);
				}
			}
		}

		/// <summary>
		/// Dispose joins the dialog thread, so this returns only after that thread has finished.
		/// </summary>
		public void Commit()
		{
			Log.MethodEntry();
			EnsureDialogRunning();
			Dialog.ButtonOk.PerformClick();
			DisposeDialog(false);
			Log.MethodExit();
		}

		public void Cancel()
		{
			Log.MethodEntry();
			EnsureDialogRunning();
			Dialog.ButtonCancel.PerformClick();
			DisposeDialog(false);
			Log.MethodExit();
		}

		/// <summary>
		/// The messages are posted, not sent, to applications, with zero wParam and lParam.
		/// </summary>
		public static void BroadcastWinMmDeviceChange()
		{
			for (int i = 0; i < WinMmDeviceChangeNotifications; ++i)
			{
				WindowMessageDispatcher.BroadcastMessage
				(
					Constants.BroadcastFlag.PostMessage,
					Constants.BroadcastRecipient.Applications,
					"winmm_devicechange",
					IntPtr.Zero,
					IntPtr.Zero
				);
			}
		}

		/// <summary>
		/// Double-checked creation under SyncRoot. The DialogController constructor blocks, so the
		/// first caller waits for the page while other callers wait on the lock.
		/// </summary>
		private void EnsureDialogRunning()
		{
			if (m_dialogController == null)
			{
				lock (SyncRoot)
				{
					if (m_dialogController == null)
					{
						m_dialogController = new DialogController(this);
					}
				}
			}
		}

		/// <summary>
		/// Clearing m_dialogController makes a later call start a new dialog thread. A second call
		/// does nothing.
		/// </summary>
		private void DisposeDialog(bool close)
		{
			lock (SyncRoot)
			{
				Log.MethodEntry(close);
				if (m_dialogController != null)
				{
					if (close)
					{
						Dialog.Close();
					}
					m_dialogController.Dispose();
					m_dialogController = null;
				}
				Log.MethodExit();
			}
		}

		/// <summary>
		/// Any type other than WaveOut, WaveIn or MidiOut throws ArgumentOutOfRangeException.
		/// </summary>
		private NativeWindowHandle ToCombo(MixerObjectType type)
		{
			switch (type)
			{
				case MixerObjectType.WaveOut:
					return PlaybackCombo;
				case MixerObjectType.WaveIn:
					return RecordingCombo;
				case MixerObjectType.MidiOut:
					return MidiCombo;
				default:
					throw new ArgumentOutOfRangeException("type");
			}
		}


		/// <summary>
		/// Owns the dialog thread. The constructor waits on m_ready with no timeout, so it returns
		/// only after a Subclasser has found a page with OK, Cancel and Apply, or the dialog
		/// thread has ended.
		/// </summary>
		private class DialogController : IDisposable
		{
			private static Log Log = new Log();

			private Hashtable m_subclassers;
			private SelectionControl m_control;
			private Thread m_thread;
			private AutoResetEvent m_ready;

			public DialogController(SelectionControl control)
			{
				Log.MethodEntry();

				// Holds each Subclasser by window handle while its window exists.
				m_subclassers = new Hashtable();
				m_control = control;
				m_ready = new AutoResetEvent(false);

				m_thread = new Thread(new ThreadStart(RunDialogThread));
				m_thread.Name = "SoundApplet";
				// The apartment must be set before Start. The dialog runs on this thread.
				m_thread.SetApartmentState(ApartmentState.STA);
				m_thread.Start();
				m_ready.WaitOne();

				Log.MethodExit();
			}

			public void Dispose()
			{
				Log.MethodEntry();
				try
				{
					m_ready.Set();
					if (Log.IsInfoEnabled)
						Log.Info(">>WAITING FOR THREAD COMPLETION");
					// m_ready is closed only after Join, because RunDialogThread sets it in its
					// finally.
					m_thread.Join();
					m_ready.Close();
					if (Log.IsInfoEnabled)
						Log.Info("<<THREAD COMPLETION ACHIEVED");
					m_subclassers.Clear();
				}
				catch (Exception x)
				{
					Log.Error(x);
				}
				finally
				{
					GC.SuppressFinalize(this);
				}
				Log.MethodExit();
            }

			#region Auxiliary Methods

			private void RunDialogThread()
			{
				try
				{
					Log.MethodEntry();
					using (LocalCbtHook hook = new LocalCbtHook())
					{
						// With DialogFilter included, each dialog window created while the sheet
						// shows gets a Subclasser, which is dropped when the window is destroyed.
						hook.IncludeFilters.Add(LocalCbtHook.DialogFilter);
						hook.WindowCreated += new LocalCbtHook.WindowCreatedEventHandler(OnDialogCreated);
						hook.WindowDestroyed += new LocalCbtHook.WindowEventHandler(OnDialogDestroyed);
						using (AudioPropertySheet sheet = new AudioPropertySheet())
						{
							sheet.Show(NativeWindowHandle.DesktopWindow.Handle);
						}
					}
					Log.MethodExit();
				}
				catch (Exception x)
				{
					Log.Error(x);
				}
				finally
				{
					// This runs on every exit, so the constructor's untimed wait ends even if the
					// sheet fails or closes without the page being found.
					m_ready.Set();
				}
			}

			private void OnDialogCreated(NativeWindowHandle window)
			{
				// The indexer replaces any earlier entry for a reused handle, where Add would
				// throw.
				m_subclassers[window.Handle] = new Subclasser(window.Handle, m_control, m_ready);
			}

			private void OnDialogDestroyed(NativeWindowHandle window)
			{
				m_subclassers.Remove(window.Handle);
			}

			#endregion

			#region Nested types

			private class Subclasser : WindowSubclasser
			{
				private static Log Log = new Log();

				private SelectionControl m_control;
				private AutoResetEvent m_ready;

				public Subclasser(IntPtr hWnd, SelectionControl control, AutoResetEvent ready) : base(hWnd)
				{
					m_control = control;
					m_ready = ready;
				}

				/// <summary>
				/// Base processing runs first, so the dialog's own InitializeDialog handling has
				/// filled its controls before OnPostInitDialog inspects them. Exceptions are
				/// logged, not rethrown.
				/// </summary>
				protected override void WndProc(ref Message m)
				{
					try
					{
						if (Log.IsVerboseEnabled)
							Log.MethodEntryId(m.HWnd.ToInt32().ToString("X4"), (Constants.WindowMessage)m.Msg);
						base.WndProc(ref m);
						if (m.Msg == (int)Constants.WindowMessage.InitializeDialog)
						{
							OnPostInitDialog();
						}
					}
					catch (Exception x)
					{
						Log.Error(x);
					}
				}

				/// <summary>
				/// Runs for every dialog page. The combo lookups are nested: RecordingCombo is
				/// stored only after the playback item is found, and MidiCombo only after both.
				/// Dialog and ApplyButton are stored, and m_ready is set, only on a page with OK,
				/// Cancel and the Apply item.
				/// </summary>
				private void OnPostInitDialog()
				{
					if (Log.IsInfoEnabled)
						Log.MethodEntryId(Handle.ToInt32().ToString("X4"));
					NativeWindowHandle dialog = new NativeWindowHandle(Handle);
					NativeWindowHandle childItem;
					// first check if it's the audio dialog with the three combos
					childItem = dialog.GetDialogItem(6662);
					if (!childItem.IsNull && childItem.ClassName == "ComboBox")
					{
						m_control.PlaybackCombo = childItem;
						childItem = dialog.GetDialogItem(6663);
						if (!childItem.IsNull && childItem.ClassName == "ComboBox")
						{
							m_control.RecordingCombo = childItem;
							childItem = dialog.GetDialogItem(6664);
							if (!childItem.IsNull && childItem.ClassName == "ComboBox")
							{
								m_control.MidiCombo = childItem;
							}
						}
					}
					// then see if there are the OK and Cancel buttons
					childItem = dialog.GetDialogItem(NativeWindowHandle.IDOK);
					if (!childItem.IsNull && childItem.ClassName == "Button")
					{
						childItem = dialog.GetDialogItem(NativeWindowHandle.IDCANCEL);
						if (!childItem.IsNull && childItem.ClassName == "Button")
						{
							// then get the Apply button
							childItem = dialog.GetDialogItem(12321);
							if (!childItem.IsNull && childItem.ClassName == "Button")
							{
								m_control.ApplyButton = childItem;
								m_control.Dialog = dialog;
								// hide the property sheet
								dialog.Style = (Constants.WindowStyle)((int)dialog.Style & ~(int)Constants.WindowStyle.StyleVisible);
								if (Log.IsInfoEnabled)
									Log.InfoId(Handle.ToInt32().ToString("X4"), "dialog found.");
								// now we can operate on the combo boxes
								m_ready.Set();
							}
						}
					}
					if (Log.IsInfoEnabled)
						Log.MethodExitId(Handle.ToInt32().ToString("X4"));
				}
			}

			#endregion
		}
	}
}
