namespace Calbelia.Pen.Organizer
{
  using Calbelia.Pen.DocumentEditor;
  using System;
  using Calbelia.Pen.Ink.HandwrittenData;
  using System.Windows.Forms;
  using System.Drawing;
  using Calbelia.UI.Extensions;
  using Calbelia.PlugIns.Core.Runtime;
  using Calbelia.Pen.Ink.Sdk;
  using IDocument = Calbelia.Pen.Ink.HandwrittenData.IDocument;
  using System.Drawing.Printing;

  using System.Drawing.Imaging;
  /// <summary>
  /// Interface required by ItemListView. A View must implement such an interface
  /// if it needs to show a ItemListView
  /// </summary>
  public interface IOrganizerView : IWin32Window
  {
    #region IWiew methods

    /////////////////////////////////////////////////////////////////////////
    // IWiew methods
    /////////////////////////////////////////////////////////////////////////

    /// <summary>
    /// Shows the window.
    /// </summary>
    void Show();

    /// <summary>
    /// Refresh the window.
    /// </summary>
    void Refresh();

    /// <summary>
    /// Close the window.
    /// </summary>
    void Close();

    /// <summary>
    /// Gets or sets the cursor.
    /// </summary>
    Cursor Cursor { get; set; }

    /// <summary>
    /// Gets or sets window state.
    /// </summary>
    FormWindowState WindowState { get; set; }
    /// <summary>
    /// get or Set the Size
    /// </summary>
    System.Drawing.Size Size { get; set; }
    /// <summary>
    /// Get or Set the Location
    /// </summary>
    System.Drawing.Point Location { get; set; }
    #endregion

    #region IItemListView methods

    /////////////////////////////////////////////////////////////////////////
    // IItemListView methods
    /////////////////////////////////////////////////////////////////////////

    /// <summary>
    /// Begin update (freeze) the view
    /// </summary>
    void BeginUpdate();

    /// <summary>
    /// End update (unfreeze) the view
    /// </summary>
    void EndUpdate();

    /// <summary>
    /// Separate from Refresh, which only repaints the window. This is meant to bring menus,
    /// toolbars and panes back in line with the current state. Calls may fall between BeginUpdate
    /// and EndUpdate.
    /// </summary>
    void RefreshUserInterface();

    /// <summary>
    /// Gets main menu.
    /// </summary>
    System.Windows.Forms.Menu MainMenu { get; }

    /// <summary>
    /// Gets the file menu.
    /// </summary>
    System.Windows.Forms.Menu FileMenu { get; }

    /// <summary>
    /// Gets the edit menu.
    /// </summary>
    System.Windows.Forms.Menu EditMenu { get; }

    /// <summary>
    /// Gets the view menu.
    /// </summary>
    System.Windows.Forms.Menu ViewMenu { get; }

    /// <summary>
    /// Gets the format menu.
    /// </summary>
    System.Windows.Forms.Menu FormatMenu { get; }

    /// <summary>
    /// Gets the actions menu.
    /// </summary>
    System.Windows.Forms.Menu ActionsMenu { get; }

    /// <summary>
    /// Gets the tools menu.
    /// </summary>
    System.Windows.Forms.Menu ToolsMenu { get; }

    /// <summary>
    /// Gets the help menu.
    /// </summary>
    System.Windows.Forms.Menu HelpMenu { get; }

    /// <summary>
    /// The signature matches System.EventHandler, so an implementation can be subscribed straight
    /// to a plugin-host event. It runs on whatever thread raises that event.
    /// </summary>
    void OnPluginsHooked(object sender, EventArgs e);
    /// <summary>
    /// Called when [plugin menu item added].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="PluginMenuItemAddedEventArgs"/> instance containing the event data.</param>
    void OnPluginMenuItemAdded(object sender, PluginMenuItemAddedEventArgs e);
    /// <summary>
    /// Gets the main tool bar.
    /// </summary>
    /// <value>The main tool bar.</value>
    IMainToolBar MainToolBar { get; }

    /// <summary>
    /// Gets or sets a value indicating whether [status bar visible].
    /// </summary>
    /// <value><c>true</c> if [status bar visible]; otherwise, <c>false</c>.</value>
    bool StatusBarVisible { get; set; }

    /// <summary>
    /// A Windows Forms StatusBarPanel, so this assumes the classic StatusBar control rather than a
    /// StatusStrip. It is get-only; callers change its text, not the panel itself.
    /// </summary>
    StatusBarPanel ContextualHelpPanel { get; }

    /// <summary>
    /// The pane that shows folders. It is get-only, so the view owns its lifetime.
    /// </summary>
    IFolderPane FolderPane { get; }

    /// <summary>
    /// The pane whose display follows a NavigationPaneStyle value.
    /// </summary>
    INavigationPane NavigationPane { get; }

    /// <summary>
    /// The embedded editor for the active document. It is get-only and owned by the view.
    /// </summary>
    IDocumentEditorView DocumentEditor { get; }

    /// <summary>
    /// The toolbar with the rotate buttons. Its Visible flag can be toggled apart from the main
    /// toolbar.
    /// </summary>
    ISelectionToolBar SelectionToolBar { get; }
    #endregion
    #region IView Properties
    /// <summary>
    /// Gets or sets the title.
    /// </summary>
    string Title { get; set; }
    /// <summary>
    /// When true, all folders are shown, not just the current selection's branch. Setting it is
    /// expected to update the folder pane.
    /// </summary>
    bool ViewAllFolders { get; set; }
    /// <summary>
    /// When true, the preview shows two pages side by side instead of one.
    /// </summary>
    bool TwoPagePreview { get; set; }
    /// <summary>
    /// Write-only: callers can hand the view a repository, but nothing can read it back through
    /// this interface. Code that needs the repository must keep its own reference.
    /// </summary>
    IRepository Repository { set; }
    /// <summary>
    /// Gets or sets the active document.
    /// </summary>
    IDocument ActiveDocument { get; set; }
    /// <summary>
    /// Gets the selected documents.
    /// </summary>
    IDocument[] SelectedDocuments { get; }
    #endregion
    #region IView methods

