using System;
using LplsLib;
using Calbelia.Runtime.Remoting;

namespace Calbelia.Pen.Device
{
	/// <summary>
	/// This enumeration provides the different synchronization strategies. If you request
	/// "Ask", then the user will be prompted for confirmation, 
	/// Note that ImmediateSilent is only available if the caller has been equipped with a
	/// special fingerprint.
	/// </summary>
	public enum PenSynchronizeWhen
	{
		/// <summary>
		/// The numeric values may be passed across the remoting boundary, so keep them stable when
		/// reordering.
		/// </summary>
		Ask = 0,
		ImmediateSilent = 1,
		Later = 2,
		ImmediateVerbose = 3
	}

	/// <summary>
	/// The enumeration that defines the notion of "new book change" possibilities.
	/// </summary>
	public enum PenTransferMode
	{
		/// <summary>
		/// Copy the strokes from the pen and add them to the strokes that are already
		/// stored on the PC.
		/// </summary>
		Copy = 0,

		/// <summary>
		/// Move the strokes from the pen's storage to the PC, meaning that the pen's
		/// storage will be empty when the operation ends. The strokes previously existing
		/// on the PC are kept and remain in the data store.
		/// </summary>
		Move = 1
	}

	/// <summary>
	/// An enumeration that defines the possible behaviour when transaction pages are
	/// synchronized.
	/// </summary>
	public enum TransactionsDisplayMode
	{
		/// <summary>
		/// Individual notifications for each transaction are only given
		/// if the host application didn't handle the data processing.
		/// </summary>
		IfRequired = 0,

		/// <summary>
		/// Always provide notifications for each transaction, even if the owner
		/// application is capable of handling these transactions.
		/// </summary>
		Always = 1,

		/// <summary>
		/// Never provide notifications for each transaction, even if the owner
		/// application is capable of handling these transactions.
		/// </summary>
		Never = 2
	}

	/// <summary>
	/// The EventArgs descendant class used when a new transaction is created on the
	/// PC.
	/// </summary>
	[Serializable]
	public class NewTransactionArgs : EventArgs
	{
		/// <summary>
		/// Event args are marked Serializable. Every field type must also serialize or marshal, or
		/// raising the event across the remoting boundary fails.
		/// </summary>
		private ITransaction m_transaction;

		public NewTransactionArgs(ITransaction transaction)
		    : base()
		{
			m_transaction = transaction;
		}

		public ITransaction Transaction
		{
			get { return m_transaction; }
		}
	}

	/// <summary>
	/// This class specifies how the notion of completion takes place,
	/// whether it's an outcome success or an error.
	/// </summary>
	[Serializable]
	public class SynchCompletedArgs : EventArgs
	{
		private SynchCompletionStatus m_status;

		/// <summary>
		/// This is the base for the download, outbox and page-list completion args. Handlers can
		/// read Status from any of them through this type.
		/// </summary>
		public SynchCompletedArgs(SynchCompletionStatus status)
		    : base()
		{
			m_status = status;
		}

		public SynchCompletionStatus Status
		{
			get { return m_status; }
		}
	}

	/// <summary>
	/// The EventArgs descendant class used when downloading has finished.
	/// </summary>
	[Serializable]
	public class DownloadDoneArgs : SynchCompletedArgs
	{
		public DownloadDoneArgs(SynchCompletionStatus status)
		    : base(status)
		{
		}
	}

	/// <summary>
	/// Raised before upload begins, with every transaction queued in the outbox.
	/// </summary>
	[Serializable]
	public class OutboxStartedArgs : EventArgs
	{
		private ITransaction[] m_items;

		public OutboxStartedArgs(ITransaction[] items)
		    : base()
		{
			m_items = items;
		}

		public ITransaction[] Items
		{
			get { return m_items; }
		}
	}

	/// <summary>
	/// The EventArgs descendant class used when uploading has finished.
	/// </summary>
	[Serializable]
	public class OutboxDoneArgs : SynchCompletedArgs
	{
		public OutboxDoneArgs(SynchCompletionStatus status)
		    : base(status)
		{
		}
	}

	/// <summary>
	/// The EventArgs descendant class used when uploading progress has been made.
	/// </summary>
	[Serializable]
	public class OutboxProgressArgs : EventArgs
	{
		private ITransaction m_item;
		private int m_processed;

		/// <summary>
		/// processed is passed through unchanged. No range is checked here.
		/// </summary>
		public OutboxProgressArgs(ITransaction item, int processed)
		    : base()
		{
			m_item = item;
			m_processed = processed;
		}

		public ITransaction Item
		{
			get { return m_item; }
		}

		public int Processed
		{
			get { return m_processed; }
		}
	}

	/// <summary>
	/// The EventArgs descendant class used when uploading progress has been made.
	/// It applies only for the current transaction item.
	/// </summary>
	[Serializable]
	public class OutboxItemStartedArgs : EventArgs
	{
		private ITransaction m_item;

