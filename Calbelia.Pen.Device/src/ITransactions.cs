/*
 * Declares an enumerable set of transactions that supports adding and removing one or many items,
 * lookup by id and clearing. Its array properties are named after ITransaction's status flags.
 */
using System.Collections;
using Calbelia.Pen.Device;
using Calbelia.Runtime.Remoting;

namespace Calbelia.Pen.Device
{
  public interface ITransactions
    : IEventSender, IEnumerable
  {
    IEngine Engine { get; }
    ITransaction[] Items { get; }

    ITransaction[] Disabled { get; }
    ITransaction[] PadMissing { get; }
    ITransaction[] ToBeProcessed { get; }
    ITransaction[] Processed { get; }
    ITransaction[] ToBeVisited { get; }
    ITransaction[] NotCompleted { get; }
    ITransaction[] NotDeleted { get; }

    void Add(ITransaction item);
    void Add(ITransaction[] items);
    void Remove(ITransaction item);
    void Remove(ITransaction[] items);

    ITransaction Get(ITransactionId id);

    void Clear();
  }
}
