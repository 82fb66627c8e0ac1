using System;
using System.Collections;

using Calbelia.Runtime.Remoting;
using Calbelia.Diagnostics;

using Lpls = Calbelia.Pen.Lpls;
using LplsBridge = Calbelia.Pen.Lpls.DockingEngine;
using PhalBridge = Calbelia.Pen.Device.Phal;

// Supported events:
// 10 NewPen (NewPenArgs)

namespace Calbelia.Pen.Device.Server
{
	/// <summary>
	/// This manager class monitors Pen instantiation and regroups the device engine pens.
	/// </summary>
	/// <remarks>
	///		<para>
	///			Events sent:
	///			<list type="bullet">
	///				<item><term>NewPen</term><description>instantiated (args: NewPenArgs with IPen supplied)</description></item>
	///			</list>
	///		</para>
	/// </remarks>
	internal class PenManager : EventSender, IPenManager, IEnumerable
	{
		internal PenManager()
		{
            Log.MethodEntry();
            
			m_pens = new ArrayList();
			Lpls.Platform.Instance.NewController += new EventHandler(LplsOnNewController);
		}

		internal void Init(Engine engine)
		{
            Log.MethodEntry();

			Pen[] pens = GetAndPurgePersistedPens();
			for (int i = 0; i < pens.Length; i++)
			{
				AddPen(pens[i]);
			}
		}

		// Remote event subscription handling.
		protected override string DoFormatEvent(int eventId)
		{
			return ((PenManagerEvent)eventId).ToString();
		}

		public override void SubscribeEvent(int id, Delegates.RemoteEvent handler)
		{
			// Pass to parent first.
			base.SubscribeEvent(id, handler);

			// Any custom handling?
			PenManagerEvent e = (PenManagerEvent)id;
			switch (e)
			{
				case PenManagerEvent.NewPen:
					//
					// Initial group fire to new subscriber.
					//
					lock (SyncPens)
					{
						// Sends every existing pen to the new subscriber only, through the
						// subscription queue, so it sees pens added before it subscribed.
						foreach (Pen pen in m_pens)
						{
							base.Invoke(this.SubscriptionQueue, handler, id, this, new NewPenArgs(pen));
						}
					}
					break;
			}
		}

		protected override void Dispose(bool disposing)
		{
            if (disposing)
            {
                // Coordinate resource release
                lock (SyncPens)
                {
                    // Pens are disposed under the lock so the list cannot change while they are
                    // released.
                    foreach (Pen pen in m_pens)
                    {
                        pen.Dispose();
                    }
                }
            }
			base.Dispose(disposing);
		}

		// Collection
		public IEnumerator GetEnumerator()
		{
			// The enumerator is returned without taking the lock, so changes to the list during
			// enumeration are not guarded here.
			return m_pens.GetEnumerator();
		}

		// IPenManager implementation
		public IEngine Engine
		{
			get { return Calbelia.Pen.Device.Server.Engine.Instance; }
		}

		public IPen LastDownloadedDocumentPen
		{
			get { return FindLastDownloadedDocumentPen();  }
		}

		public IPen LastSynchronizedPen
		{
			get { return FindLastSynchronizedPen(); }
		}

		public IPen LastUndockedPen
		{
			get { return FindLastUndockedPen(); }
		}

		public int ConnectedPenCount
		{
			get
			{
				int penCount = 0;

				lock (SyncPens)
				{
					foreach (IPen pen in m_pens)
					{
						if (pen.IsConnected)
							++ penCount;
					}
				}

				return penCount;
			}
		}

		public int ConnectedBluetoothPenCount
		{
			get
			{
				int penCount = 0;

				lock (SyncPens)
				{
					foreach (IPen pen in m_pens)
					{
						if (pen.HasBluetoothSupport && pen.IsConnected)
							++ penCount;
					}
				}

				return penCount;
			}
		}

		public int DockedPenCount
		{
			get
			{
				int penCount = 0;

				lock (SyncPens)
				{
					foreach (IPen pen in m_pens)
					{
						if (pen.IsDocked)
							++ penCount;
					}
				}

				return penCount;
			}
		}

		public int DockedBluetoothPenCount
		{
			get
			{
				int penCount = 0;

				lock (SyncPens)
				{
					foreach (IPen pen in m_pens)
					{
						if (pen.HasBluetoothSupport && pen.IsDocked)
							++ penCount;
					}
				}

				return penCount;
			}
		}

