using System;
using System.Drawing;
using Calbelia.Runtime.Remoting;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.Log;
using Calbelia.Pen.Lpls;
using Calbelia.Pen.Lpls.DockingEngine;
using Calbelia.Pen.Device.Phal;
using Calbelia.Runtime.Remoting.Forms;
using System.Windows.Forms;

namespace Calbelia.Pen.Device
{
	/// <summary>
	/// Simple class to create a Device engine
	/// </summary>
	public class DeviceEngine
	{
		/// <summary>
		/// Property accessor to the static instance of the Pen Device Engine.
		/// Only one instance can exists per process.
		/// This get accesor automatiquely creates a new instance if theh Engine has not been created yet.
		/// On otherhand if an engine has already been created it returns that instance.
		/// </summary>
		public static IEngine Instance
		{
			get 
			{
				// This is the same call as Create(), so reading Instance can bring the engine into
				// being as a side effect. It is not a plain lookup.
				return (IEngine)Client.CreateObject(ServiceTypes.DeviceEngine);
			}
		}

		/// <summary>
		/// This function will create a new instance of the Device engine. If the 
		/// Engine already exist, it will return the same engine
		/// </summary>
		/// <returns>IPen Engine Interface</returns>
		public static IEngine Create() 
		{
			// Client.CreateObject is used here, not GetObject. That choice is what lets this call
			// return an existing engine or make a new one; Get() uses GetObject instead.
			return (IEngine)Client.CreateObject(ServiceTypes.DeviceEngine);
		}

		/// <summary>
		/// This function will return an instance of the Device engine. If the 
		/// engine does not exist, it will throw an Exception
		/// </summary>
		/// <returns>IPen Engine Interface</returns>
		public static IEngine Get()
		{
			// This uses GetObject rather than CreateObject. Callers that must not start an engine
			// should use this method and not Create() or Instance.
			return (IEngine)Client.GetObject(ServiceTypes.DeviceEngine);
		}

		/// <summary>
		/// This function attempts to create a new instance of the Device engine 
		/// asynchronously. If it is able to connect to the engine without timing out, 
		/// the onObject event is fired
		/// </summary>
		/// <param name="onObject">Callback routine when the Engine has been instantiated</param>
		/// <returns>Connection object</returns>
		public static Client.Connection Create(EventHandler onObject)
		{
			// This overload does not return the engine. The returned Connection stands for the
			// pending request, and the engine reaches the caller through onObject.
			return Client.CreateObject(ServiceTypes.DeviceEngine,onObject);
		}

		/// <summary>
		/// This function attempts to instantiate an instance of the Device engine 
		/// asynchronously. If the device engine exist, it will instantiate that object.
		/// If the device engine does not exist, it will throw an exception.
		/// If the function is able to connect to the get without timing out, the 
		/// onObject event is fired
		/// </summary>
		/// <param name="onObject">Callback routine when the Engine as been instantiated</param>
		/// <returns>Connection object</returns>
		public static Client.Connection Get(EventHandler onObject )
		{
			// This is the asynchronous form of Get(), so it also relies on GetObject rather than
			// creating an engine.
			return Client.GetObject(ServiceTypes.DeviceEngine, onObject);
		}
	}

	/// <summary>
	/// The Transaction that was passed in is the one that should be used because it 
	/// can be a remote object
	/// </summary>
	[Serializable]
	public class TransactionArgs : System.EventArgs
	{
		/// <summary>
		/// The reference is stored exactly as passed and is not wrapped or copied. Handlers
		/// therefore act on the same ITransaction object the engine supplied.
		/// </summary>
		private ITransaction m_transaction;

		/// <summary>
		/// The transaction type
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		/// <param name="transaction">The transaction type</param>
		public TransactionArgs(ITransaction transaction)
		{
			m_transaction = transaction;
		}

		/// <summary>
		/// Gets the transaction
		/// </summary>
		public ITransaction Transaction
		{
			get {return m_transaction;}
		}
	}

	/// <summary>
	/// List of transactions.Every object in the list that should be used can be a 
	/// remote object.
	/// </summary>
	[Serializable]
	public class TransactionsArgs : System.EventArgs
	{
		/// <summary>
		/// The array is stored as passed and returned by the property without a copy. Changing its
		/// elements from a handler changes the array the sender holds.
		/// </summary>
		private ITransaction[] m_transactions;

