/*
 * Connects the document editor view's controller notifications to the command framework, so that a
 * document change or a selection change can trigger commands. Each link or unlink call handles one
 * control and event pair. The two event kinds defined for the editor view are wired to the
 * controller's DocumentModified and SelectionChanged notifications, and every other kind goes to
 * the base executor. When a notification fires, the matching handler hands it to
 * AttemptCommandExecution, tagged with the event kind that caused it.
 */
using System;
using Calbelia.CommandManagement.Events;
using Calbelia.CommandManagement ;
using Calbelia.CommandManagement.Executors ;
using Calbelia.Diagnostics.DesignByContract ;
using Calbelia.Notifications ;

namespace Calbelia.Pen.DocumentEditor
{
  public class DocumentEditorViewCommandExecutor : UserControlCommandExecutor
  {
    #region Protected interface

    /// <summary>
    /// Both preconditions must hold before the as cast below, because that cast yields null for any
    /// object that is not an IDocumentEditorView.
    /// </summary>
    protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
    {
      #region Require

      Require.IsTrue(controlInstance!=null ,"controlInstance", typeof(ArgumentNullException));
      Require.IsTrue(controlInstance is IDocumentEditorView);

      #endregion

      if (eventType == DocumentEditorViewEvents.DocumentModified)
      {
        IDocumentEditorView view = controlInstance as IDocumentEditorView;
        NotificationHandler handler = new NotificationHandler(OnDocumentModified);
        // Removing before adding leaves a single subscription even if this pair is linked twice. A
        // new delegate for the same method on this instance compares equal to the one added
        // earlier, so the removal finds it.
        view.Controller.DocumentModified-=handler;
        view.Controller.DocumentModified+=handler;
      }
      else if (eventType == DocumentEditorViewEvents.SelectionChanged)
      {
        IDocumentEditorView view = controlInstance as IDocumentEditorView;
        NotificationHandler handler = new NotificationHandler(OnSelectionChanged);
        view.Controller.SelectionChanged-=handler;
        view.Controller.SelectionChanged+=handler;
      }
      else
      {
        base.LinkEventHandlerForControlEventPair(controlInstance, eventType);  // always call the base's the method to insure that all created events are linked.
      }
    }

    protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
    {
      #region Require

      Require.IsTrue(controlInstance!=null ,"controlInstance", typeof(ArgumentNullException));
      Require.IsTrue(controlInstance is IDocumentEditorView);

      #endregion

      if (eventType == DocumentEditorViewEvents.DocumentModified)
      {
        IDocumentEditorView view = controlInstance as IDocumentEditorView;
        NotificationHandler handler = new NotificationHandler(OnDocumentModified);
        // The removal works even though this is a new delegate instance, because delegate equality
        // matches the handler that was created at link time.
        view.Controller.DocumentModified-=handler;
      }
      else if (eventType == DocumentEditorViewEvents.SelectionChanged)
      {
        IDocumentEditorView view = controlInstance as IDocumentEditorView;
        NotificationHandler handler = new NotificationHandler(OnSelectionChanged);
        view.Controller.SelectionChanged-=handler;
      }
      else
      {
        base.UnlinkEventHandlerForControlEventPair(controlInstance, eventType);  // always call the base's the method to insure that all created events are unlinked.
      }
    }

    protected virtual void OnDocumentModified(object sender, NotificationEventArgs e)
    {
      // Passes the sender and arguments through unchanged, along with the event kind that fired.
      Require.IsTrue(sender is IDocumentEditorView);
      AttemptCommandExecution(sender, e, DocumentEditorViewEvents.DocumentModified);
    }

    protected virtual void OnSelectionChanged(object sender, NotificationEventArgs e)
    {
      Require.IsTrue(sender is IDocumentEditorView);
      AttemptCommandExecution(sender, e, DocumentEditorViewEvents.SelectionChanged);
    }

    #endregion
  }
}
