using System;

namespace Calbelia.Runtime {

  /// <summary>
  /// Delegate for events concerning items in the cache.
  /// </summary>
  /// <param name="item">Item being added or removed</param>
  public delegate void ItemHandler(object item);

  /// <summary>
  /// Common cache for most objects that use Disposable pattern.
  /// </summary>
  public interface ICache : IDisposable {
  
    /// <summary>
    /// Event fired when an object is externally added to the cache.
    /// </summary>
    event ItemHandler ItemRegistered;

    /// <summary>
    /// Event fired when an object is externally removed from the cache.
    /// </summary>
    event ItemHandler ItemUnregistered;

    /// <summary>
    /// Sets and gets the current size of cache.
    /// </summary>
    int MaxSize { 
      // Count and MaxSize together decide when NextItemToBeRemoved is reclaimed.
      get; 
      set; 
    }

    /// <summary>
    /// Gets number of items in cache.
    /// </summary>
    int Count { 
      get; 
    }

    /// <summary>
    /// Determines if an item is in the cache.
    /// </summary>
    /// <param name="item">Item to analyze</param>
    /// <returns>True if item is in cache, otherwise false.</returns>
    bool Contains(object item);

    /// <summary>
    /// Gets the next item that would be killed
    /// if a new item is created.
    /// </summary>
    object NextItemToBeRemoved {
      get;
    }

    /// <summary>
    /// Clears the cache of all items.  This does not invoke Dispose
    /// on the items.
    /// </summary>
    void Clear();

    /// <summary>
    /// Registers an object with the cache.
    /// </summary>
    /// <param name="item">Disposable object</param>
    void AddItem(object item);

    /// <summary>
    /// Unregisters an item with the cache.
    /// </summary>
    /// <param name="item">Enlisted item</param>
    void RemoveItem(object item);
  }

}
