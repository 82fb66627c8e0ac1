/*
 * Represents one pen page as a Transaction whose status is derived: Refresh marks it Queued while
 * the native page holds dirty strokes and Committed otherwise, and records whether its pad is
 * missing. Its identity comes from address and copy number, its timestamp is the first stroke
 * time, and its name comes from the paired PaperPage that Refresh updates through the pen's paper
 * manager. A page is always a single root page and never needs visiting; Complete sets its outcome
 * and calls back the supplied handler.
 */
using System;
using System.Runtime.InteropServices;
using Calbelia.Pen.Lpls;
using Calbelia.Pen.Lpls.DockingEngine;
using Calbelia.Pen.Lpls.PaperApi;

namespace Calbelia.Pen.Device.Server
{
    // Error is the platform's (Calbelia.Pen.Lpls), not Calbelia.Pen.Device.Error, which the namespace would find first.
    using Error = Calbelia.Pen.Lpls.Error;

	internal class Page: Transaction, IPage
	{
		internal delegate void CompletionHandler(Page page, ErrorCode errorCode, String errorMessage);

		protected override void Refresh()
		{
			IPenPage lplsPage = LplsPage;
			lock (SyncRoot)
			{
				try
				{
					// A page with, say, 3 dirty strokes becomes Queued; with 0 it is Committed.
					Status = BuildStatus(lplsPage);
					m_padMissing = !lplsPage.HasPad;
					if (m_padMissing)
						ErrorMessage = Error.GetDescription(ErrorCode.e_NoPad);
					else
						ErrorMessage = String.Empty;
					
					// Refreshed last and told whether a pad is present, so the paper page matches
					// the current pad state.
					m_paperPage.Refresh(LplsPaperManager, m_id.PhysicalAddress, !m_padMissing);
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
				return m_status;
			}
			set
			{
				// The change check keeps repeated refreshes with the same status from raising
				// duplicate StatusChanged events.
				if (m_status != value)
				{
					m_status = value;
					RaiseEvent((Int32)TransactionEvent.StatusChanged, this);
				}
			}
		}
		
		public override ITransactionId Id
		{
			get { return (ITransactionId)m_id; }
		}

		public override String Name
		{
			get { return m_paperPage.Name; }
		}

		public override String PageAddress
		{
			get	{ return m_id.ToString(); }
		}

		public override DateTime TimeStamp
		{
			get { return FirstStrokeDate;}
		}

		public override bool IsNetworkBased
		{
			get { return false; }
		}

		public override bool IsRoot
		{
			get { return true; }
		}

		public override bool IsChild
		{
			get { return false; }
		}

		public override bool IsPartOfMultiPageForm
		{
			get { return false; }
		}

		public override bool IsLastPage
		{
			get { return true; }
		}

		public override bool ToBeProcessed
		{
			get
			{
				if (Disabled)
					return false;
				TransactionStatus status = Status;
				// Unlike the base rule, only NeverAttempted and Processing count here; Queued,
				// Committed and Failed pages report false.
				return (status == TransactionStatus.NeverAttempted || status ==TransactionStatus.Processing);
			}
		}
		
		public override bool Disabled
		{
			// A page without a pad is disabled only while the owning PageList has that setting on;
			// otherwise it stays active and reports PadMissing instead.
			get	{ return m_padMissing && PageList.PadMissingPagesDisabled; }
		}

		public override bool PadMissing
		{
			get { return !Disabled && m_padMissing; }
		}

		public override bool ToBeVisited
		{
			get { return false; }
		}

		public PageId PageId
		{
			get	{ return m_id; }
		}
		
		public IPaperPage PaperPage
		{
			get { return m_paperPage; }
		}
		
		public DateTime FirstStrokeDate
		{
			get
			{
				try
				{
					return LplsPage.MinTime;
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		public DateTime LastStrokeDate
		{
			get
			{
				try
				{
					return LplsPage.MaxTime;
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		public Int32 StrokeCount
		{
			get
			{
				try
				{
					return LplsPage.StrokeCount;
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		public Int32 RecentStrokeCount
		{
			get
			{
				try
				{
					return LplsPage.DirtyStrokeCount;
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		public String ErrorMessage
		{
			get
			{
				String errorMessage;
				// Reads and writes go through the shared lock so they do not interleave with
				// Refresh or Complete.
				lock (SyncRoot)
					errorMessage = m_errorMessage;
				return errorMessage;
			}
			set
			{
				lock (SyncRoot)
					m_errorMessage = value;
			}
		}

		public Page(PenData owner, ITransactionId id) :
		base(owner)
		{
			m_id = (PageId)id;
			m_paperPage = new PaperPage();
		}
		
		internal void Complete(ErrorCode errorCode, String errorMessage, CompletionHandler completionHandler)
		{
			// The handler is called while the owner's lock is still held.
			lock (SyncRoot)
			{
				m_errorMessage = errorMessage;
				// Succeed commits the page and anything else marks it Failed, raising
				// StatusChanged when that changes the status.
				Completed = errorCode == ErrorCode.Succeed;
				if (completionHandler != null)
					completionHandler(this, errorCode, errorMessage);
			}
		}
		
		internal static PageId BuildId(IPenPage lplsItem)
		{
			// Copies of the same page address get distinct ids through the copy number.
			return new PageId(lplsItem.PageAddress, lplsItem.CopyNumber);
		}

		#region Private members
		
		private Calbelia.Pen.Lpls.DockingEngine.IPenManager LplsPenManager
		{
			get { return (Owner.Pen as Pen).LplsPenManager; }
		}

		private IPaperManager LplsPaperManager
		{
			get { return (Owner.Pen as Pen).LplsPaperManager; }
		}

		private IPenPage LplsPage
		{
			get { return (IPenPage) LplsItem; }
		}

		private PageList PageList
		{
			get	{ return Owner as PageList;	}
		}
		
		private static TransactionStatus BuildStatus(IPenPage lplsItem)
		{
			// Any stroke not yet processed keeps the page queued.
			if (lplsItem.DirtyStrokeCount > 0)
				return TransactionStatus.Queued;
			return TransactionStatus.Committed;
		}

		private static Calbelia.Diagnostics.Log.Log	log = new Calbelia.Diagnostics.Log.Log();

		private PageId				m_id;
		private PaperPage			m_paperPage;
		private TransactionStatus	m_status;
		private bool				m_padMissing;
		private String				m_errorMessage;
	
		#endregion
	}
}
