/*
 * Wraps one native docking-engine outbox item as a Transaction, reading most properties live from
 * the COM object and turning any COMException into the pen-not-available exception. Refresh caches
 * the display name and URL once the item is attached, and Process runs the native processing
 * between ProcessStarted and ProcessCompleted events. Page-based items form a root with child
 * pages, and Children and Parent map the native links back to the owner's managed items by
 * rebuilding their ids. Marking an item visited spreads completion across its whole multi-page
 * form, all under the owner's shared lock.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Calbelia.Pen.Lpls;
using Calbelia.Pen.Lpls.DockingEngine;
using static Calbelia.Pen.Device.Server.Resources;

namespace Calbelia.Pen.Device.Server
{
	internal class OutboxItem: Transaction, IOutboxItem
	{
		/// <summary>
		/// Runs under the lock during attach and again after Process; an item with no URL is marked
		/// visited at once, which only takes effect if its native status is COMMITTED.
		/// </summary>
		protected override void Refresh()
		{
			Calbelia.Pen.Lpls.DockingEngine.IOutboxItem lplsItem = LplsOutboxItem;
			lock (SyncRoot)
			{
				try
				{
					m_name = BuildName(lplsItem);
					m_url = lplsItem.Url;
					if (m_url.Length == 0)
						Visited = true;
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		internal override TransactionStatus Status
		{
			get
			{
				try
				{
					return (TransactionStatus)LplsOutboxItem.Status;
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
			set {}
		}
		
		public override ITransactionId Id
		{
			get { return (ITransactionId)m_id; }
		}

		public override String Name
		{
			get { return m_name; }
		}

		public override DateTime TimeStamp
		{
			get { return m_id.TimeStamp; }
		}

		public override String PageAddress
		{
			get	{ return m_id.Address; }
		}

		public override bool IsNetworkBased
		{
			get { return GetIsNetworkBased(LplsOutboxItem); }
		}

		public override bool ToBeVisited
		{
			// An outbox item still needs visiting while it is committed and its native Visited
			// flag is clear, whatever the base Completed rule says.
			get { return Committed && !Visited; }
		}

		public override bool Processing
		{
			// m_processing is true only for the duration of Process, so this reports true during
			// that call even if the native status is not Processing.
			get { lock (SyncRoot) { return m_processing || base.Processing; } }
		}

		public override bool HasProblem
		{
			// An item whose native error code is anything but Succeed counts as a problem even
			// when its status is not Failed.
			get	{ return base.HasProblem || Error != ErrorCode.Succeed; }
		}
		
		public override bool Completed
		{
			// Needs both the native visited flag and a committed, non-disabled status.
			get	{ return Visited && base.Completed; }
			set
			{
				// Setting false is ignored, and setting true only marks the item visited when it
				// is already committed.
				if (value)
				{
					lock (SyncRoot)
					{
						if (Status == TransactionStatus.Committed)
						{
							Visited = true;
							m_recentlyCompleted = true;
						}
					}
				}
			}
		}

		public override bool IsRoot
		{
			// Anything that is not a page child, including magic-box items, counts as a root.
			get { lock (SyncRoot) { return ItemType != OutboxItemType.PageChild; } }
		}

		public override bool IsChild
		{
			get { lock (SyncRoot) { return IsPageBased && ItemType == OutboxItemType.PageChild; } }
		}

		public override bool IsPartOfMultiPageForm
		{
			get
			{
				lock(SyncRoot)
				{
					return IsChild || Children.Length > 0;
				}
			}
		}
		
		public override bool IsLastPage
		{
			get
			{
				try
				{
					lock(SyncRoot)
					{
						// A single item is trivially its own last page, and a root is never the
						// last page of its form.
						if (!IsPartOfMultiPageForm)
							return true;
						if (IsRoot)
							return false;
						// A child is last when no sibling has a later timestamp: for children
						// stamped 10:00 and 10:05 only the 10:05 one qualifies, and comparing an
						// item with itself never fails the test.
						foreach (IOutboxItem item in Parent.Children)
							if (item.TimeStamp > TimeStamp)
								return false;
						return true;
					}
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		public String Message
		{
			get
			{
				try
				{
					return LplsOutboxItem.Message;
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		public Int32 PidgetId
		{
			get
			{
				try
				{
					return LplsOutboxItem.PidgetId;
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		public String ServiceName
		{
			get
			{
				try
				{
					return LplsOutboxItem.ServiceName;
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		public String Url
		{
			get { return m_url; }
		}
		
		public ErrorCode Error
		{
			get
			{
				try
				{
					return LplsOutboxItem.Error;
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}
		
		public bool IsPageBased
		{
			get { return ItemType != OutboxItemType.MagicBox; }
		}

		public IOutboxItem[] Children
		{
			get
			{
				lock (SyncRoot)
				{
					// Only page roots have children; every other item gets an empty array rather
					// than null.
					if (IsParent)
					{
						try
						{
							ArrayList ownerItemList = new ArrayList();
							// Each native child is matched to the owner's managed item by
							// rebuilding its address-and-timestamp id.
							foreach (Calbelia.Pen.Lpls.DockingEngine.IOutboxItem lplsItem in LplsOutboxItem.Children)
								ownerItemList.Add((IOutboxItem)((ITransactions)Owner).Get(BuildId(lplsItem)));
							return (IOutboxItem[])ownerItemList.ToArray(typeof(IOutboxItem));
						}
						catch (COMException e)
						{
							throw LplsServices.LplsPenNotAvailableException(e);
						}
					}
				}
				return new IOutboxItem[0];
			}
		}

		public IOutboxItem Parent
		{
			get
			{
				lock (SyncRoot)
				{
					if (IsChild)
					{
						try
						{
							return (IOutboxItem)((ITransactions)Owner).Get(BuildId(LplsOutboxItem.Parent));
						}
						catch (COMException e)
						{
							throw LplsServices.LplsPenNotAvailableException(e);
						}
					}
				}
				return null;
			}
		}

		public OutboxItem(PenData owner, ITransactionId id):
		base(owner)
		{
			m_id = (OutboxItemId)id;
		}
		
		internal static bool GetIsNetworkBased(Calbelia.Pen.Lpls.DockingEngine.IOutboxItem lplsItem)
		{
			try
			{
				return lplsItem.IsNetworkService;
			}
			catch (COMException e)
			{
				throw LplsServices.LplsPenNotAvailableException(e);
			}
		}

		internal void Process()
		{
			try
			{
				lock (SyncRoot)
				{
					// Set before the event so ProcessStarted handlers already see Processing as
					// true.
					m_processing = true;
				}

				RaiseEvent((Int32)TransactionEvent.ProcessStarted, this);
				LplsOutboxItem.Process();
				// Re-reads name and URL after native processing; an empty URL here marks the item
				// visited.
				Refresh();
			}
			catch (COMException e)
			{
				throw LplsServices.LplsPenNotAvailableException(e);
			}
			finally
			{
				// Cleared and followed by ProcessCompleted even when the native call throws, so
				// every ProcessStarted is paired with a completion event.
				lock (SyncRoot)
				{
					m_processing = false;
				}
				RaiseEvent((Int32)TransactionEvent.ProcessCompleted, this);
			}
		}
		
		internal static OutboxItemId BuildId(Calbelia.Pen.Lpls.DockingEngine.IOutboxItem lplsItem)
		{
			try
			{
				DateTime	timeStamp = lplsItem.Timestamp;
				// Two items at the same page address are told apart only by their timestamp.
				return new OutboxItemId(lplsItem.PageAddress, timeStamp);
			}
			catch (COMException e)
			{
				throw LplsServices.LplsPenNotAvailableException(e);
			}
		}

		#region Private members
		
		private Calbelia.Pen.Lpls.DockingEngine.IOutboxItem LplsOutboxItem
		{
			get { return (Calbelia.Pen.Lpls.DockingEngine.IOutboxItem)LplsItem; }
		}
		
		private bool IsParent
		{
			get { lock (SyncRoot) { return IsPageBased && ItemType == OutboxItemType.PageRoot; } }
		}
		
		private OutboxItemType ItemType
		{
			get
			{
				try
				{
					return (OutboxItemType)LplsOutboxItem.Type;
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		private bool Visited
		{
			get
			{
				try
				{
					return LplsOutboxItem.Visited;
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
					ArrayList itemsToComplete = new ArrayList();
					lock (SyncRoot)
					{
						// Nothing happens unless the value changes and the item is committed; this
						// early return also ends the recursion below, since related items call
						// back into this setter and find the flag already set.
						if (LplsOutboxItem.Visited != value && LplsOutboxItem.Status == OutboxItemStatus.COMMITTED)
							LplsOutboxItem.Visited = value;
						else
							return;
						// A root passes completion to all its pages, and a child to its parent and
						// siblings, so visiting any page of a form completes the whole form.
						if (IsParent)
							itemsToComplete.AddRange(Children);
						else if (IsChild)
						{
							itemsToComplete.Add(Parent);
							foreach (IOutboxItem item in Parent.Children)
								if (item != this)
									itemsToComplete.Add(item);
						}
					}
					// The cascade runs after the lock is released; on OutboxItem targets a false
					// value does nothing, because their Completed setter acts only on true.
					BeginRaiseEvent((Int32)TransactionEvent.StatusChanged, this);
					foreach (IOutboxItem item in itemsToComplete)
						item.Completed = value;
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}
		
		private static String BuildName(Calbelia.Pen.Lpls.DockingEngine.IOutboxItem lplsItem)
		{
			String name = lplsItem.ServiceName;
			String defaultName = lplsItem.IsNetworkService  ? Manager.GetString("NetworkTransaction", Calbelia.Pen.Configuration.CurrentUICulture) : Manager.GetString("LocalTransaction", Calbelia.Pen.Configuration.CurrentUICulture);
			// An empty service name falls back to a localized label chosen by whether the item is
			// a network service.
			return name.Length == 0  ?  defaultName  :  name;
		}

		/// <summary>
		/// Identity from the constructor; TimeStamp and PageAddress read it directly, without
		/// touching the native item.
		/// </summary>
		private OutboxItemId	m_id;
		/// <summary>
		/// Cached by Refresh and null until the first refresh.
		/// </summary>
		private String			m_name;
		private String			m_url;
		private bool			m_processing;
		#endregion
	}
}