		/// <summary>
		/// The transaction type
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		/// <param name="transactions">Tramsaction type</param>
		public TransactionsArgs(ITransaction[] transactions)
		{
			// A null array is accepted as is, so handlers should not assume Transactions is
			// non-null.
			m_transactions = transactions;
		}

		/// <summary>
		/// Gets the transactions
		/// </summary>
		public ITransaction[] Transactions
		{
			get {return m_transactions;}
		}
	}

	/// <summary>
	/// The Subscriber that was passed in is the one that should be used because it 
	/// can be a remote object
	/// </summary>
	[Serializable]
	public class SubscriberArgs : System.EventArgs
	{
		/// <summary>
		/// The subscriber reference is kept exactly as given. Replacing it with a copy would break
		/// the rule that the passed-in object is the one to use.
		/// </summary>
		private ISubscriber m_subscriber;

		/// <summary>
		/// The subscriber.
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		/// <param name="subscriber">The Subscriber</param>
		public SubscriberArgs(ISubscriber subscriber)
		{
			m_subscriber = subscriber;
		}

		/// <summary>
		/// Gets the subscriber.
		/// </summary>
		public ISubscriber Subscriber
		{
			get {return m_subscriber;}
		}
	}

	/// <summary>
	/// The Subscribers that was passed in is the one that should be used because it 
	/// can be a remote object
	/// </summary>
	[Serializable]
	public class SubscribersArgs : System.EventArgs
	{
		/// <summary>
		/// The collection is held by reference and never copied.
		/// </summary>
		private ISubscribers m_subscribers;

		/// <summary>
		/// The subscribers.
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		/// <param name="subscribers">The subscribers</param>
		public SubscribersArgs(ISubscribers subscribers)
		{
			m_subscribers = subscribers;
		}

		/// <summary>
		/// Gets the subscribers.
		/// </summary>
		public ISubscribers Subscribers
		{
			get {return m_subscribers;}
		}
	}

	/// <summary>
	/// Communicates a synchronization completion status.
	/// </summary>
	[Serializable]
	public class SynchCompletionStatusArgs : System.EventArgs
	{
		private SynchCompletionStatus m_status;

		/// <summary>
		/// The synchronization completion status
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		/// <param name="status">The reason synchronization was complete</param>
		public SynchCompletionStatusArgs(SynchCompletionStatus status)
		{
			m_status = status;
		}

		/// <summary>
		/// Gets the synchronization completion status .
		/// </summary>
		public SynchCompletionStatus Status
		{
			get {return m_status;}
		}
	}

	/// <summary>
	/// List of page addresses. Page address is collection of characters that specify
	/// the hierarchical structure of the Correlation id of the pages.
	/// Version 1.1.0 of this SDK onwards, some changes have been made with respect 
	/// to representation and comparison of these page addresses.
	/// 
	/// The 'address space' that is exposed to the host software contains the page
	/// copies in order to provide for things like cross pad sharing with overwrite
	/// protection. Page numbers received from the pen are of the form xxxxxxxx.
	/// Page numbers exposed to the host software are of the form xxxxxxxx#yy, where
	/// #yy is a representation of the copy number. When a host provides a free-range
	/// of coordinates, it is considered to consitute copy zero of a page, and this
	/// is what would be seen/passed back to the host.
	/// 
	/// You should use the PageId structure to convert between physical and logical
	/// representation of page addresses. All methods of Pen class that return page
	/// addresses return logical addresses.
	/// </summary>
	[Serializable]
	public class PageAddressesArgs : System.EventArgs
	{
		/// <summary>
		/// These are logical addresses of the form physical#copy. Use PageId to split or build them
		/// rather than parsing the strings by hand.
		/// </summary>
		private string[] m_addresses;

		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="PageAddressesArgs"/> class with a set of
		/// page addresses.
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		/// <param name="addresses">The page addresses.</param>
		public PageAddressesArgs(string[] addresses)
		{
			// The array is stored as passed and exposed unchanged, so no copy protects the
			// caller's array from changes by handlers.
			m_addresses = addresses;
		}

