namespace Calbelia.Pen.Ink.PlugIns.Outlook
{
  using System.Reflection;
  using Calbelia.Resources;

  /// <summary>
  /// Specifies the common resources for the all modules.
  /// </summary>
  public class Resources
  {
    // Handles all the ressource strings.
    private static ResourceStack m_stack;

    /// <summary>
    /// Loads the resource stack.
    /// </summary>
    static Resources()
    {
      // The resources are loaded from this assembly once, the first time the class is used.
      m_stack = new ResourceStack( Assembly.GetExecutingAssembly(), false );
    }

    /// <summary>
    /// Closes the resource stack.
    /// </summary>
    public static void Close()
    {
      // After Close, Manager and Base return the disposed stack.
      m_stack.Dispose();
    }

    /// <summary>
    /// Exports the file manager.
    /// </summary>
    public static IResourceTable Manager
    {
      get
      {
        return m_stack;
      }
    }

    /// <summary>
    /// Exports the base resource table.
    /// </summary>
    public static IResourceTable Base
    {
      get
      {
        return m_stack.BaseTable;
      }
    }

    /// <summary>
    /// Gets the file name.
    /// </summary>
    public static string FileName
    {
      get
      {
        // Resolved through the resource stack by key on every access.
        return Manager.GetString( "FileName" );
      }
    }
  }
}
