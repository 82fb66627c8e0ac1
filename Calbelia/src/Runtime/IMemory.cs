namespace Calbelia.Runtime {

  /// <summary>
  /// Implementing object keeps track of how much memory it resides in.
  /// </summary>
  public interface IMemory {

    /// <summary>
    /// Sets and gets the estimated size of this object at runtime.
    /// </summary>
    long CurrentSizeInBytes { 
      // The three size properties describe one quantity; for example 2048 bytes is 2 kilobytes and
      // 1 megabyte is 1024 kilobytes, if the usual 1024 factor is used.
      get; 
      set; 
    }

    /// <summary>
    /// Gets or sets (in bytes) the estimated size of this
    /// object in kilobytes.
    /// </summary>
    double CurrentSizeInKiloBytes { 
      get; 
      set; 
    }

    /// <summary>
    /// Gets or sets (in kilobytes) the estimated size of this
    /// object in megabytes.
    /// </summary>
    double CurrentSizeInMegaBytes { 
      get; 
      set; 
    }
  }

}