		/// <summary>
		/// Gets the page addresses as an array of strings.
		/// </summary>
		public string[] Addresses
		{
			get {return m_addresses;}
		}
	}

	/// <summary>
	/// This event argument shows an errorcode
	/// </summary>
	[Serializable]
	public class LplsErrorArgs : System.EventArgs
	{
		private ErrorCode m_errorCode;

		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="LplsErrorArgs"/> class with an specified code
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		/// <param name="code"></param>
		public LplsErrorArgs(ErrorCode code)
		{
			m_errorCode = code;
		}

		/// <summary>
		/// The error code
		/// </summary>
		public ErrorCode ErrorCode
		{
			get {return m_errorCode;}
		}
	}

	/// <summary>
	/// Encapsulates an LPLS error code.
	/// </summary>
	[Serializable]
	public class PageStatusArgs: LplsErrorArgs
	{
		/// <summary>
		/// The address is kept together with the error code inherited from LplsErrorArgs, so one
		/// event can report which page a code applies to.
		/// </summary>
		private string m_address;

		/// <summary>
		/// Constructor for PageStatusArgs, a class which encapsulates the LPLS error
		/// code and the page address of a transaction. This class is used in three
		/// events dealing with transactions.
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		public PageStatusArgs(string address, ErrorCode errorCode) : base(errorCode)
		{
			m_address = address;
		}

		/// <summary>
		/// The address of the page
		/// </summary>
		public string Address
		{
			get {return m_address;}
		}
	}

	/// <summary>
	/// Communicates the <see cref="TransferMode"/>.
	/// </summary>
	[Serializable]
	public class TransferModeChangeArgs : System.EventArgs
	{
		private TransferMode m_transferMode;
		
		/// <summary>
		/// Constructor for TransferModeChange
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		public TransferModeChangeArgs(TransferMode transferMode)
		{
			m_transferMode = transferMode;
		}

		/// <summary>
		/// Read-only property.
		/// Get the transfer mode that was set.
		/// </summary>
		public TransferMode TransferMode
		{
			get {return m_transferMode;}
		}
	}

	/// <summary>
	/// Communicates the new setting of the pen's <see cref="SynchronizeWhen"/>.
	/// </summary>
	[Serializable]
	public class SynchronizeWhenChangeArgs : System.EventArgs
	{
		private SynchronizeWhen m_synchronizeWhen;

		/// <summary>
		/// Constructor for SynchronizeWhenChangeArgs
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		public SynchronizeWhenChangeArgs (SynchronizeWhen synchronizeWhen)
		{
			m_synchronizeWhen = synchronizeWhen;
		}

		/// <summary>
		/// Gets the pen's new <see cref="SynchronizeWhen"/> setting.
		/// </summary>
		public SynchronizeWhen SynchronizeWhen
		{
			get { return m_synchronizeWhen; }
		}
	}

	/// <summary>
	/// Class provides an enclosure for communicating a PenHeader object.
	/// </summary>
	[Serializable]
	public class PenArgs : System.EventArgs
	{
		/// <summary>
		/// The header and the pen interface are stored independently. PenHeader may be null while
		/// Pen is still set.
		/// </summary>
		private PenHeader m_penHeader;
		private IPen m_pen;

		/// <summary>
		/// Constructor for PenArgs
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		/// <param name="penHeader">PenHeader containing information about the pen.</param>
		/// <param name="pen">IPen interface the pen</param>
		public PenArgs(PenHeader penHeader, IPen pen)
		{
			m_penHeader = penHeader;
			m_pen = pen;
		}

		/// <summary>
		/// Read-only property.
		/// Get the PenHeader object, or null if none exists.
		/// </summary>
		public PenHeader PenHeader
		{
			get {return m_penHeader;}
		}

		/// <summary>
		/// Get the Pen interface.
		/// </summary>
		public IPen Pen
		{
			get {return m_pen;}
		}
	}

	/// <summary>
	/// Class provides an enclosure for communication of a PenHeader object that 
	/// becomes available on a docker.
	/// </summary>
	[Serializable]
	public class NewPenArgs : System.EventArgs
	{
		private IPen m_pen;
		
		/// <summary>
		/// Constructor for NewPenArgs
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		/// <param name="pen">MDI IPen</param>
		public NewPenArgs(IPen pen)
		{
			m_pen = pen;
		}

