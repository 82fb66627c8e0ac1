/*
 * Defines the editor view's two external events as named values of a type-safe enumeration built
 * on UserControlEvents. The command executor compares incoming event kinds against these values
 * when it links and unlinks handlers.
 */
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events ;
using Calbelia.Diagnostics.DesignByContract ;

namespace Calbelia.Pen.DocumentEditor
{
  /// <summary>
  /// The DocumentEditorViewEvents class implements the concrete type-safe enumaration of the external events 
  /// that the document editor view raises.
  /// </summary>
  public class DocumentEditorViewEvents : UserControlEvents
  {
    #region Private interface

    ///<summary>DocumentModified event name.</summary>
    private static string DOCUMENT_MODIFIED = "DocumentModified";
    
    /// <summary>
    /// Name string for the selection-changed value; each getter passes its name to
    /// TypeSafeEnum.GetValue.
    /// </summary>
    private static string  SELECTION_CHANGED = "SelectionChanged";
    
    #endregion

    #region Protected interface & implementation

    /// <summary>
    /// Protected, so new values can only come from this class or a subclass; the name is handed to
    /// the base.
    /// </summary>
    protected DocumentEditorViewEvents(string eventName)
        : base(eventName)
    {

    }

    #endregion

    #region Public interface & implementation

    public static DocumentEditorViewEvents DocumentModified
    {
      get
      {
        // Resolves the value by name and by this type on every read, then casts it to the concrete
        // class.
        return (DocumentEditorViewEvents)TypeSafeEnum.GetValue(DOCUMENT_MODIFIED, typeof(DocumentEditorViewEvents));
      }
    }

    public static DocumentEditorViewEvents SelectionChanged
    {
      get
      {
        return (DocumentEditorViewEvents)TypeSafeEnum.GetValue(SELECTION_CHANGED, typeof(DocumentEditorViewEvents));
      }
    }
    #endregion

  }
}
