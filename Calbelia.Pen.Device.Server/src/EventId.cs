using Calbelia.Runtime.Remoting;

namespace Calbelia.Pen.Device.Server
{
	/// <summary>
	/// The event ids the transaction log subscribes to on the pen, its pen data and its
	/// transactions.
	/// </summary>
	internal class EventId
	{
		public const int PenDocked = (int)PenEvent.Docked;
		public const int PenDataReady = (int)PenEvent.DataReady;
		public const int PenBatteryChanged = (int)PenEvent.BatteryChange;
		public const int PenFriendlyNameChanged = (int)PenEvent.FriendlyNameChange;
		public const int PenMemoryChanged = (int)PenEvent.MemoryChange;
		public const int PenUndocked = (int)PenEvent.Undocked;
		public const int PenDataNewTransaction = (int)PenDataEvent.NewTransaction;
		public const int TransactionProcessing = (int)TransactionEvent.Processing;
		public const int TransactionProcessed = (int)TransactionEvent.Processed;
		public const int TransactionStateChanged = (int)TransactionEvent.StateChanged;
		public const int Disposing = (int)EventSenderEvent.Disposing;
	}
}