		/// <summary>
		/// Gets the MDI IPen.
		/// </summary>
		public IPen Pen
		{
			get {return m_pen;}
		}
	}

	/// <summary>
	/// Class provides an enclosure for communication of a PenHeader object that 
	/// becomes available on a docker.
	/// </summary>
	[Serializable]
	public class NewSynchronizationArgs : System.EventArgs
	{
		private ISynchronization m_synch;
		
		/// <summary>
		/// Constructor for NewSynchronizationArgs
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		/// <param name="synch">MDI Synchronization</param>
		public NewSynchronizationArgs(ISynchronization synch)
		{
			m_synch = synch;
		}

		/// <summary>
		/// Gets the MDI Synchronization.
		/// </summary>
		public ISynchronization Synchronization
		{
			get {return m_synch;}
		}
	}

	/// <summary>
	/// Encapsulates the current battery level. Battery level is measured in 
	/// percentage (%).
	/// </summary>
	[Serializable]
	public class BatteryChangeArgs : System.EventArgs
	{
		/// <summary>
		/// The value is stored without range checking. Values outside 0 to 100 pass through
		/// unchanged even though the unit is a percentage.
		/// </summary>
		private int m_capacity;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		/// <param name="capacity">Current battery capacity in (%).</param>
		public BatteryChangeArgs(int capacity)
		{
			m_capacity = capacity;
		}

		/// <summary>
		/// Current battery level.
		/// </summary>
		public int Capacity
		{
			get {return m_capacity;}
		}
	}

	/// <summary>
	/// MemoryChangeArgs provides information about memory on the pen where 
	/// strokedata and other transactions currently reside.
	/// </summary>
	[Serializable]
	public class MemoryChangeArgs : System.EventArgs
	{
		/// <summary>
		/// Both counts are stored as given. Nothing here ties FreeStrokeLevel and StrokesUsed
		/// together or checks that either is non-negative.
		/// </summary>
		private int m_strokesUsed;
		private int m_freeStrokeLevel;		

		/// <summary>
		/// Constructor for MemoryChangeArgs.
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		/// <param name="freeStrokeLevel">Number of strokes that can currenty be stored.</param>
		/// <param name="strokesUsed">Number of strokes currently stored.</param>
		public MemoryChangeArgs(int freeStrokeLevel, int strokesUsed)
		{
			// Note the parameter order: the free level comes first and the used count second. This
			// is the reverse of the field declaration order, so positional callers must match it.
			m_freeStrokeLevel = freeStrokeLevel;
			m_strokesUsed = strokesUsed;
		}
	
		/// <summary>
		/// Number of free strokes.
		/// </summary>
		public int FreeStrokeLevel
		{
			get {return m_freeStrokeLevel;}
		}

		/// <summary>
		/// Number of used strokes.
		/// </summary>
		public int StrokesUsed
		{
			get {return m_strokesUsed;}
		}
	}

	/// <summary>
	/// This class facilitates the transport of a DateTime object.
	/// </summary>
	[Serializable]
	public class ClockSetArgs : System.EventArgs
	{
		private DateTime m_clock;

		/// <summary>
		/// Constructor for ClockSetArgs
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		/// <param name="clock">The DateTime object to be communicated</param>
		public ClockSetArgs(DateTime clock)
		{
			m_clock = clock;			
		}

		/// <summary>
		/// The DateTime object being communicated.
		/// </summary>
		public DateTime Clock
		{
			get {return m_clock;}
		}
	}

	/// <summary>
	/// This class facilitates the transport of an event indicating that a 
	/// password has been set or that it has been cleared.
	/// </summary>
	[Serializable]
	public class PasswordChangeArgs : System.EventArgs
	{
		/// <summary>
		/// A single flag covers both outcomes. True means a password is now set and false means it
		/// was cleared.
		/// </summary>
		private bool m_passwordSet;
		
		/// <summary>
		/// Constructor for PasswordSetArgs.
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		/// <param name="passwordSet">True when anew password has been
		/// successfully set.</param>
		public PasswordChangeArgs(bool passwordSet)
		{
			m_passwordSet = passwordSet;
		}

		/// <summary>
		/// True when a password has been set and not cleared.
		/// </summary>
		public bool IsPasswordSet
		{
			get {return m_passwordSet;}
		}
	}