    /// <summary>
    /// Adds the document.
    /// </summary>
    /// <param name="document">The document.</param>
    void AddDocument(IDocument document);

    /// <summary>
    /// Removes the document.
    /// </summary>
    /// <param name="document">The document.</param>
    void RemoveDocument(IDocument document);

    /// <summary>
    /// Clears the current document container.
    /// </summary>
    void ClearCurrentDocumentContainer();

    #endregion Methods

    /// <summary>
    /// Shows an error message into the user interface.
    /// </summary>
    /// <param name="message">The error message.</param>
    /// <param name="title">The message box title.</param>
    /// <returns>A dialog box result</returns>
    Calbelia.UI.Extensions.DialogBoxResult ShowErrorMessage(string message, string title);

    /// <summary>
    /// Shows a simple message into the user interface with a DialogBoxButton.Yes and a DialogBoxButton.No button.
    /// </summary>
    /// <param name="message">The error message.</param>
    /// <param name="title">The message box title.</param>
    /// <returns>A dialog box result</returns>
    Calbelia.UI.Extensions.DialogBoxResult ShowSimpleQuestionMessage(string message, string title);

    /// <summary>
    /// Shows an exclamation message into the user interface.
    /// </summary>
    /// <param name="message">The error message.</param>
    /// <param name="title">The message box title.</param>
    /// <returns>A dialog box result</returns>
    Calbelia.UI.Extensions.DialogBoxResult ShowExclamationMessage(string message, string title);

    /// <summary>
    /// Shows a message into the user interface with a DialogBoxButton.Yes, a
    /// DialogBoxButton.No and a DialogBoxButton.Cancel button.
    /// </summary>
    /// <param name="message">The error message.</param>
    /// <param name="title">The message box title.</param>
    /// <returns>A dialog box result</returns>
    Calbelia.UI.Extensions.DialogBoxResult ShowPositiveIterativeQuestionMessage(string message, string title);

    /// <summary>
    /// Gets the file to save.
    /// </summary>
    /// <returns>A filename</returns>
    string GetFileToSave(string fileName);

    /// <summary>
    /// Gets the file to open.
    /// </summary>
    /// <returns>A filename</returns>
    string GetFileToOpen();

    /// <summary>
    /// Gets the folder.
    /// </summary>
    /// <returns>A filename</returns>
    string GetFolder();
  }

  /// <summary>
  /// The kind of Selection tools bar
  /// </summary>
  public interface ISelectionToolBar
  {
    /// <summary>
    /// Exposed as a raw ToolBarButton so callers can enable or disable it, or compare it against
    /// the clicked button in a ToolBar click handler.
    /// </summary>
    ToolBarButton ToolBarButtonRotateLeft { get; }

    /// <summary>
    /// Same use as the rotate-left button, for the other direction.
    /// </summary>
    ToolBarButton ToolBarButtonRotateRight { get; }

    /// <summary>
    /// Hiding the toolbar does not disable its buttons; callers that depend on that must check this
    /// flag.
    /// </summary>
    bool Visible { get; set; }
  }

  /// <summary>
  /// Opens the software configuration property page. Implementations decide whether it is modal.
  /// </summary>
  public interface ISoftwareConfigurationClient
  {
    /// <summary>
    /// Opens the property page.
    /// </summary>
    void Show();
  }

  /// <summary>
  /// The interface of the software configuration control
  /// </summary>
  public interface ISoftwareConfiguration
  {
    /// <summary>
    /// The interface of the callback
    /// </summary>
    void SoftwareConfigurationChanged(object sender, EventArgs args);

    /// <summary>
    /// Gets the control itself
    /// </summary>
    Control Control
    {
      // Get-only: the host places this control in its own layout, while the implementer keeps
      // ownership of it.
      get;
    }
  }
  /// <summary>
  /// Defines synchronizing properties.
  /// </summary>
  public interface ISynchronizerClient : IDisposable
  {
    /// <summary>
    /// Starts synchronizer.
    /// </summary>
    void Start();
    /// <summary>
    /// Stops synchronizer.
    /// </summary>
    void Stop();
    /// <summary>
    /// Restarts synchronizer.
    /// </summary>
    void ReStart();
  }

  /// <summary>
  /// Describes one of the possible ways of displaying the documents
  /// </summary>
  public enum NavigationPaneStyle
  {
    /// <summary>
    /// Not specified.
    /// </summary>
    None = -1,

    /// <summary>
    /// Inbox.
    /// </summary>
    Inbox = 0,

    /// <summary>
    /// All.
    /// </summary>
    All,

    /// <summary>
    /// Search.
    /// </summary>
    Search,

    /// <summary>
    /// Unfilled.
    /// </summary>
    Unfilled,

    /// <summary>
    /// User documents.
    /// </summary>
    User,

    /// <summary>
    /// Trash.
    /// </summary>
    Trash,

    /// <summary>
    /// Counting up from Inbox = 0, this member has the value 6. Persisted or cast integer values
    /// depend on the member order, so new styles go at the end. None (-1) lies outside the 0-based
    /// range on purpose, so a plain index check can reject it.
    /// </summary>
    Forms
  }
}
