/*
 * Added is an alias with the same value as NewTransaction, which in turn equals
 * PenDataEvent.NewTransaction.
 */
using Calbelia.Runtime.Remoting;

namespace Calbelia.Pen.Device
{
  public enum TransactionsEvent
  {
    NewTransaction = PenDataEvents.Transactions,
    Added = NewTransaction,
  }
}