	/// <summary>
	/// This class facilitates the transport of the string containing the OwnerInfo 
	/// built into a pen.
	/// </summary>
	[Serializable]
	public class OwnerInfoChangeArgs : System.EventArgs
	{
		private string m_info;

		/// <summary>
		/// Constructor for OwnerInfoChangeArgs
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		public OwnerInfoChangeArgs(string info)
		{
			m_info = info;
		}

		/// <summary>
		/// The string containing the pen's owner info.
		/// </summary>
		public string OwnerInfo
		{
			get {return m_info;}
		}
	}

	/// <summary>
	/// This class facilitates the transport of the string containing the friendly 
	/// name built into a pen.
	/// </summary>
	[Serializable]
	public class FriendlyNameChangeArgs : System.EventArgs
	{
		private string m_name;

		/// <summary>
		/// Constructor for FriendlyNameChangeArgs
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		public FriendlyNameChangeArgs(string name)
		{
			m_name = name;
		}

		/// <summary>
		/// The string containing the pen's friendly name.
		/// </summary>
		public string FriendlyName
		{
			get {return m_name;}
		}
	}

	/// <summary>
	/// A host software can stop a data synchronization by subscribing to the 
	/// prepared for synch event, and setting a flag to false.
	/// </summary>
	[Serializable]
	public class AllowStartSynchArgs : System.EventArgs
	{
		/// <summary>
		/// The decision is carried by the IQuery object, not by a field of this class. A handler's
		/// answer only takes effect through that shared query.
		/// </summary>
		private IQuery m_query;

		/// <summary>
		/// The constructor for StartSynch. This is usually delivered to the subscribers 
		/// of StartSynch event. If the host software wishes to stop the 
		/// StartSynch operation, it should set this flag to false.
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		/// <param name="query">Host software should set this query to false, if 
		/// the start synch process needs to be stopped.</param>
		public AllowStartSynchArgs(IQuery query)
		{
			// The query is kept by reference, so a value set on it by any handler is seen by
			// whoever created these args.
			m_query = query;
		}

		/// <summary>
		/// This is the query, where the host software, should set the value 
		/// to false, to stop the synchronization.
		/// </summary>
		public IQuery Query
		{
			get {return m_query;}
		}
	}

	/// <summary>
	/// Host software may use this to take control over the synchronization after all 
	/// pertinent information has been extracted from the pen, but before the 
	/// settings are updated in the pen.
	/// </summary>
	[Serializable]
	public class AllowCompleteSynchArgs: AllowStartSynchArgs
	{
		/// <summary>
		/// The constructor for CompletingSynch.
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		/// <param name="query">Host software should set this flag, if synchronization 
		/// has to stopped. This is set by default to true, and the pen is synchronized. 
		/// If this flag is set to false, it effectively stops further processesing of 
		/// synchronization process.</param>
		public AllowCompleteSynchArgs(IQuery query) : base(query)
		{
		}
	}

	/// <summary>
	/// Host software may use this to take control over the update of the pen database 
	/// with overwrite protection enabled. Stop the process by setting the Continue flag
	/// to false.
	/// </summary>
	[Serializable]
	public class TransactionsProgressArgs: TransactionsArgs
	{
		/// <summary>
		/// This field hides nothing in the base class. The base holds the whole array, and this
		/// field holds the single item currently being processed.
		/// </summary>
		private ITransaction m_transaction;
		private int m_progress;
		
		/// <summary>
		/// The constructor for TransactionsProgress.
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		/// <param name="transactions"></param>
		/// <param name="transaction">The current transaction being processed.</param>
		/// <param name="progress">The progress of transaction processing.</param>
		public TransactionsProgressArgs(ITransaction[] transactions, 
			ITransaction transaction, int progress) : base(transactions)
		{
			m_transaction = transaction;
			m_progress = progress;
		}

		/// <summary>
		/// The current transaction being processed.
		/// </summary>
		public ITransaction Transaction
		{
			get {return m_transaction;}
		}

		/// <summary>
		/// The progress of transaction processing.
		/// </summary>
		public int Progress
		{
			get {return m_progress;}
		}
	}