		public OutboxItemStartedArgs(ITransaction item)
		    : base()
		{
			m_item = item;
		}

		public ITransaction Item
		{
			get { return m_item; }
		}
	}


	/// <summary>
	/// Signals that the page list has been retrieved, which can lead to the AllowTemplateDownload
	/// query.
	/// </summary>
	[Serializable]
	public class PageListDoneArgs : SynchCompletedArgs
	{
		public PageListDoneArgs(SynchCompletionStatus status)
		    : base(status)
		{
		}
	}

	/// <summary>
	/// The EventArgs descendant class to invoke when the framework for adopting a service
	/// needs to know whether the template should be downloaded or not. Something asynchronous
	/// may occur between the time the event is received, and when the asynchronous return
	/// method corresponding to the PageListDone method is called asynchronously. As the
	/// host control for instance may have to presesnt a user interface that get caller's input
	/// asynchronously. Since the QueryCanceledEvent is generic for any long lasting asynchronous
	/// call initiated by this control, the caller must be prepared to cancel and deal with
	/// the QueryCanceled event arrival.
	/// </summary>
	[Serializable]
	public class AllowTemplateDownloadArgs : EventArgs
	{
		/// <summary>
		/// The host answers through this query, possibly later. It must also handle cancellation of
		/// the query.
		/// </summary>
		private IQuery m_query;

		public AllowTemplateDownloadArgs(IQuery query)
		    : base()
		{
			m_query = query;
		}

		public IQuery Query
		{
			get { return m_query; }
		}
	}

	/// <summary>
	/// Carries a raw LplsLib code. Error.GetDescription can turn it into display text.
	/// </summary>
	[Serializable]
	public class StorageHandlerErrorArgs : EventArgs
	{
		private LplsLib.ErrorCodes m_code;

		public StorageHandlerErrorArgs(ErrorCodes code)
		    : base()
		{
			m_code = code;
		}

		public ErrorCodes ErrorCode
		{
			get { return m_code; }
		}
	}

	/// <summary>
	/// pageCount is passed through unchanged. No range is checked here.
	/// </summary>
	[Serializable]
	public class NotifyApplicationStartedArgs : EventArgs
	{
		private int m_pageCount;

		public NotifyApplicationStartedArgs(int pageCount)
		    : base()
		{
			m_pageCount = pageCount;
		}

		public int PageCount
		{
			get { return m_pageCount; }
		}
	}

	/// <summary>
	/// Addresses is typed as object, so handlers must cast it to whatever the raiser supplies.
	/// </summary>
	[Serializable]
	public class NotifyArgs : EventArgs
	{
		private string m_category;
		/// <summary>
		/// The field name is misspelled but it is private. The public name is Addresses.
		/// </summary>
		private object m_adresses;
		/// <summary>
		/// Identifies the sync run the notification belongs to. Index is its position within that
		/// run.
		/// </summary>
		private int m_syncID;
		private int m_index;

		public NotifyArgs(string category, object addresses, int syncID, int index)
		    : base()
		{
			m_category = category;
			m_adresses = addresses;
			m_syncID = syncID;
			m_index = index;
		}

		public string Category
		{
			get { return m_category; }
		}

		public Object Addresses
		{
			get { return m_adresses; }
		}

		public int SyncID
		{
			get { return m_syncID; }
		}

		public int Index
		{
			get { return m_index; }
		}
	}

	[Serializable]
	public class NotifyPagesProgressArgs : EventArgs
	{
		private string[] m_adresses;

		public NotifyPagesProgressArgs(string[] addresses)
		    : base()
		{
			m_adresses = addresses;
		}

		public string[] Addresses
		{
			get { return m_adresses; }
		}
	}

	/// <summary>
	/// Reuses the error-code field of StorageHandlerErrorArgs for the outcome of an application
	/// run, and adds which ProgID handled which service.
	/// </summary>
	[Serializable]
	public class NotifyApplicationProgressArgs : StorageHandlerErrorArgs
	{
		private string m_progid;
		private string m_service;

		public NotifyApplicationProgressArgs(ErrorCodes errorCode, string progid, string service)
		    : base(errorCode)
		{
			m_progid = progid;
			m_service = service;
		}

		public string ProgId
		{
			get { return m_progid; }
		}

		public string Service
		{
			get { return m_service; }
		}
	}

	/// <summary>
	/// Lists the page addresses left unprocessed because no application handled them.
	/// </summary>
	[Serializable]
	public class MissingApplicationArgs : EventArgs
	{
		private string[] m_uncompletedAddresses;

		public MissingApplicationArgs(string[] uncompletedAddresses)
		    : base()
		{
			m_uncompletedAddresses = uncompletedAddresses;
		}

		public string[] UncompletedAddresses
		{
			get { return m_uncompletedAddresses; }
		}
	}
}