		public int PenCount
		{
			get
			{
				int count;
				lock (SyncPens)
				{
					count = m_pens.Count;
				}
				return count;
			}
		}

		public int BluetoothPenCount
		{
			get
			{
				int penCount = 0;

				lock (SyncPens)
				{
					foreach (IPen pen in m_pens)
					{
						if (pen.HasBluetoothSupport)
							++ penCount;
					}
				}

				return penCount;
			}
		}

		public bool IsSynchronizable
		{
			get
			{
				// True as soon as any one pen can be synchronized.
				lock (SyncPens)
				{
					foreach (IPen pen in m_pens)
					{
						if (pen.IsSynchronizable)
							return true;
					}
				}
				return false;
			}
		}

		public IPen GetPen(string penId)
		{
			return FindPen(penId);
		}

		public void Synchronize()
		{
			lock (SyncPens)
			{
				foreach (IPen pen in m_pens)
				{
					pen.Synchronize();
				}
			}
		}

		// LCP
		private void LplsOnPenDockedAtStartup(LplsBridge.IPen lplsPen)
		{
            Log.LogMethodEntry(lplsPen.Id);

			// The penid is considered unique and released.			
			AddLplsPen(lplsPen);
		}

		// LCP
		private void LplsOnPenDocked(LplsBridge.IPenManager penManager, LplsBridge.IPen lplsPen)
		{
            try
            {
                Log.LogMethodEntry(lplsPen.Id);

                // The penid is considered unique and released.			
                AddLplsPen(lplsPen);
            }
            catch (Exception x)
            {
                Log.Error(x);
                throw;
            }
		}

		// LCP
		private void LplsOnPenUnlocked(LplsBridge.IPenManager penManager, LplsBridge.IPen lplsPen)
		{
            try
            {
                string penId = lplsPen.Id;
                Log.LogMethodEntry(penId);

                // There is no lock here, unlike in the undock handlers. If the ID is not in the
                // list, pen is null and the dereference throws; the error is logged and rethrown.
                Pen pen = FindPen(penId);
                pen.LplsUnlock();
            }
            catch (Exception x)
            {
                Log.Error(x);
                throw;
            }
		}

		// LCP
		private void LplsOnPenUndocked(LplsBridge.IPenManager penManager, LplsBridge.IPen lplsPen)
		{
            try
            {
                string penId = lplsPen.Id;
                Log.LogMethodEntry(penId);

                lock (SyncPens)
                {
                    // If the ID is not in the list, pen is null and the call throws; the error is
                    // logged and rethrown.
                    Pen pen = FindPen(penId);
                    pen.LplsUndock();
                }
            }
            catch (Exception x)
            {
                Log.Error(x);
                throw;
            }
		}

		// PHAL
		internal void PhalOnPenDocked(PhalBridge.PenHeader penHeader)
		{
            Log.LogMethodEntry(penHeader.Id);

			// The penid is considered unique and released.
			AddPhalPen(penHeader);
		}

		// PHAL
		internal void PhalOnPenUndocked(PhalBridge.PenHeader penHeader)
		{
			string penId = (string)penHeader.Id;
            Log.LogMethodEntry(penId);

			lock (SyncPens)
			{
				// An unknown ID gives null here, and the call then throws.
				Pen pen = FindPen(penId);
				pen.PhalUndock();
			}
		}

		internal Pen AddPen(string penId)
		{
		    Log.MethodEntry(penId);

			// The penid is considered unique and released.
			// Have to raise events AFTER adding it, and within the FindPen() lock.  This is due to the way
			// Notify works in particular with x-thread proxies!
			// So have to tag events when adding devices (with LPLS and PHAL), and then reacquire the device!
			RaiseEvent((int)PenManagerEvent.NewPen, this, this.PreAddPenId, penId);

			// The event call gives back no pen, so it is looked up again by ID. This is null only
			// if no pen with that ID is in the list.
			return FindPen(penId);  // Reobtain the device!
		}