	/// <summary>
	/// Host software may use this to take control over the update of the pen database 
	/// with copy protection enabled. Stop the process by setting the continue flag to 
	/// false.
	/// </summary>
	[Serializable]
	public class AllowTemplateUpdateArgs : System.EventArgs
	{
		/// <summary>
		/// As with AllowStartSynchArgs, the outcome is read back from the shared IQuery after
		/// handlers run.
		/// </summary>
		private IQuery m_query;

		/// <summary>
		/// Constructor for AllowTemplateUpdateArgs
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		/// <param name="query">True if the host wishes to continue the update, false
		/// otherwise</param>
		public AllowTemplateUpdateArgs(IQuery query)
		{
			m_query = query;
		}

		/// <summary>
		/// Gets the query. At the end of the event delegate, set its value to 
		/// true to continue, or false to stop template updates.
		/// </summary>
		public IQuery Query
		{
			get {return m_query;}
		}
	}

	/// <summary>
	/// This indicates whether this is a local copy or a prepare to update operation
	/// </summary>
	[Serializable]
	public class TemplateUpdateStartedArgs : System.EventArgs
	{
		/// <summary>
		/// True marks a local copy and false marks a prepare-for-update of the pen.
		/// </summary>
		private bool m_localUpdate;
		
		/// <summary>
		/// This is true when it is a local copy, false when it is a
		/// prepare for update of the Pen
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		/// <param name="localUpdate">This is true when it is a local copy, false when it is a
		/// prepare for update of the Pen</param>
		public TemplateUpdateStartedArgs(bool localUpdate)
		{
			m_localUpdate = localUpdate;
		}
	
		/// <summary>
		/// Get the LocalUpdate flag
		/// </summary>
		public bool LocalUpdate { get {return m_localUpdate;} }
	}

	/// <summary>
	/// This reports the status of the pen template update.
	/// </summary>
	[Serializable]
	public class TemplateUpdateDoneArgs: LplsErrorArgs
	{
		/// <summary>
		/// Status completion value. ErrorCode.Ok if complete or 
		/// ErrorCode.Aborted if aborted, ErrorCode.Timeout.
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		public TemplateUpdateDoneArgs(ErrorCode status)
			: base(status)
		{
		}
	}
	
	/// <summary>
	/// This indicates whether this is a local copy or a prepare to update operation
	/// </summary>
	[Serializable]
	public class LocalCopyStartedArgs : System.EventArgs
	{
		private int m_strokeCount;
		
		/// <summary>
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		/// <param name="strokeCount">Number of strokes to attempt to copy</param>
		public LocalCopyStartedArgs(int strokeCount)
		{
			m_strokeCount = strokeCount;
		}
	
		/// <summary>
		/// Get the total number of strokes to be copied
		/// </summary>
		public int StrokeCount 
		{ 
			get {return m_strokeCount;} 
		}
	}

	/// <summary>
	/// This indicates the progress, in terms of the number of transactions done
	/// </summary>
	[Serializable]
	public class LocalCopyProgressArgs : System.EventArgs
	{
		private int m_strokesReceived;
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		/// <param name="strokesReceived">Number of strokes currently received</param>
		public LocalCopyProgressArgs(int strokesReceived)
		{
			m_strokesReceived = strokesReceived;
		}
	
		/// <summary>
		/// Get the current number of strokes copied
		/// </summary>
		public int StrokesReceived { get {return m_strokesReceived;} }
	}

	/// <summary>
	/// This reports the status of the local pen memory copy
	/// </summary>
	[Serializable]
	public class LocalCopyDoneArgs : LplsErrorArgs
	{
		/// <summary>
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		/// <param name="status">Status completion value. ErrorCode.Ok if complete or 
		/// ErrorCode.Aborted if aborted, ErrorCode.Timeout</param>
		public LocalCopyDoneArgs(ErrorCode status) : base(status)
		{
		}
	}

	/// <summary>
	/// The interface provides the method 
	/// <see cref="IPen.StartPadDownload"/> to perform the download from the 
	/// LPLS access pad to the pen.
	/// </summary>
	[Serializable]
	public class AllowPadDownloadArgs : System.EventArgs
	{
		/// <summary>
		/// The handler's continue or stop decision is written into this shared query object.
		/// </summary>
		private IQuery m_query;

