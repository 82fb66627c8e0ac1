/*
 * Represents one pen on the server side: it follows the pen through a New, Docking, Docked and
 * Undocked life cycle, wraps the platform pen object for passwords, memory, battery, clock,
 * Bluetooth and activation calls, and drives downloads through a Synchronization object. Dock and
 * undock notices are queued on SubscriptionQueue. There the handlers raise events whose Pre
 * callbacks change m_state and whose Post callbacks notify the outbox and page list. Almost every
 * device call turns a COMException into the exception from
 * LplsServices.LplsPenNotAvailableException. All the lock objects are this single instance, so
 * state, data and lazy dialogs share one monitor.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;

using static Calbelia.Delegates;
using Calbelia.Pen.Lpls;
using Calbelia.Pen.Lpls.PaperApi;
using ILpls = Calbelia.Pen.Lpls.DockingEngine;
using IEPhal = Calbelia.Pen.Device.Phal;
using Calbelia.Runtime.Remoting;
using Calbelia.Runtime.Remoting.Forms;
using Calbelia.Threading;

using Log = Calbelia.Diagnostics.Log.Log;

namespace Calbelia.Pen.Device.Server
{
    // Error is the platform's (Calbelia.Pen.Lpls), not Calbelia.Pen.Device.Error, which the namespace would find first.
    using Error = Calbelia.Pen.Lpls.Error;

	[Serializable]
	partial class Pen : Synchronizable, IPen, ISerializable
	{
		#region Fields

		/// <summary>
		/// Pen identifier, fixed at construction; it is serialized and used as the FriendlyName
		/// fallback.
		/// </summary>
		string m_id;

		[NonSerialized]
		RemoteFormServant m_passwordDialog;

		[NonSerialized]
		RemoteFormServant m_transactionLog;

		/// <summary>
		/// Outbox and page list are created in Init and receive every dock, unlock, undock and
		/// stroke-deletion notice; Transactions and the download path read both of them.
		/// </summary>
		[NonSerialized]
		Outbox m_outbox;

		[NonSerialized]
		PageList m_pageList;

		/// <summary>
		/// Platform pen, set through LplsPen; while it is null, every device-backed member throws
		/// the pen-not-available exception.
		/// </summary>
		[NonSerialized]
		ILpls.IPen m_lplsPen;

		[NonSerialized]
		ILpls.BatteryMonitor m_batteryMonitor;

		[NonSerialized]
		ILpls.MemoryMonitor m_memoryMonitor;

		[NonSerialized]
		IEPhal.PenHeader m_penHeader;

		/// <summary>
		/// SyncData, SyncState, SyncPasswordDialog and SyncTransactionLog all return this, so they
		/// share one monitor. Because Monitor is reentrant, IsLocked can lock SyncState and then
		/// call IsDocked, which locks it again, without deadlock on the same thread.
		/// </summary>
		object SyncData
		{
			get { return this; }
		}

		object SyncState
		{
			get { return this; }
		}

		object SyncPasswordDialog
		{
			get { return this; }
		}

		object SyncTransactionLog
		{
			get { return this; }
		}

		ILpls.PenType m_type = ILpls.PenType.Unknown;
		string m_fwVersion = string.Empty;
		string m_hwVersion = string.Empty;
		string m_ownerInfo = string.Empty;
		int m_memorySize = 0;
		DateTime m_lastDownloadedDocumentTime = DateTime.MinValue;
		DateTime m_lastSynchronizationTime = DateTime.MinValue;
		DateTime m_lastUndockedTime = DateTime.MinValue;
		bool m_hasNetworkServiceSupport = false;
		bool m_hasBluetoothSupport = true;
		bool m_hasLogicalPageList = false;
		/// <summary>
		/// Download timestamp saved from the pen after a clean non-selective commit;
		/// RestoreTimeStamp and DeleteStrokes write it back to the pen when a download must be
		/// redone.
		/// </summary>
		string m_lplsTimeStamp = string.Empty;

		/// <summary>
		/// Only the Pre callbacks for Docking, Docked and Undocked write this, always under
		/// SyncState; the Handle methods read it to choose a transition.
		/// </summary>
		[NonSerialized]
		State m_state = State.New;

		/// <summary>
		/// Starts locked; it is cleared once in LplsUnlock and set again when the pen undocks.
		/// </summary>
		[NonSerialized]
		bool m_locked = true;

		/// <summary>
		/// Set by SafeRecentData, recomputed by RefreshRecentDataStatus and cleared by ResetData on
		/// each dock.
		/// </summary>
		[NonSerialized]
		bool m_recentData = false;

		/// <summary>
		/// Counts DataReady notifications since the last ResetData; the first is swallowed by
		/// SafeDataReady, so DataReady needs a count of two or more.
		/// </summary>
		[NonSerialized]
		int m_dataReady = 0;

		[NonSerialized]
		bool m_authenticating = false;

		/// <summary>
		/// Life-cycle states; New only before the first dock, after which the pen moves between
		/// Docking, Docked and Undocked.
		/// </summary>
		enum State
		{
			New = 0,
			Docking = 1,
			Docked = 2,
			Undocked = 3,
		}

		#endregion

		#region Instance

		/// <summary>
		/// Creates a pen with no platform pen or header attached, so device-backed members throw
		/// until one is set.
		/// </summary>
		public Pen(string id)
		{
			Log.MethodEntryId(id);

			m_id = id;

			Init();
		}

		/// <summary>
		/// Init must run first because the LplsPen setter assigns the Pen of the battery and memory
		/// monitors that Init creates.
		/// </summary>
		public Pen(string id, ILpls.IPen lplsPen)
		{
			Log.MethodEntryId(id);

			m_id = id;

			Init();

			LplsPen = lplsPen;
		}

		/// <summary>
		/// Capability flags come from the header here, not from the platform pen; the LplsPen
		/// getter still throws until one is assigned.
		/// </summary>
		public Pen(string id, IEPhal.PenHeader penHeader)
		{
			Log.MethodEntryId(id);

			m_id = id;

			Init();

			PenHeader = penHeader;
		}

		/// <summary>
		/// Writes only the persistent fields under fixed keys; the type enum is stored as its int
		/// value, and the NonSerialized runtime state is left out.
		/// </summary>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Id", m_id);
			info.AddValue("OwnerInfo", m_ownerInfo);
			info.AddValue("MemorySize", m_memorySize);
			info.AddValue("FwVersion", m_fwVersion);
			info.AddValue("HwVersion", m_hwVersion);
			info.AddValue("LastDownloadedDocumentTime", m_lastDownloadedDocumentTime);
			info.AddValue("LastSynchronizationTime", m_lastSynchronizationTime);
			info.AddValue("LastUndockedTime", m_lastUndockedTime);
			info.AddValue("HasNetworkServiceSupport", m_hasNetworkServiceSupport);
			info.AddValue("HasBluetoothSupport", m_hasBluetoothSupport);
			info.AddValue("HasLogicalPageList", m_hasLogicalPageList);
			info.AddValue("LplsTimeStamp", m_lplsTimeStamp);
			info.AddValue("Type", (int)m_type);
		}

		/// <summary>
		/// Managed cleanup persists the pen and disposes the outbox and page list; the platform pen
		/// and password dialog are released in both modes. Errors are logged and do not stop the
		/// rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					// Stamps the undock time before Serialize so the persisted copy records when a
					// still-docked pen went away.
					if (IsDocked)
						LastUndockedTime = DateTime.UtcNow;

					Serialize();

					m_outbox.Dispose();
					m_pageList.Dispose();
				}

				// Going through the setter also detaches the battery and memory monitors from the
				// pen.
				LplsPen = null;

				if (m_passwordDialog != null)
				{
					m_passwordDialog.Dispose();
					m_passwordDialog = null;
				}
			}
			catch (Exception e)
			{
				Log.Error(e);
			}

			// Runs outside the try, so the event receiver is closed even when the cleanup above
			// fails.
			EventReceiver.Close(this);

			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the monitors, wires their Change events to OnBatteryChange and OnMemoryChange,
		/// and creates the outbox and page list; every constructor calls this before anything else.
		/// </summary>
		void Init()
		{
			// Monitors raise their changes on EventsQueue, so the handlers run there rather than
			// on the device thread.
			m_batteryMonitor = new ILpls.BatteryMonitor(EventsQueue);
			m_memoryMonitor = new ILpls.MemoryMonitor(EventsQueue);

			m_batteryMonitor.Change += new ILpls.BatteryStatusHandler(OnBatteryChange);
			m_memoryMonitor.Change += new ILpls.MemoryStatusHandler(OnMemoryChange);

			m_outbox = new Outbox(this);
			m_pageList = new PageList(this);
		}

		/// <summary>
		/// Read under SyncState so that it sees the value written by PreDocking on another thread.
		/// </summary>
		bool IsDocking
		{
			get
			{
				lock (SyncState)
				{
					return m_state == State.Docking;
				}
			}
		}

		#endregion

		#region PenEvents

		/// <summary>
		/// Event ids are the int values of PenEvent, so log output shows the enum name.
		/// </summary>
		protected override string DoFormatEvent(int eventId)
		{
			return ((PenEvent)eventId).ToString();
		}

		/// <summary>
		/// After the normal subscription, it replays the current state to the new handler only. For
		/// example, a handler that subscribes to Docked while the pen is docked gets one Docked
		/// call on SubscriptionQueue at once, so late subscribers do not miss a state that was
		/// entered earlier.
		/// </summary>
		public override void SubscribeEvent(int id, RemoteEvent handler)
		{
			base.SubscribeEvent(id, handler);

			switch ((PenEvent)id)
			{
				case PenEvent.Docking:
					if (IsDocking)
						Invoke(SubscriptionQueue, handler, id, this);
					break;
				case PenEvent.Docked:
					if (IsDocked)
						Invoke(SubscriptionQueue, handler, id, this);
					break;
				case PenEvent.Undocked:
					if (IsUndocked)
						Invoke(SubscriptionQueue, handler, id, this);
					break;
				case PenEvent.Unlocked:
					if (IsUnlocked)
						Invoke(SubscriptionQueue, handler, id, this);
					break;
				case PenEvent.RecentData:
					if (HasRecentData)
						Invoke(SubscriptionQueue, handler, id, this);
					break;
				case PenEvent.DataReady:
					// Replays DataReady with fresh args built from the current recent-data flag
					// and transactions.
					if (DataReady)
						Invoke(SubscriptionQueue, handler, id, this, new DataReadyArgs(HasRecentData, Transactions));
					break;
				// PeekStatus reads the cached status without asking the device; the Pre callback
				// builds the event args from it, and nothing is sent when no status has been read
				// yet.
				case PenEvent.BatteryChange:
				{
					ILpls.IBatteryStatus batteryStatus = m_batteryMonitor.PeekStatus();
					if (batteryStatus != null)
						Invoke(SubscriptionQueue, handler, id, this, PreBatteryChange, batteryStatus);
					break;
				}
				case PenEvent.MemoryChange:
				{
					ILpls.IMemoryStatus memoryStatus = m_memoryMonitor.PeekStatus();
					if (memoryStatus != null)
						Invoke(SubscriptionQueue, handler, id, this, PreMemoryChange, memoryStatus);
					break;
				}
				case PenEvent.ClockSet:
					if (IsUnlocked)
						Invoke(SubscriptionQueue, handler, id, this, PreClockSet);
					break;
				// Owner info is replayed only while docked and non-empty; the friendly name below
				// is always replayed while docked.
				case PenEvent.OwnerInfoChange:
					if (IsDocked && m_ownerInfo.Length > 0)
						Invoke(SubscriptionQueue, handler, id, this, new OwnerInfoChangeArgs(OwnerInfo));
					break;
				case PenEvent.FriendlyNameChange:
					if (IsDocked)
						Invoke(SubscriptionQueue, handler, id, this, new FriendlyNameChangeArgs(FriendlyName));
					break;
			}
		}

		[NonSerialized]
		static Log Log = new Log();

		#endregion
	}


	#region IPen

	partial class Pen
	{
		public override IPen AssociatedPen
		{
			get { return this; }
		}

		public override string Id
		{
			get { return m_id; }
		}

		/// <summary>
		/// Goes through LplsPen, so it throws when no platform pen is attached.
		/// </summary>
		public override PlatformId PlatformId
		{
			get { return LplsPen.PlatformId; }
		}

		/// <summary>
		/// Example: empty owner info gives the Id, and owner info "Ann" gives "Ann".
		/// </summary>
		public override string FriendlyName
		{
			get
			{
				if (m_ownerInfo.Length > 0)
					return m_ownerInfo;
				return Id;
			}
		}

		public override bool HasNetworkServiceSupport
		{
			get { return m_hasNetworkServiceSupport; }
		}

		public override bool IsReadyToSynchronize
		{
			get { return IsDocked; }
		}

		/// <summary>
		/// Returns false at once when there is no recent data. Otherwise it is true if the outbox
		/// or page list has work, or if some pages are disabled and the disabled-pages download
		/// warning has not been hidden.
		/// </summary>
		public override bool HasSomethingToSynchronize
		{
			get
			{
				if (!HasRecentData)
					return false;

				if (m_outbox.SomethingToProcess)
					return true;

				if (m_pageList.SomethingToProcess)
					return true;

				if (m_pageList.SomeDisabled && !Calbelia.Pen.Settings.Download.IsWarningHidden(Calbelia.Pen.Device.Download.WarningType.DisabledPages))
					return true;

				return false;
			}
		}

		public override DateTime LastDownloadedDocumentTime
		{
			get { return m_lastDownloadedDocumentTime; }
			set { m_lastDownloadedDocumentTime = value; }
		}

		public override DateTime LastSynchronizationTime
		{
			get { return m_lastSynchronizationTime; }
			set { m_lastSynchronizationTime = value; }
		}

		internal override Synchronization CreateSynchronization()
		{
			return new PenSynchronization(this);
		}

		/// <summary>
		/// Sets the pen's MMI state to Downloading, then runs the outbox and page list.
		/// Download-done and the recent-data refresh run even on failure. Success is then shown on
		/// the pen only when the synchronization succeeded and no transaction reports a problem.
		/// </summary>
		internal override void Download(Synchronization synch)
		{
			Log.MethodEntryId(Id);

			// Runs before the try blocks, so a clock failure throws before any MMI state is set.
			InitClock();

			try
			{
				MmiDownloading = true;

				synch.OnDownloadStarted(m_pageList);
				try
				{
					SynchronizeOutbox(synch);
					SynchronizePageList(synch);
				}
				finally
				{
					synch.OnDownloadDone();
					// Lets a completed download clear the recent-data flag when nothing is left to
					// synchronize.
					RefreshRecentDataStatusAfterDownload();
				}
			}
			finally
			{
				// The pen may be gone by the time the result is shown, so a pen-not-available
				// error here is ignored and does not mask the original exception.
				try
				{
					MmiSuccess = synch.Success && NoTransactionProblem;
				}
				catch (PenNotAvailableException)
				{
				}
			}
		}

		/// <summary>
		/// Deletes downloaded strokes from the pen; a pen that disappears during commit is only
		/// logged as a warning.
		/// </summary>
		internal override void Commit(Synchronization synch)
		{
			Log.MethodEntryId(Id);

			try
			{
				DeleteStrokes(synch);
			}
			catch (PenNotAvailableException e)
			{
				Log.LogWarningId(Id, e);
			}
		}

		/// <summary>
		/// Puts the saved download timestamp back so that the next download sees the same strokes
		/// again.
		/// </summary>
		internal override void Rollback(Synchronization synch)
		{
			Log.MethodEntryId(Id);

			RestoreTimeStamp();
		}

		/// <summary>
		/// When the current synchronization was canceled by the user, the pen shows Success instead
		/// of a failure state; a vanished pen is ignored.
		/// </summary>
		internal override void Complete(Synchronization synch, bool isCurrent)
		{
			Log.MethodEntryId(Id);

			if (isCurrent && synch.UserCanceled)
			{
				try
				{
					MmiSuccess = true;
				}
				catch (PenNotAvailableException)
				{
				}
			}
		}

		public IPenManager PenManager
		{
			get { return Engine.PenManager; }
		}

		public ILpls.PenType Type
		{
			get { return m_type; }
		}

		public IEPhal.PenHeader Header
		{
			get { return PenHeader; }
		}

		public string DeviceName
		{
			get { return LplsPen.Brand; }
		}

		public int MemorySize
		{
			get { return m_memorySize; }
		}

		public string FwVersion
		{
			get { return m_fwVersion; }
		}

		public string HwVersion
		{
			get { return m_hwVersion; }
		}

		public bool HasLogicalPageList
		{
			get { return m_hasLogicalPageList; }
		}

		public bool HasTransactionLogSupport
		{
			get { return m_hasLogicalPageList || Calbelia.Pen.Device.Configuration.TransactionLog.ShowForAllPens; }
		}

		/// <summary>
		/// True in both Docking and Docked, while IsDocked is true only in Docked.
		/// </summary>
		public bool IsConnected
		{
			get
			{
				lock (SyncState)
				{
					return m_state == State.Docking || m_state == State.Docked;
				}
			}
		}

		public bool IsDocked
		{
			get
			{
				lock (SyncState)
				{
					return m_state == State.Docked;
				}
			}
		}

		public bool IsUndocked
		{
			get
			{
				lock (SyncState)
				{
					return m_state == State.Undocked;
				}
			}
		}

		public DateTime LastUndockedTime
		{
			get { return m_lastUndockedTime; }
			set { m_lastUndockedTime = value; }
		}

		public bool MemoryInfoAvailable
		{
			get { return m_memoryMonitor.PeekStatus() != null; }
		}

		public int UsedStrokeMemory
		{
			get
			{
				try
				{
					return LplsMemoryStatus.StrokesUsed;
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		/// <summary>
		/// Total minus used from a fresh status read; for example, 1000 total and 250 used give
		/// 750.
		/// </summary>
		public int FreeStrokeMemory
		{
			get
			{
				try
				{
					ILpls.IMemoryStatus status = LplsMemoryStatus;
					return status.StrokesTotal - status.StrokesUsed;
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		/// <summary>
		/// Percentage of free stroke memory from GetFreeLevel; the template variants below do the
		/// same with the parameter counters.
		/// </summary>
		public int FreeStrokeMemoryLevel
		{
			get
			{
				try
				{
					ILpls.IMemoryStatus status = LplsMemoryStatus;
					return GetFreeLevel(status.StrokesUsed, status.StrokesTotal);
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		public int UsedTemplateMemory
		{
			get
			{
				try
				{
					return LplsMemoryStatus.ParametersUsed;
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		public int FreeTemplateMemory
		{
			get
			{
				try
				{
					ILpls.IMemoryStatus status = LplsMemoryStatus;
					return status.ParametersTotal - status.ParametersUsed;
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		public int FreeTemplateMemoryLevel
		{
			get
			{
				try
				{
					ILpls.IMemoryStatus status = LplsMemoryStatus;
					return GetFreeLevel(status.ParametersUsed, status.ParametersTotal);
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		/// <summary>
		/// Raises MemoryClearing synchronously before anything is deleted, removes all strokes,
		/// empties both lists, then raises MemoryCleared without waiting.
		/// </summary>
		public void ClearMemory()
		{
			RaiseEvent((int)PenEvent.MemoryClearing, this);

			DeleteAllStrokes();

			Outbox.Clear();
			PageList.Clear();

			RefreshRecentDataStatus();

			BeginRaiseEvent((int)PenEvent.MemoryCleared, this);
		}

		/// <summary>
		/// Like ClearMemory but deletes only local strokes and keeps the outbox contents.
		/// </summary>
		public void ClearLocalMemory()
		{
			RaiseEvent((int)PenEvent.LocalMemoryClearing, this);

			DeleteAllLocalStrokes();

			PageList.Clear();

			RefreshRecentDataStatus();

			BeginRaiseEvent((int)PenEvent.LocalMemoryCleared, this);
		}

		/// <summary>
		/// The notices nest: Deleting, then LocalDeleting, then the removal, then LocalDeleted,
		/// then Deleted. Each step refreshes the recent-data flag before its event, so handlers see
		/// current state. If the device call fails, the Deleted notices are never sent.
		/// </summary>
		public void DeleteAllStrokes()
		{
			try
			{
				m_outbox.OnPenStrokesDeleting();
				m_pageList.OnPenStrokesDeleting();
				RefreshRecentDataStatus();
				RaiseEvent((int)PenEvent.StrokesDeleting, this);

				m_outbox.OnPenLocalStrokesDeleting();
				m_pageList.OnPenLocalStrokesDeleting();
				RefreshRecentDataStatus();
				RaiseEvent((int)PenEvent.LocalStrokesDeleting, this);

				LplsPen.RemoveAllStrokes();
				// Restarts the memory monitor so that the freed memory is read again from the
				// device.
				m_memoryMonitor.Start();

				m_outbox.OnPenLocalStrokesDeleted();
				m_pageList.OnPenLocalStrokesDeleted();
				RefreshRecentDataStatus();
				RaiseEvent((int)PenEvent.LocalStrokesDeleted, this);

				m_outbox.OnPenStrokesDeleted();
				m_pageList.OnPenStrokesDeleted();
				RefreshRecentDataStatus();
				RaiseEvent((int)PenEvent.StrokesDeleted, this);
			}
			catch (COMException e)
			{
				throw LplsServices.LplsPenNotAvailableException(e);
			}
		}

		/// <summary>
		/// Same pattern as DeleteAllStrokes, with only the local-stroke notices.
		/// </summary>
		public void DeleteAllLocalStrokes()
		{
			try
			{
				m_outbox.OnPenLocalStrokesDeleting();
				m_pageList.OnPenLocalStrokesDeleting();
				RefreshRecentDataStatus();
				RaiseEvent((int)PenEvent.LocalStrokesDeleting, this);

				LplsPen.RemoveAllLocalStrokes();
				m_memoryMonitor.Start();

				m_outbox.OnPenLocalStrokesDeleted();
				m_pageList.OnPenLocalStrokesDeleted();
				RefreshRecentDataStatus();
				RaiseEvent((int)PenEvent.LocalStrokesDeleted, this);
			}
			catch (COMException e)
			{
				throw LplsServices.LplsPenNotAvailableException(e);
			}
		}

		public bool BatteryInfoAvailable
		{
			get { return m_batteryMonitor.PeekStatus() != null; }
		}

		public int BatteryMin
		{
			get
			{
				try
				{
					return LplsBatteryStatus.BatteryMin;
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		public int BatteryMax
		{
			get
			{
				try
				{
					return LplsBatteryStatus.BatteryMax;
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		public int RemainingBatteryCapacity
		{
			get
			{
				try
				{
					return LplsBatteryStatus.RemainingCapacity;
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		public int AutoPowerOff
		{
			get
			{
				try
				{
					return LplsPen.GetAutoPowerOff();
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
			set
			{
				try
				{
					LplsPen.SetAutoPowerOff(value);
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		public int PressureMin
		{
			get { return 0; }
		}

		/// <summary>
		/// Pressure is reported on the fixed range 0 to 127.
		/// </summary>
		public int PressureMax
		{
			get { return 127; }
		}

		public string OwnerInfo
		{
			get { return m_ownerInfo; }
			// UpdateOwnerInfo returns false for an unchanged value, so no device write happens.
			// Otherwise the local value and change events are updated first, and the value is then
			// written to the pen as its password hint.
			set
			{
				if (!UpdateOwnerInfo(value))
					return;

				try
				{
					LplsPen.SetPasswordHint(value);
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		public bool Authenticating
		{
			get { return m_authenticating; }
			// Events are raised only on a real change, so setting the same value twice raises
			// nothing.
			set
			{
				if (m_authenticating == value)
					return;

				m_authenticating = value;

				if (m_authenticating)
					BeginRaiseEvent((int)PenEvent.AuthenticationStarted, this);
				else
					BeginRaiseEvent((int)PenEvent.AuthenticationEnded, this);
			}
		}

		/// <summary>
		/// Both IsLocked and IsUnlocked are false when the pen is not docked, so the pair is not a
		/// simple negation.
		/// </summary>
		public bool IsLocked
		{
			get
			{
				lock (SyncState)
				{
					return IsDocked && m_locked;
				}
			}
		}

		public bool IsUnlocked
		{
			get
			{
				lock (SyncState)
				{
					return IsDocked && !m_locked;
				}
			}
		}

		public bool IsPasswordSet
		{
			get
			{
				try
				{
					return LplsPen.IsPasswordSet();
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		public bool IsPasswordRegistered
		{
			get
			{
				try
				{
					return LplsPen.IsPasswordRegistered();
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		public bool IsPasswordValid(string password)
		{
			try
			{
				return LplsPen.IsPasswordValid(password);
			}
			catch (COMException e)
			{
				throw LplsServices.LplsPenNotAvailableException(e);
			}
		}

		/// <summary>
		/// A false return from the device becomes a localized InvalidPasswordException. That
		/// exception is not a COMException, so it passes through unchanged, and PasswordChange is
		/// raised only after success.
		/// </summary>
		public void SetPassword(string password)
		{
			try
			{
				if (!LplsPen.SetPassword(password))
					throw new InvalidPasswordException(Resources.Manager.GetString("InvalidPasswordException", Calbelia.Pen.Configuration.CurrentUICulture));
			}
			catch (COMException e)
			{
				throw LplsServices.LplsPenNotAvailableException(e);
			}

			OnPasswordChange(true);
		}

		/// <summary>
		/// Checks the old password first so that a wrong one gives InvalidPasswordException and not
		/// the more general PasswordChangeException.
		/// </summary>
		public void ChangePassword(string password, string newPassword)
		{
			try
			{
				if (!IsPasswordValid(password))
					throw new InvalidPasswordException(Resources.Manager.GetString("InvalidPasswordException", Calbelia.Pen.Configuration.CurrentUICulture));

				if (!LplsPen.ChangePassword(password, newPassword))
					throw new PasswordChangeException(Resources.Manager.GetString("PasswordChangeException", Calbelia.Pen.Configuration.CurrentUICulture));
			}
			catch (COMException e)
			{
				throw LplsServices.LplsPenNotAvailableException(e);
			}

			OnPasswordChange(true);
		}

		/// <summary>
		/// Validates, removes and unregisters the password; the PasswordChange event then reports
		/// that no password is set.
		/// </summary>
		public void RemovePassword(string password)
		{
			try
			{
				if (!IsPasswordValid(password))
					throw new InvalidPasswordException(Resources.Manager.GetString("InvalidPasswordException", Calbelia.Pen.Configuration.CurrentUICulture));

				if (!LplsPen.RemovePassword(password))
					throw new PasswordRemoveException(Resources.Manager.GetString("PasswordClearException", Calbelia.Pen.Configuration.CurrentUICulture));

				// Removes any registered copy of the password as well, so the removed password
				// cannot be reused to unlock the pen.
				LplsPen.UnregisterPassword();
			}
			catch (COMException e)
			{
				throw LplsServices.LplsPenNotAvailableException(e);
			}

			OnPasswordChange(false);
		}

		/// <summary>
		/// Asks the pen for access with the password and optionally registers it; a refusal becomes
		/// InvalidPasswordException.
		/// </summary>
		public void Authenticate(string password, bool registerPassword)
		{
			try
			{
				if (!LplsPen.AllowAccessWithPassword(password, registerPassword))
					throw new InvalidPasswordException(Resources.Manager.GetString("InvalidPasswordException", Calbelia.Pen.Configuration.CurrentUICulture));
			}
			catch (COMException e)
			{
				throw LplsServices.LplsPenNotAvailableException(e);
			}
		}

		/// <summary>
		/// With registerPassword true, the device registers the password. With false, the password
		/// must first pass validation, and only then is it unregistered.
		/// </summary>
		public void RegisterPassword(string password, bool registerPassword)
		{
			try
			{
				if (registerPassword)
				{
					if (!LplsPen.RegisterPassword(password))
						throw new InvalidPasswordException(Resources.Manager.GetString("InvalidPasswordException", Calbelia.Pen.Configuration.CurrentUICulture));
				}
				else
				{
					if (!IsPasswordValid(password))
						throw new InvalidPasswordException(Resources.Manager.GetString("InvalidPasswordException", Calbelia.Pen.Configuration.CurrentUICulture));

					LplsPen.UnregisterPassword();
				}
			}
			catch (COMException e)
			{
				throw LplsServices.LplsPenNotAvailableException(e);
			}
		}

		public void UnregisterPassword()
		{
			try
			{
				LplsPen.UnregisterPassword();
			}
			catch (COMException e)
			{
				throw LplsServices.LplsPenNotAvailableException(e);
			}
		}

		/// <summary>
		/// Double-checked lazy creation: the unlocked null test skips the lock once the dialog
		/// exists, and the test inside the lock stops two threads from both creating it.
		/// </summary>
		public IRemoteFormLink PasswordDialog
		{
			get
			{
				if (m_passwordDialog == null)
				{
					lock (SyncPasswordDialog)
					{
						if (m_passwordDialog == null)
							m_passwordDialog = new RemoteFormServant(this, typeof(PasswordDialog), Calbelia.Pen.Configuration.CurrentUICulture);
					}
				}

				return m_passwordDialog;
			}
		}

		/// <summary>
		/// A pen qualifies only when docked, idle and not authenticating. A docked pen that is
		/// still locked returns true without checking for data; an unlocked one needs
		/// HasSomethingToSynchronize.
		/// </summary>
		public bool IsSynchronizable
		{
			get
			{
				if (!IsDocked)
					return false;

				if (SynchronizationActive)
					return false;

				if (Authenticating)
					return false;

				if (!IsUnlocked)
					return true;

				return HasSomethingToSynchronize;
			}
		}

		/// <summary>
		/// A synchronization counts as active only while its status is Waiting or Running.
		/// </summary>
		bool SynchronizationActive
		{
			get
			{
				Synchronization synch = ((Synchronizer)Engine.Synchronizer).GetSynchronization(this);
				if (synch == null)
					return false;

				ActivationItemStatus status = synch.Status;
				return status == ActivationItemStatus.Waiting || status == ActivationItemStatus.Running;
			}
		}

		/// <summary>
		/// DateTime.MinValue marks a pen that has never finished a synchronization.
		/// </summary>
		public bool AlreadySynchronized
		{
			get { return m_lastSynchronizationTime != DateTime.MinValue; }
		}

		public void Synchronize()
		{
			Engine.Synchronizer.Start(this);
		}

		public IOutbox Outbox
		{
			get { return m_outbox; }
		}

		public IPageList PageList
		{
			get { return m_pageList; }
		}

		public bool DataReady
		{
			// This is true once SafeDataReady has counted two or more notifications. Later
			// notifications keep it true until ResetData.
			get { return m_dataReady >= 2; }
		}

		public bool HasRecentData
		{
			get { return m_recentData; }
		}

		/// <summary>
		/// Outbox items come first, then page-list items; for example, 2 and 3 items give a 5-item
		/// array with the outbox entries first. When one side is empty, the other side's array is
		/// returned as is, with no copy.
		/// </summary>
		public ITransaction[] Transactions
		{
			get
			{
				lock (SyncData)
				{
					ITransaction[] outboxItems = Outbox.Items;
					if (outboxItems.Length == 0)
						return PageList.Items;

					ITransaction[] pageListItems = PageList.Items;
					if (pageListItems.Length == 0)
						return outboxItems;

					ArrayList items = new ArrayList(outboxItems.Length + pageListItems.Length);
					items.AddRange(outboxItems);
					items.AddRange(pageListItems);
					return (ITransaction[])items.ToArray(typeof(ITransaction));
				}
			}
		}

		/// <summary>
		/// Lazily created like PasswordDialog, under the same monitor.
		/// </summary>
		public IRemoteFormLink TransactionLog
		{
			get
			{
				if (m_transactionLog == null)
				{
					lock (SyncTransactionLog)
					{
						if (m_transactionLog == null)
							m_transactionLog = new RemoteFormServant(this, typeof(TransactionLog), Calbelia.Pen.Configuration.CurrentUICulture);
					}
				}

				return m_transactionLog;
			}
		}

		/// <summary>
		/// Returns whether the service at url supports plug-and-play activation. Any failure,
		/// including the EplsInfoNotFoundException from GetEplsInfo, is logged, sets
		/// connectionSucceeded to false and returns false.
		/// </summary>
		public bool EplsActivationSupported(string url, out bool connectionSucceeded)
		{
			Log.MethodEntry(url);

			connectionSucceeded = true;

			ILpls.IPenManager penManager = LplsPenManager;
			try
			{
				// Clears the 1.x activation flag on the pen manager before the query, and only
				// when it is set.
				if (penManager.UseEpls1xActivation)
					penManager.UseEpls1xActivation = false;

				return GetEplsInfo(url).SupportsPnP;
			}
			catch (Exception e)
			{
				Log.Warning(e);
				return connectionSucceeded = false;
			}
		}

		/// <summary>
		/// Queries the service through the pen manager and wraps any failure in
		/// EplsInfoNotFoundException with the localized message.
		/// </summary>
		public ILpls.IEplsInfo GetEplsInfo(string url)
		{
			Log.MethodEntry(url);

			ILpls.IPenManager penManager = LplsPenManager;
			try
			{
				ILpls.IEplsInfo info = penManager.GetEplsInfo(url);
				// Only plug-and-play capable info is stored on the pen manager; other results are
				// returned without being stored.
				if (info.SupportsPnP)
					penManager.EplsInfo = info;

				if (Log.IsInfoEnabled)
				{
					Log.Info("EPLS Info");
					Log.Info("  HostUrl         ={0}", info.HostUrl);
					Log.Info("  Id              ={0}", info.Id);
					Log.Info("  Name            ={0}", info.Name);
					Log.Info("  SoapInterfaceUrl={0}", info.SoapInterfaceUrl);
					Log.Info("  SupportsPnP     ={0}", info.SupportsPnP);
					Log.Info("  UsesSSL         ={0}", info.UsesSSL);
					Log.Info("  Version         ={0}", info.Version);
				}

				return info;
			}
			catch (Exception e)
			{
				throw new EplsInfoNotFoundException(Resources.EplsInfoNotFound, e);
			}
		}

		public bool EplsActivationNeeded
		{
			get
			{
				try
				{
					return LplsPen.NeedsEplsActivation();
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		public bool StartEplsActivation()
		{
			try
			{
				return LplsPen.StartEplsActivation();
			}
			catch (COMException e)
			{
				throw LplsServices.LplsPenNotAvailableException(e);
			}
		}

		public void CompleteEplsActivation()
		{
			try
			{
				LplsPen.CompleteEplsActivation();
			}
			catch (COMException e)
			{
				throw LplsServices.LplsPenNotAvailableException(e);
			}
		}

		public void CompleteEplsActivation(string userName, string password)
		{
			try
			{
				LplsPen.CompleteEplsActivationWithAuthentication(userName, password);
			}
			catch (COMException e)
			{
				throw LplsServices.LplsPenNotAvailableException(e);
			}
		}

		/// <summary>
		/// Write-only: true shows Downloading on the pen and false shows Idle.
		/// </summary>
		public bool MmiDownloading
		{
			set
			{
				try
				{
					LplsPen.SetMmiState(value ? ILpls.MmiState.Downloading : ILpls.MmiState.Idle);
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		/// <summary>
		/// Write-only: true shows Success on the pen and false shows Failure.
		/// </summary>
		public bool MmiSuccess
		{
			set
			{
				try
				{
					LplsPen.SetMmiState(value ? ILpls.MmiState.Success : ILpls.MmiState.Failure);
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		public bool GarbageCollection
		{
			get { return false; }
			set { }
		}

		public ILpls.IUserData UserData
		{
			get
			{
				try
				{
					return LplsPen.GetUserData();
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
			set
			{
				try
				{
					LplsPen.SetUserData(value);
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		public bool HasBluetoothSupport
		{
			get { return m_hasBluetoothSupport; }
		}

		public ILpls.IPairedDevices BtPairedDevices
		{
			get
			{
				try
				{
					return LplsPen.GetPairedDevices();
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		public string BtPinCode
		{
			get
			{
				try
				{
					return LplsPen.GetBtPin();
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
			set
			{
				try
				{
					LplsPen.SetBtPin(value);
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		public bool BtEnableDiscoverableMode
		{
			get
			{
				try
				{
					return LplsPen.GetDiscoverableAllowed();
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
			set
			{
				try
				{
					LplsPen.SetDiscoverableAllowed(value);
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		public DateTime UtcClock
		{
			get
			{
				try
				{
					return LplsPen.UtcClock;
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
			// ClockSet is raised synchronously only after the device accepted the new time.
			set
			{
				try
				{
					LplsPen.UtcClock = value;
					RaiseEvent((int)PenEvent.ClockSet, this, new ClockSetArgs(value));
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}
	}

	#endregion


	#region Phal

	partial class Pen
	{
		/// <summary>
		/// The getter throws when no platform pen is attached, so callers can rely on a non-null
		/// result.
		/// </summary>
		internal ILpls.IPen LplsPen
		{
			get
			{
				if (m_lplsPen == null)
					throw LplsServices.LplsPenNotAvailableException();
				return m_lplsPen;
			}
			// The field is assigned first because LplsPenManager reads the pen back through this
			// getter to find its platform.
			set
			{
				m_lplsPen = value;

				if (m_lplsPen != null)
				{
					// Capability flags are refreshed only for a non-null pen, so clearing the pen
					// keeps the last known flags.
					m_hasNetworkServiceSupport = LplsPenManager.HasNetworkServiceSupport;
					m_hasBluetoothSupport = m_lplsPen.HasBluetoothSupport;
					m_hasLogicalPageList = m_lplsPen.HasLogicalPageList;
				}

				// Runs for null as well, so the monitors detach when the pen goes away.
				m_batteryMonitor.Pen = value;
				m_memoryMonitor.Pen = value;
			}
		}

		/// <summary>
		/// Looks up the platform controller by the pen's platform id, and it throws when no pen is
		/// attached.
		/// </summary>
		internal IController LplsController
		{
			get { return Platform.Instance[LplsPen.PlatformId]; }
		}

		internal ILpls.IPenManager LplsPenManager
		{
			get { return LplsController.PenManager; }
		}

		internal IPaperManager LplsPaperManager
		{
			get { return LplsController.PaperManager; }
		}

		internal ILpls.IOutbox LplsOutbox
		{
			get
			{
				try
				{
					return LplsPen.GetOutbox();
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		internal ILpls.IPageList LplsPageList
		{
			get
			{
				try
				{
					return LplsPen.GetPageList();
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		/// <summary>
		/// A pen-not-available exception carries its own error code; every other exception is
		/// mapped by Error.FromException.
		/// </summary>
		internal static ErrorCode LplsErrorFromException(Exception e)
		{
			PenNotAvailableException ex = e as PenNotAvailableException;
			if (e != null && ex != null)
				return ex.LplsError;

			return Error.FromException(e);
		}

		internal IEPhal.PenHeader PenHeader
		{
			get
			{
				if (m_penHeader == null)
					throw LplsServices.LplsPenNotAvailableException();
				return m_penHeader;
			}
			// A null header clears the field but keeps the current capability flags; a header
			// replaces all three flags.
			set
			{
				m_penHeader = value;

				if (m_penHeader == null)
					return;

				m_hasNetworkServiceSupport = m_penHeader.HasNetworkServiceSupport;
				m_hasBluetoothSupport = m_penHeader.HasBluetoothSupport;
				m_hasLogicalPageList = m_penHeader.HasLogicalPageList;
			}
		}
	}


	partial class Pen
	{
		/// <summary>
		/// Reads revisions and type from the pen into the persistent fields: firmware version,
		/// hardware version and pen type.
		/// </summary>
		void UpdatePersistentData()
		{
			try
			{
				ILpls.IRevisions revisions = LplsPen.GetRevisions();
				string buildNumber = revisions.FirmwareBuildNumber;
				// Without a build number, the version is the application software revision after
				// its first underscore. For example, "abc_1.2" gives "1.2". With no underscore,
				// IndexOf gives -1, so Substring(0) keeps the whole string, and a trailing
				// underscore also falls back to the whole string.
				if (buildNumber.Length == 0)
				{
					string fwRev = revisions.ApplicationSoftware;
					m_fwVersion = fwRev.Substring(fwRev.IndexOf('_') + 1);
					if (m_fwVersion.Length == 0)
						m_fwVersion = fwRev;
				}
				else
				{
					// The build number is read as hundredths. For example, "123" gives 1.23,
					// formatted as "1.23" with the invariant culture.
					double fwRevPercent = double.Parse(buildNumber) / 100;
					m_fwVersion = fwRevPercent.ToString("0.00", CultureInfo.InvariantCulture);
				}

				m_hwVersion = revisions.Hardware;
				m_type = LplsPen.Type;
			}
			catch (COMException e)
			{
				throw LplsServices.LplsPenNotAvailableException(e);
			}
		}

		/// <summary>
		/// Lets the pen set its clock and raises ClockSet only when the pen reports that the clock
		/// changed.
		/// </summary>
		void InitClock()
		{
			try
			{
				bool changed;
				DateTime dateTime = LplsPen.InitClock(out changed);
				if (changed)
					RaiseEvent((int)PenEvent.ClockSet, this, new ClockSetArgs(dateTime));
			}
			catch (COMException e)
			{
				throw LplsServices.LplsPenNotAvailableException(e);
			}
		}

		/// <summary>
		/// Builds the clock args only when someone is listening. If the pen is unavailable while
		/// its clock is read, it returns false and the event is not delivered.
		/// </summary>
		bool PreClockSet(IRemoteInvokeContext context)
		{
			if (context.Targets > 0)
			{
				try
				{
					context.Args = new ClockSetArgs(UtcClock);
					return true;
				}
				catch (PenNotAvailableException)
				{
				}
			}

			return false;
		}

		/// <summary>
		/// Returns false for an unchanged value. Otherwise it stores the value and raises both
		/// OwnerInfoChange and FriendlyNameChange without waiting, since FriendlyName is derived
		/// from the owner info.
		/// </summary>
		bool UpdateOwnerInfo(string info)
		{
			if (m_ownerInfo == info)
				return false;

			m_ownerInfo = info;

			BeginRaiseEvent((int)PenEvent.OwnerInfoChange, this, new OwnerInfoChangeArgs(info));
			BeginRaiseEvent((int)PenEvent.FriendlyNameChange, this, new FriendlyNameChangeArgs(FriendlyName));

			return true;
		}

		/// <summary>
		/// Pulls the password hint from the pen into the owner info, raising the change events only
		/// when it differs.
		/// </summary>
		void RefreshOwnerInfo()
		{
			try
			{
				UpdateOwnerInfo(LplsPen.GetPasswordHint());
			}
			catch (COMException e)
			{
				throw LplsServices.LplsPenNotAvailableException(e);
			}
		}

		/// <summary>
		/// A locked pen is asked to allow access. An already open pen goes straight to LplsUnlock,
		/// which moves the local state to unlocked.
		/// </summary>
		void AllowAccess()
		{
			try
			{
				Log.MethodEntryId(Id);
				ILpls.IPen lplsPen = LplsPen;
				if (lplsPen.IsLocked())
					lplsPen.AllowAccess();
				else
					LplsUnlock();
			}
			catch (COMException e)
			{
				throw LplsServices.LplsPenNotAvailableException(e);
			}
		}

		void OnPasswordChange(bool passwordSet)
		{
			Log.MethodEntryId(Id);

			BeginRaiseEvent((int)PenEvent.PasswordChange, this, new PasswordChangeArgs(passwordSet));
		}

		/// <summary>
		/// Reads a fresh status through the monitor; both a NullReferenceException and a
		/// COMException from that read become the pen-not-available exception.
		/// </summary>
		ILpls.IBatteryStatus LplsBatteryStatus
		{
			get
			{
				try
				{
					return m_batteryMonitor.ReadStatus();
				}
				catch (NullReferenceException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		/// <summary>
		/// Runs on EventsQueue for each monitor change; PreBatteryChange turns the status into
		/// args.
		/// </summary>
		void OnBatteryChange(ILpls.IBatteryStatus status)
		{
			Log.MethodEntryId(Id);

			RaiseEvent((int)PenEvent.BatteryChange, this, PreBatteryChange, status);
		}

		/// <summary>
		/// Sends only the remaining capacity. Delivery is cancelled when nobody listens or when
		/// reading the status fails.
		/// </summary>
		bool PreBatteryChange(IRemoteInvokeContext context)
		{
			if (context.Targets > 0)
			{
				try
				{
					ILpls.IBatteryStatus status = context.Data as ILpls.IBatteryStatus;
					context.Args = new BatteryChangeArgs(status.RemainingCapacity);
					return true;
				}
				catch (PenNotAvailableException)
				{
				}
				catch (COMException e)
				{
					Log.Error(e);
				}
			}

			return false;
		}

		ILpls.IMemoryStatus LplsMemoryStatus
		{
			get
			{
				try
				{
					return m_memoryMonitor.ReadStatus();
				}
				catch (NullReferenceException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		void OnMemoryChange(ILpls.IMemoryStatus status)
		{
			Log.MethodEntryId(Id);

			RaiseEvent((int)PenEvent.MemoryChange, this, PreMemoryChange, status);
		}

		/// <summary>
		/// MemorySize is updated even with no listeners, so the persisted value follows every
		/// reading.
		/// </summary>
		bool PreMemoryChange(IRemoteInvokeContext context)
		{
			try
			{
				ILpls.IMemoryStatus status = context.Data as ILpls.IMemoryStatus;

				m_memorySize = status.StrokesTotal;

				if (context.Targets > 0)
				{
					int used = status.StrokesUsed;
					// Args carry the free percentage and the used stroke count; for example, 250
					// used of 1000 gives 75 and 250.
					context.Args = new MemoryChangeArgs(GetFreeLevel(used, m_memorySize), used);
					return true;
				}
			}
			catch (PenNotAvailableException)
			{
			}
			catch (COMException e)
			{
				Log.Error(e);
			}

			return false;
		}

		/// <summary>
		/// Integer division happens before the rounding. For example, used 333 of total 1000 gives
		/// 33300 / 1000 = 33 and a result of 67. The total must be nonzero.
		/// </summary>
		static int GetFreeLevel(int used, int total)
		{
			return 100 - (int)Math.Round((double)(100 * used / total));
		}
	}


	partial class Pen
	{
		/// <summary>
		/// Called on each dock, so recent-data and DataReady counting start over for the new
		/// session.
		/// </summary>
		void ResetData()
		{
			Log.MethodEntryId(Id);

			lock (SyncData)
			{
				m_recentData = false;
				m_dataReady = 0;
			}
		}

		/// <summary>
		/// Recent data exists while either list reports recent data.
		/// </summary>
		void RefreshRecentDataStatus()
		{
			lock (SyncData)
			{
				m_recentData = Outbox.HasRecentData || PageList.HasRecentData;
			}
		}

		/// <summary>
		/// Because HasSomethingToSynchronize returns false when m_recentData is already false, this
		/// can only keep or clear the flag, never set it; errors leave the flag as it was.
		/// </summary>
		void RefreshRecentDataStatusAfterDownload()
		{
			try
			{
				lock (SyncData)
				{
					m_recentData = HasSomethingToSynchronize;
				}
			}
			catch (PenNotAvailableException)
			{
			}
			catch (Exception e)
			{
				Log.Error(e);
			}
		}

		/// <summary>
		/// SafeRecentData decides whether listeners are called, so the event goes out once per
		/// session.
		/// </summary>
		internal void OnRecentData(PenData data)
		{
			Log.MethodEntryId(Id, data);

			RaiseEvent((int)PenEvent.RecentData, this, SafeRecentData);
		}

		internal void OnDataReady(PenData data, DataReadyArgs args)
		{
			Log.MethodEntryId(Id, data, string.Format("recentData:{0}", args.RecentData));

			RaiseEvent((int)PenEvent.DataReady, this, SafeDataReady, args);
		}

		/// <summary>
		/// Only the first notice after a reset sets the flag and is delivered; later ones return
		/// false while the flag stays set.
		/// </summary>
		bool SafeRecentData(IRemoteInvokeContext context)
		{
			lock (SyncData)
			{
				if (m_recentData)
					return false;

				m_recentData = true;
			}

			Log.MethodEntryId(Id);
			return true;
		}

		/// <summary>
		/// The first notice only raises the counter to 1 and is suppressed; from the second one on,
		/// args are rebuilt from the current flag and transactions. The cast at the start throws
		/// when the data is not DataReadyArgs.
		/// </summary>
		bool SafeDataReady(IRemoteInvokeContext context)
		{
			_ = (DataReadyArgs)context.Data;

			lock (SyncData)
			{
				++m_dataReady;
				if (m_dataReady == 1)
					return false;

				if (context.Targets > 0)
					context.Args = new DataReadyArgs(m_recentData, Transactions);

				Log.MethodEntryId(Id, string.Format("recentData:{0}", m_recentData));
			}
			return true;
		}

		/// <summary>
		/// False as soon as any outbox or page-list transaction reports a problem; an empty list
		/// counts as no problem.
		/// </summary>
		bool NoTransactionProblem
		{
			get
			{
				foreach (ITransaction t in Transactions)
				{
					if (t.HasProblem)
						return false;
				}

				return true;
			}
		}
	}


	partial class Pen
	{
		/// <summary>
		/// Runs only with recent outbox data and items to process. Processing stops before the next
		/// item once the synchronization has failed, and the per-item and outbox done notices
		/// always run.
		/// </summary>
		void SynchronizeOutbox(Synchronization synch)
		{
			Log.MethodEntry();
			if (!m_outbox.HasRecentData)
				return;
			ITransaction[] items = m_outbox.ToBeProcessed;
			if (items.Length == 0)
				return;
			synch.OnOutboxStarted(items);
			try
			{
				int count = 0;
				foreach (OutboxItem item in items)
				{
					if (!synch.Success)
						break;
					synch.OnOutboxItemStarted(item);
					try
					{
						item.Process();
						// The count rises only after Process returns, so progress counts only
						// completed items.
						synch.OnOutboxProgress(items, item, ++count);
					}
					finally
					{
						synch.OnOutboxItemDone(item);
					}
				}
			}
			finally
			{
				synch.OnOutboxDone();
			}
		}

		/// <summary>
		/// Skipped when LocalServiceEnabled is false or when no page-list items are waiting. The
		/// order is: template update, local copy from the pen, then pad download and subscriber
		/// notice.
		/// </summary>
		void SynchronizePageList(Synchronization synch)
		{
			Log.MethodEntry();
			if (!LocalServiceEnabled)
				return;
			if (!m_pageList.HasRecentData)
				return;
			ITransaction[] items = m_pageList.ToBeProcessed;
			Log.Info(string.Format("{0} items to be processed", items.Length));
			if (items.Length == 0)
				return;
			synch.OnPageListStarted(items);
			try
			{
				UpdateTemplate(synch);
				LocalCopy(synch);
				try
				{
					synch.DownloadPads();
					synch.NotifySubscribers();
				}
				catch
				{
					// A failed pad download or notice puts the saved timestamp back on the pen
					// before the error propagates, so the same strokes are offered again.
					RestoreTimeStamp();
					throw;
				}
			}
			finally
			{
				synch.OnPageListDone();
			}
		}

		/// <summary>
		/// Runs only when the pen needs a template update and reports the outcome with an error
		/// code even on failure.
		/// </summary>
		void UpdateTemplate(Synchronization synch)
		{
			Log.MethodEntry();
			if (!TemplateUpdateNeeded)
				return;
			Exception e = null;
			bool localUpdate = LocalTemplateUpdateAvailable;
			synch.OnTemplateUpdateStarted(localUpdate);
			try
			{
				// A local update is preferred; the global update runs only when the pen supports
				// it and the synchronization allows it.
				if (localUpdate)
					LocalTemplateUpdate();
				else if (HasGlobalTemplateSupport && synch.OnAllowTemplateUpdate())
					GlobalTemplateUpdate();
			}
			catch (Exception ex)
			{
				e = ex;
				throw;
			}
			finally
			{
				// A null exception means success here, so on the normal path the error code is
				// derived from null.
				synch.OnTemplateUpdateDone(LplsErrorFromException(e));
			}
		}

		bool TemplateUpdateNeeded
		{
			get
			{
				try
				{
					return LplsPen.TemplateUpdateNeeded();
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		bool LocalTemplateUpdateAvailable
		{
			get
			{
				try
				{
					return LplsPen.LocalTemplateUpdateAvailable();
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		bool HasGlobalTemplateSupport
		{
			get
			{
				try
				{
					return LplsPen.HasGlobalTemplateSupport;
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		void LocalTemplateUpdate()
		{
			try
			{
				LplsPen.LocalTemplateUpdate();
			}
			catch (COMException e)
			{
				throw LplsServices.LplsPenNotAvailableException(e);
			}
		}

		void GlobalTemplateUpdate()
		{
			try
			{
				LplsPen.GlobalTemplateUpdate();
			}
			catch (COMException e)
			{
				throw LplsServices.LplsPenNotAvailableException(e);
			}
		}

		/// <summary>
		/// Reports the recent stroke count at the start; on failure the done notice gets a null
		/// handler and the error code.
		/// </summary>
		void LocalCopy(Synchronization synch)
		{
			Log.MethodEntry();
			Exception e = null;
			ILpls.IDataHandler handler = null;
			synch.OnLocalCopyStarted(m_pageList.RecentStrokeCount);
			try
			{
				handler = LocalCopyInternal();
			}
			catch (Exception ex)
			{
				e = ex;
				throw;
			}
			finally
			{
				synch.OnLocalCopyDone(handler, LplsErrorFromException(e));
			}
		}

		/// <summary>
		/// Copies strokes from the pen and completes the upload before the handler is returned.
		/// </summary>
		ILpls.IDataHandler LocalCopyInternal()
		{
			try
			{
				ILpls.IDataHandler handler = LplsPen.LocalCopy();
				handler.CompleteUpload();
				return handler;
			}
			catch (COMException e)
			{
				throw LplsServices.LplsPenNotAvailableException(e);
			}
		}
	}


	partial class Pen
	{
		/// <summary>
		/// With selective removal, only pages marked by the synchronization are deleted. Otherwise
		/// failed pages restore the saved timestamp and keep the strokes, and a clean run saves the
		/// pen's timestamp. Local strokes are then cleared only in Vanilla transfer mode.
		/// </summary>
		void DeleteStrokes(Synchronization synch)
		{
			Log.MethodEntryId(Id);

			synch.OnStrokesDeleting();
			try
			{
				bool cleanupNeeded = false;
				if (LplsPen.IsLocalStrokesRemovalSelective)
				{
					cleanupNeeded = synch.MarkPagesForDeletion();
				}
				else
				{
					if (synch.HasFailedPages)
					{
						LplsPen.LastDownloadTimeStamp = m_lplsTimeStamp;
					}
					else
					{
						m_lplsTimeStamp = LplsPen.LastDownloadTimeStamp;
						cleanupNeeded = TransferMode == TransferMode.Vanilla;
					}
				}

				if (cleanupNeeded)
					DeleteAllLocalStrokes();
			}
			finally
			{
				synch.OnStrokesDeleted();
			}
		}

		/// <summary>
		/// Only pens without selective local stroke removal use the saved download timestamp, so
		/// others return at once.
		/// </summary>
		void RestoreTimeStamp()
		{
			if (LplsPen.IsLocalStrokesRemovalSelective)
				return;
			Log.MethodEntry();
			LplsPen.LastDownloadTimeStamp = m_lplsTimeStamp;
		}
	}
	#endregion

	#region Lpls

	partial class Pen
	{
		/// <summary>
		/// A PHAL dock only starts docking; the pen reaches Docked through the LPLS dock.
		/// </summary>
		void HandlePhalDock()
		{
			switch (m_state)
			{
				case State.New:
				case State.Undocked:
					GotoDocking();
					break;
				case State.Docking:
				case State.Docked:
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// From New or Undocked, both events are raised in turn, so subscribers always see Docking
		/// before Docked.
		/// </summary>
		void HandleLplsDock()
		{
			switch (m_state)
			{
				case State.New:
				case State.Undocked:
					GotoDocking();
					GotoDocked();
					break;
				case State.Docking:
					GotoDocked();
					break;
				case State.Docked:
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Both PHAL and LPLS undock end here; undocking is ignored unless the pen is Docking or
		/// Docked.
		/// </summary>
		void HandleUndock()
		{
			switch (m_state)
			{
				case State.Docking:
					GotoUndocked();
					break;
				case State.Docked:
					GotoUndocked();
					break;
				case State.New:
				case State.Undocked:
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// The dock and undock entry points only queue their handler on SubscriptionQueue, so the
		/// transition runs there and not on the caller's thread.
		/// </summary>
		internal void PhalDock()
		{
			Log.MethodEntryId(Id);

			SubscriptionQueue.BeginStart(new WorkActivationItem(HandlePhalDock));
		}

		internal void PhalUndock()
		{
			Log.MethodEntryId(Id);

			SubscriptionQueue.BeginStart(new WorkActivationItem(HandleUndock));
		}

		internal void LplsDock()
		{
			Log.MethodEntryId(Id);

			SubscriptionQueue.BeginStart(new WorkActivationItem(HandleLplsDock));
		}

		internal void LplsUndock()
		{
			Log.MethodEntryId(Id);

			SubscriptionQueue.BeginStart(new WorkActivationItem(HandleUndock));
		}

		internal void LplsUnlock()
		{
			Log.MethodEntryId(Id);

			// A pen without a password gets any registered password dropped.
			if (!LplsPen.IsPasswordSet())
				LplsPen.UnregisterPassword();

			// m_locked is cleared only once per session, and this also ends any authentication in
			// progress.
			lock (SyncState)
			{
				if (m_locked)
				{
					m_locked = false;
					Authenticating = false;
				}
			}

			// Raised without waiting; PreUnlocked reads versions and starts the monitors, and
			// PostUnlocked tells the outbox and page list.
			BeginRaiseEvent((int)PenEvent.Unlocked, this, PreUnlocked, PostUnlocked);
		}
	}


	partial class Pen
	{
		/// <summary>
		/// The Goto methods raise events only; each Pre callback does the state change.
		/// </summary>
		void GotoDocking()
		{
			Log.MethodEntryId(Id);

			RaiseEvent((int)PenEvent.Docking, this, PreDocking);
		}

		void GotoDocked()
		{
			Log.MethodEntryId(Id);

			RaiseEvent((int)PenEvent.Docked, this, PreDocked, PostDocked);
		}

		void GotoUndocked()
		{
			Log.MethodEntryId(Id);

			RaiseEvent((int)PenEvent.Undocked, this, PreUndocked, PostUndocked);
		}

		bool PreDocking(IRemoteInvokeContext context)
		{
			Log.MethodEntryId(Id);

			lock (SyncState)
			{
				m_state = State.Docking;
			}

			return true;
		}

		/// <summary>
		/// Sets Docked before any device calls, so a pen that vanishes here still counts as docked
		/// and still returns true.
		/// </summary>
		bool PreDocked(IRemoteInvokeContext context)
		{
			Log.MethodEntryId(Id);

			lock (SyncState)
			{
				m_state = State.Docked;
			}

			try
			{
				// MaxValue marks the pen as currently docked until PreUndocked sets the real
				// undock time.
				LastUndockedTime = DateTime.MaxValue;

				ResetData();

				m_outbox.OnPenDocked();
				m_pageList.OnPenDocked();

				AllowAccess();
			}
			catch (PenNotAvailableException)
			{
			}

			return true;
		}

		/// <summary>
		/// Reads the owner info after delivery, ignoring a pen that has gone.
		/// </summary>
		void PostDocked(IRemoteInvokeContext context)
		{
			Log.MethodEntryId(Id);

			try
			{
				RefreshOwnerInfo();
			}
			catch (PenNotAvailableException)
			{
			}
		}

		/// <summary>
		/// Marks the pen undocked and locked, ends authentication, records the undock time and
		/// persists the pen.
		/// </summary>
		bool PreUndocked(IRemoteInvokeContext context)
		{
			Log.MethodEntryId(Id);

			lock (SyncState)
			{
				m_state = State.Undocked;
				m_locked = true;
			}

			Authenticating = false;

			LastUndockedTime = DateTime.UtcNow;

			Serialize();

			return true;
		}

		/// <summary>
		/// Monitors are stopped before their cached status is reset, then both lists are told that
		/// the pen left.
		/// </summary>
		void PostUndocked(IRemoteInvokeContext context)
		{
			Log.MethodEntryId(Id);

			m_batteryMonitor.Stop();
			m_memoryMonitor.Stop();

			m_batteryMonitor.Reset();
			m_memoryMonitor.Reset();

			m_outbox.OnPenUndocked();
			m_pageList.OnPenUndocked();
		}

		/// <summary>
		/// Refreshes version data and starts the monitors; a vanished pen is ignored and the unlock
		/// is still delivered.
		/// </summary>
		bool PreUnlocked(IRemoteInvokeContext context)
		{
			Log.MethodEntryId(Id);

			try
			{
				UpdatePersistentData();

				m_batteryMonitor.Start();
				m_memoryMonitor.Start();
			}
			catch (PenNotAvailableException)
			{
			}

			return true;
		}

		void PostUnlocked(IRemoteInvokeContext context)
		{
			Log.MethodEntryId(Id);

			m_outbox.OnPenUnlocked();
			m_pageList.OnPenUnlocked();
		}
	}
	#endregion

	#region Serialization

	partial class Pen
	{
		/// <summary>
		/// Persists the pen by handing it to the configuration store.
		/// </summary>
		protected void Serialize()
		{
			Configuration.Pen = this;
		}

		/// <summary>
		/// Loads a previously persisted pen for the given id from the configuration store.
		/// </summary>
		internal static Pen Deserialize
		(
			string penId
		)
		{
			return Configuration.GetPen(penId);
		}

	}

	#endregion
}