        /// <summary>
        /// Runs inside the event raise before subscribers are notified. It returns true only when a
        /// new pen was added, so an ID already in the list adds nothing and raises nothing.
        /// </summary>
        private bool PreAddPenId(IRemoteInvokeContext context)
		{
			string penId = context.Data as string;

			bool ret = false;

			lock (SyncPens)
			{
				Pen pen = FindPen(penId);
				if (pen == null)
				{   // This will be a phony null device.
					pen = new Pen(penId);
					m_pens.Add(pen);

					// Setup the invoke context.
					if (context.Targets > 0)
					{
                        context.Args = new NewPenArgs(pen);
					}

					ret = true;
				}
			}

			return ret;
		}

		internal int LowestBatteryLevel
		{
			get
			{
				// Starts at 100, so with no pens, or none reporting a battery level, the result is
				// 100.
				int level = 100;

				lock (SyncPens)
				{
					foreach (IPen pen in m_pens)
					{
						try
						{
							if (pen.BatteryInfoAvailable)
							{
								int l = pen.RemainingBatteryCapacity;
								if (l < level)
									level = l;
							}
						}
						catch (PenNotAvailableException)
						{
							continue;
						}
					}
				}

				return level;
			}
		}

		private void AddLplsPen(LplsBridge.IPen lplsPen)
		{
			string penId = lplsPen.Id;
            Log.MethodEntry(penId);

			// Cannot really use a "phony" device at this level.
			if (penId == "INVALID-PEN-ID")
			{
                Log.Error("Invalid pen detected");
				return;
			}

			// The penid is considered unique and released.
			// Have to raise events AFTER adding it, and within the FindPen() lock.  This is due to the 
			// Notify works in particular with x-thread proxies!
			// So have to tag events when adding devices (with LPLS and PHAL), and then reacquire the device!
			RaiseEvent((int)PenManagerEvent.NewPen, this, this.PreAddLplsPen, this.PostAddLplsPen, lplsPen);
		}

        private bool PreAddLplsPen(IRemoteInvokeContext context)
		{
			LplsBridge.IPen lplsPen = (LplsBridge.IPen)context.Data;

			bool ret = false;
			string penId = lplsPen.Id;
			lock (SyncPens)
			{
				Pen pen = FindPen(penId);
				if (pen == null)
				{
					pen = new Pen(penId, lplsPen);
					m_pens.Add(pen);

					// Setup the invoke context.
					if (context.Targets > 0)
					{
                        context.Args = new NewPenArgs(pen);
					}

					ret = true;
				}
				else
				{
					// A pen that is already known keeps its identity and subscribers; only its
					// LPLS source is replaced.
					pen.LplsPen = lplsPen;
				}
				// The context data is replaced with the managed Pen so that PostAddLplsPen
				// receives a Pen rather than the LPLS pen it started with.
				context.Data = pen;  // Tag the pen.
			}

			return ret;
		}

        /// <summary>
        /// Runs after subscribers have been told of the pen, so the dock state change below reaches
        /// their notification proxies. It applies to a known pen as well as a new one.
        /// </summary>
        private void PostAddLplsPen(IRemoteInvokeContext context)
		{
			Pen pen = context.Data as Pen;

			// This kludgy mechanism is change undock state to requested state after newly added pen is decorated with notification proxies.
			if (pen.LplsPen.Docked)
				pen.LplsDock();
		}

		private void AddPhalPen(PhalBridge.PenHeader penHeader)
		{
			string penId = (string)penHeader.Id;
            Log.MethodEntry(penId);

			// The penid is considered unique and released.
			// Have to raise events AFTER adding it, and within the FindPen() lock.  This is due to the 
			// Notify works in particular with x-thread proxies!
			// So have to tag events when adding devices (with LPLS and PHAL), and then reacquire the device!
			RaiseEvent((int)PenManagerEvent.NewPen, this, this.PreAddPhalPen, this.PostAddPhalPen, penHeader);
		}

        private bool PreAddPhalPen(IRemoteInvokeContext context)
		{
			PhalBridge.PenHeader penHeader = (PhalBridge.PenHeader)context.Data;

			bool ret = false;
			string penId = (string)penHeader.Id;
			lock (SyncPens)
			{
				Pen pen = FindPen(penId);
				if (pen == null)
				{
					pen = new Pen(penId, penHeader);
					m_pens.Add(pen);

					// Setup the invoke context.
					if (context.Targets > 0)
					{
                        context.Args = new NewPenArgs(pen);
					}

					ret = true;
				}
				else
				{
					// A pen that is already known only gets its header replaced; no new-pen event
					// is sent for it.
					pen.PenHeader = penHeader;
				}
				context.Data = pen;  // Tag the pen.
			}

			return ret;
		}

