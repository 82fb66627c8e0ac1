using System.Collections;

namespace Calbelia.Pen.Lpls.DockingEngine
{
    /// <summary>
    /// A platform collection of transactions (the outbox items or the pages of a pen): the device
    /// engine only enumerates it.
    /// </summary>
    public interface ITransactions : IEnumerable
    {
    }
}