		/// <summary>
		/// Constructor for AllowPadDownloadArgs
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		/// <param name="query">True if the host wishes to continue the download, false
		/// otherwise</param>
		public AllowPadDownloadArgs(IQuery query)
		{
			m_query = query;
		}

		/// <summary>
		/// Gets the query. At the end of the event delegate, set its value to 
		/// true to continue, or false to stop pad downloads.
		/// </summary>
		public IQuery Query
		{
			get {return m_query;}
		}
	}

	/// <summary>
	/// Communicates the result of a pad download operation.
	/// </summary>
	[Serializable]
	public class PadDownloadDoneArgs: LplsErrorArgs
	{
		/// <summary>
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		/// <param name="status">The status of the operation.</param>
		public PadDownloadDoneArgs(ErrorCode status) : base(status)
		{
		}
	}

	/// <summary>
	/// Communicates the fact that a data synchronization has started and 
	/// is now in a state where it is about to begin the actual data transfer.
	/// </summary>
	[Serializable]
	public class SubscribersStartedArgs : System.EventArgs
	{
		/// <summary>
		/// Subscribers and transactions are held side by side, both by reference, so a handler sees
		/// the same objects as the sender.
		/// </summary>
		private ISubscribers m_subscribers;
		private ITransaction[] m_transactions;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		/// <param name="subscribers">List of subscribers</param>
		/// <param name="transactions">List of transactions</param>
		public SubscribersStartedArgs(ISubscribers subscribers, 
			ITransaction[] transactions)
		{
			m_subscribers = subscribers;
			m_transactions = transactions;
		}

		/// <summary>
		/// The ISubscribers.
		/// </summary>
		public ISubscribers Subscribers
		{
			get {return m_subscribers;}
		}

		/// <summary>
		/// The ITransactions.
		/// </summary>
		public ITransaction[] Transactions
		{
			get {return m_transactions;}
		}
	}


	/// <summary>
	/// Communicates the result of a subscriber progress operation.
	/// </summary>
	[Serializable]
	public class SubscribersProgressArgs : SubscribersArgs
	{
		/// <summary>
		/// The error code lives in this class because SubscribersArgs has none. It reports the
		/// result for the single subscriber named here.
		/// </summary>
		private ISubscriber m_subscriber;
		private ErrorCode m_errorCode;
		/// <summary>
		/// Zero or negative means the total page count is unknown. It must not be read as a real
		/// amount of progress.
		/// </summary>
		private int m_progress;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		/// <param name="subscribers">Ice.Subscribers</param>
		public SubscribersProgressArgs(ISubscribers subscribers, ISubscriber subscriber, 
			ErrorCode errorCode, int progress) : base(subscribers)
		{
			m_subscriber = subscriber;
			m_errorCode = errorCode;
			m_progress = progress;
		}

		/// <summary>
		/// The ISubscriber.
		/// </summary>
		public ISubscriber Subscriber
		{
			get {return m_subscriber;}
		}

		/// <summary>
		/// The error code
		/// </summary>
		public ErrorCode ErrorCode
		{
			get {return m_errorCode;}
		}

		/// <summary>
		/// The progress, in total number of pages. This number is
		/// set to zero or negative if total number of pages for the application is 
		/// not known.
		/// </summary>
		public int Progress
		{
			get {return m_progress;}
		}
	}

	/// <summary>
	/// Csource provides data for events raised by <see cref="Source"/>.
	/// </summary>
	[Serializable]
	public class NotifyCategoryArgs : System.EventArgs
	{
		private string m_category;

		/// <summary>
		/// Class constructor
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		/// <param name="category">The name of the category in which the event occurred.</param>
		public NotifyCategoryArgs(string category)
		{
			m_category = category;
		}

		/// <summary>
		/// Gets the name of the category in which the event occurred.
		/// </summary>
		public string Category
		{
			get {return m_category;}
		}
	}

	/// <summary>
	/// Source provides data for the DataApplication event.
	/// </summary>
	[Serializable]
	public class NotifyDataApplicationArgs : NotifyCategoryArgs
	{
		/// <summary>
		/// The field is typed as object, so callers have to cast it themselves. The stored type is
		/// not fixed by this class.
		/// </summary>
		private object m_addresses;
		private int m_syncId;
		