        /// <summary>
        /// Docks every time, whether the pen is new or already known, after subscribers have been
        /// notified.
        /// </summary>
        private void PostAddPhalPen(IRemoteInvokeContext context)
		{
			Pen pen = context.Data as Pen;

			pen.PhalDock();
		}

		private void AddPen(Pen pen)
		{
			Log.MethodEntry(pen.Id);

			// The penid is considered unique and released.
			// Have to raise events AFTER adding it, and within the FindPen() lock.  This is due to the 
			// Notify works in particular with x-thread proxies!
			// So have to tag events when adding devices (with LPLS and PHAL), and then reacquire the device!
			RaiseEvent((int)PenManagerEvent.NewPen, this, this.PreAddPen, pen);
		}

        /// <summary>
        /// Adds a pen restored from saved configuration unless a pen with the same ID is already in
        /// the list. A duplicate is not added, and the event is not raised for it.
        /// </summary>
        private bool PreAddPen(IRemoteInvokeContext context)
		{
			Pen pen = (Pen)context.Data;

			string penId = pen.Id;

			bool ret = false;
			lock (SyncPens)
			{
				Pen d = FindPen(penId);
				if (d == null)
				{
					m_pens.Add(pen);

					// Setup the invoke context.
					if (context.Targets > 0)
					{
                        context.Args = new NewPenArgs(pen);
					}

					ret = true;
				}
			}

			return ret;
		}

		private Pen FindPen(string penId)
		{
			lock (SyncPens)
			{
				// Matching uses string equality on the ID, so IDs are treated as case-sensitive.
				foreach (Pen pen in m_pens)
				{
					if (pen.Id == penId)
						return pen;
				}
			}

			return null;
		}

		/// <summary>
		/// Finds pen holding latest downloaded file.
		/// </summary>
		/// <returns></returns>
		private Pen FindLastDownloadedDocumentPen()
		{
			// Starting at MinValue means a pen whose time is still MinValue is never chosen, so
			// the result is null when no pen has a later time. On equal times, the first pen in
			// the list wins.
			DateTime latestDate = DateTime.MinValue;
			Pen latestPen = null;

			lock (SyncPens)
			{
				foreach (Pen pen in m_pens)
				{
					DateTime date = pen.LastDownloadedDocumentTime;
					if (date > latestDate)
					{
						latestDate = date;
						latestPen = pen;
					}
				}
			}

			return latestPen;
		}

		/// <summary>
		/// Finds last synchronized pen.
		/// </summary>
		/// <returns></returns>
		private Pen FindLastSynchronizedPen()
		{
			DateTime latestDate = DateTime.MinValue;
			Pen latestPen = null;

			lock (SyncPens)
			{
				foreach (Pen pen in m_pens)
				{
					DateTime date = pen.LastSynchronizationTime;
					if (date > latestDate)
					{
						latestDate = date;
						latestPen = pen;
					}
				}
			}

			return latestPen;
		}

		/// <summary>
		/// Finds last undocked pen.
		/// </summary>
		/// <returns></returns>
		private Pen FindLastUndockedPen()
		{
			DateTime latestDate = DateTime.MinValue;
			Pen latestPen = null;

			lock (SyncPens)
			{
				foreach (Pen pen in m_pens)
				{
					DateTime date = pen.LastUndockedTime;
					if (date > latestDate)
					{
						latestDate = date;
						latestPen = pen;
					}
				}
			}

			return latestPen;
		}

