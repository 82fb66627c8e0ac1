/*
 * Declares a keyed unit of work for an ActivationQueue: Run and Removed take the queue, Completed
 * and Canceled take a context, and Status can be read and written.
 */
namespace Calbelia.Threading {
  public interface IActivationItem {

    void Run(
      ActivationQueue queue
      );

    void Completed(
      object context
      );

    void Canceled(
      object context,
      bool isCurrent
      );

    void Removed(
      ActivationQueue queue
      );

    /// <summary>
    /// Gets the identification key for this item.
    /// </summary>
    object Key { 
      get; 
    }

    ActivationItemStatus Status {
      get;
      set;
    }
  }

  public delegate void WorkActivationHandler();
}
