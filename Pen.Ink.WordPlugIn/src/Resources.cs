// --- Using directives

using System;
using System.Reflection;
using Calbelia.Resources;
using Calbelia.Resources.Core;


namespace Calbelia.Pen.Ink.PlugIns.Word
{

  #region Class Resources

  /// <summary>
  /// Language accessor.
  /// </summary>
  internal class Resources
  {

    #region Methods

    /// <summary>
    ///  .ctor.  
    /// </summary>
    static Resources()
    {
      // The stack is built once per process from this assembly's embedded tables and lives until
      // Close is called.
      m_stack = new ResourceStack(Assembly.GetExecutingAssembly(), false);
    }

    /// <summary>
    /// Closes the Manager
    /// </summary>
    public static void Close()
    {
      // After this call every property here fails, since the stack is never rebuilt.
      m_stack.Dispose();
    }
    #endregion

    #region Properties

    /// <summary>
    /// Gets the manager for the current local table.
    /// </summary>
    public static IResourceTable Manager
    {
      get
      {
        return m_stack;
      }
    }

    /// <summary>
    /// Gets the manager for the base local table.
    /// </summary>
    public static IResourceTable Base
    {
      get
      {
        return m_stack.BaseTable;
      }
    }

    /// <summary>
    /// Gets a resource of type <see cref="String"/> associated with Key FileName.
    /// </summary>
    public static string FileName
    {
      get
      {
        // Looks up the current table, not Base, so the result follows the active language.
        return Manager.GetString("FileName");
      }
    }

    #endregion

    #region Data

    private static ResourceStack m_stack;

    #endregion
  }
  #endregion
}