		private Pen[] GetAndPurgePersistedPens()
		{
			// First, collect all deserializable pens.
			string[] fileList = Configuration.GetPenIds();

			ArrayList pens = new ArrayList();
			for (int i=0; i<fileList.Length; i++)
			{
				// ID string can be used as custom path to read device info from.
				Pen pen = Pen.Deserialize(fileList[i]);
				// Pens that could not be deserialized are dropped without being purged from
				// configuration.
				if (pen != null)
				{
					pens.Add(pen);
				}
			}
			Pen[] returnPens = pens.ToArray(typeof(Pen)) as Pen[];

			// Second, strategy to always keep newest n devices, purging the rest.
			int purgeCutoff = Configuration.PurgePensCheckCount;
			// With no more saved pens than the cutoff, nothing is purged. For example, a cutoff of
			// 5 with 4 saved pens returns all 4.
			if (returnPens.Length <= purgeCutoff)
				return returnPens;

			DateTime[] lastUndockedTimes = new DateTime[returnPens.Length];
			for (int i=0; i<returnPens.Length; i++)
			{   // Seems like can't avoid accessor, even w/in class.
				lastUndockedTimes[i] = returnPens[i].LastUndockedTime;
			}
			// Sorts pens by last undock time, oldest first, keeping both arrays aligned; the two
			// reversals then put the newest pen at index 0.
			Array.Sort(lastUndockedTimes, returnPens);
			Array.Reverse(lastUndockedTimes);
			Array.Reverse(returnPens);

			int purgeFrom = returnPens.Length;
			// The extra day widens the age limit, so a pen undocked exactly PurgePensDays ago is
			// kept, not purged.
			DateTime oldest = DateTime.UtcNow - TimeSpan.FromDays(Configuration.PurgePensDays+1);// Bias edge case.
			// Only pens past the newest purgeCutoff are checked; the first one older than the
			// limit marks where purging starts, and since the array is sorted newest first, every
			// pen after it is older too.
			for (int i=purgeCutoff; i<lastUndockedTimes.Length; i++)
			{
				if (lastUndockedTimes[i] < oldest)
				{
					purgeFrom = i;
					break;
				}
			}
			if (purgeFrom == returnPens.Length)
				return returnPens;

			Pen[] keepPens = new Pen[purgeFrom];
			for (int i=0; i<purgeFrom; i++)
			{   // Save for return.
				keepPens[i] = returnPens[i];
			}
			// Purged pens are disposed and their saved configuration removed, so they are not
			// loaded again at the next start.
			for (int i=purgeFrom; i<returnPens.Length; i++)
			{   // Delete persisted.
				returnPens[i].Dispose();
				Configuration.DeletePen(returnPens[i].Id);
			}
			return keepPens;
		}

		private void LplsOnNewController(object sender, EventArgs args)
        {
            Lpls.IController controller = (args as Lpls.ControllerArgs).Controller;
            LplsBridge.IPenManager lplsPenManager = controller.PenManager;
            lplsPenManager.PenDocked += new LplsBridge.PenDockedHandler(LplsOnPenDocked);
            lplsPenManager.PenUnlocked += new LplsBridge.PenUnlockedHandler(LplsOnPenUnlocked);
            lplsPenManager.PenUndocked += new LplsBridge.PenUndockedHandler(LplsOnPenUndocked);

			// Lets the handlers be detached when the controller is disposed.
			controller.Disposing += new EventHandler(LplsOnControllerDisposing);

            // Pens already docked when the controller appears are added as if they had just been
            // docked.
            LplsBridge.IPens pens = lplsPenManager.Pens;
            foreach (LplsBridge.IPen pen in pens)
			{
				LplsOnPenDockedAtStartup(pen);
			}
		}

		private void LplsOnControllerDisposing(object sender, EventArgs args)
		{
			Lpls.IController controller = sender as Lpls.IController;
            LplsBridge.IPenManager lplsPenManager = controller.PenManager;

            lplsPenManager.PenUndocked -= new LplsBridge.PenUndockedHandler(LplsOnPenUndocked);
            lplsPenManager.PenUnlocked -= new LplsBridge.PenUnlockedHandler(LplsOnPenUnlocked);
            lplsPenManager.PenDocked -= new LplsBridge.PenDockedHandler(LplsOnPenDocked);
		}

		// Externalities
		[NonSerialized]
#pragma warning disable WeakItName // WeakItName: Dubious member name: "Log"
        private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();
#pragma warning restore WeakItName // WeakItName: Dubious member name: "Log"

		// Access
		private ArrayList m_pens;
		/// <summary>
		/// Every lock in this class uses the list's own SyncRoot, so all list access shares one
		/// monitor, and re-entering it, as FindPen does inside the other locks, is allowed.
		/// </summary>
		private object SyncPens => m_pens.SyncRoot;
	}
}