		/// <summary>
		/// Constructor for the Source class.
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		/// <param name="category">The category.</param>
		/// <param name="addresses">The page addresses.</param>
		/// <param name="syncId">The current synchronization id.</param>
		public NotifyDataApplicationArgs(
			string category, object addresses, int syncId) 
			: base(category)
		{
			m_addresses = addresses;
			m_syncId = syncId;
		}

		/// <summary>
		/// Gets the page addresses of the notes.
		/// </summary>
		public object Addresses
		{
			get {return m_addresses;}
		}

		/// <summary>
		/// Gets the current id of the synchronization.
		/// </summary>
		public int SyncId
		{
			get {return m_syncId;}
		}
	}

	/// <summary>
	/// DataReceiver provides data for the NewData event.
	/// </summary>
	[Serializable]
	public class NotifyDataReceiverArgs : NotifyCategoryArgs
	{
		/// <summary>
		/// Data is an untyped object. Its real type depends on the category that raised the event.
		/// </summary>
		private object m_data;
		
		/// <summary>
		/// Constructor for the DataReceiverArgs class.
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		/// <param name="category">Name of the category in which the event occurred.</param>
		/// <param name="data">The object to be sent.</param>
		public NotifyDataReceiverArgs(string category, object data) 
			: base(category)
		{
			m_data = data;
		}

		/// <summary>
		/// Gets the object containing the new data.
		/// </summary>
		public object Data
		{
			get {return m_data;}
		}
	}
	
	/// <summary>
	/// This class extends EventArgs to carry the list of the current limited application
	/// and its complete service name. This can be used to identify the application
	/// and the synchronization service that has been invoked.
	/// </summary>
	[Serializable]
	public class LimitedApplicationArgs : System.EventArgs
	{
		private string m_currentService;
		private string m_completeService;

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		/// <param name="completeService">The Complete Service. This does not have
		/// limit according to the application specified.</param>
		/// <param name="currentService">Current service. The limited service goes here, if 
		/// the current synchronization is performed with a subscriber that allows only 
		/// a certain set of categories. If there are no limits in the current synchronization,
		/// the value will be the same as the CompleteService</param>
		public LimitedApplicationArgs(string completeService, string currentService)
		{
			// The arguments arrive as complete then current, which is the reverse of the field
			// order. Keep that in mind when calling positionally.
			m_completeService = completeService;
			m_currentService = currentService;
		}

		/// <summary>
		/// This is the current service in use. This will be the same as
		/// the CompleteService if there are no subscribers that limit the categories being 
		/// notified. If there are limits in the synchronization, the limited service goes here.
		/// </summary>
		public string CurrentService 
		{ 
			get {return m_currentService;} 
		}

		/// <summary>
		/// This is the full service available for synchronization. 
		/// This CompleteService is the full service name, without 
		/// any limits being enforced by any subscribers
		/// </summary>
		public string CompleteService 
		{ 
			get {return m_completeService;} 
		}
	}

	
	/// <summary>
	/// This class extends the EventArgs for the DataReady event to send the 
	/// information describing the transactions.
	/// </summary>
	[Serializable]
	public class DataReadyArgs: System.EventArgs
	{
		/// <summary>
		/// The flag tells fresh pen data apart from data that was already held. Transactions lists
		/// the items that will be synchronized.
		/// </summary>
		private bool m_recentData;
		private ITransaction[] m_transactions;

		/// <summary>
		/// Contructor for the DataReady event
		/// </summary>
		/// <remarks>
		/// This constructor is used internally by the system. It should not be used
		/// by client code.
		/// </remarks>
		/// <param name="recentData">Returns true if </param>
		/// <param name="transactions">List of transactions that will be synchronized</param>
		public DataReadyArgs(bool recentData, ITransaction[] transactions)
		{
			// Both values are stored unchanged, and the array is not copied.
			m_recentData = recentData;
			m_transactions = transactions;
		}

		/// <summary>
		/// Indicates whether the data is stale data or it freshly extracted from the 
		/// pen
		/// </summary>
		public bool RecentData
		{
			get{return m_recentData;}
		}

		/// <summary>
		/// List of the transactions that are ready to be synchronized
		/// </summary>
		public ITransaction[] Transactions
		{
			get{return m_transactions;}
		}
	}
}
