/*
 * Runs recognition of a pen file in the background and reports the outcome to a caller's handler.
 * UpdateRecognition queues the private Recognize method through an asynchronous delegate, carrying
 * the file name and handler in a NotificationData object. When Recognize finishes,
 * RecognizedResults reads that object back, collects the boolean result with EndInvoke and raises
 * the handler with a RecognizedEventArgs. Recognize loads the document, runs Controller.Process on
 * each page that has dirty areas, and saves the document. The single instance comes from Instance;
 * its constructor starts the shared engine if it is not running, and Dispose stops that engine and
 * clears the instance.
 */
using System;

namespace Calbelia.Pen.HandwritingRecognition
{
  public class AsyncController : System.IDisposable
  {
    #region Public Methods

    #region UpdateRecognition

    /// <summary>
    /// Launch delayed segmentation and recognition.
    /// </summary>
    /// <param name="fileName">Name of the Calbelia Pen file to recognize.</param>
    /// <param name="handler">Event to call when processing is complete.</param>
    public void UpdateRecognition(string fileName, RecognizedEventHandler handler)
    {
      System.AsyncCallback asyncCallBack = new System.AsyncCallback(RecognizedResults);
      // The delegate is created once and reused by later calls; Dispose sets it back to null.
      if( null == m_asyncDelegate )
      {
        m_asyncDelegate = new RecognizingAsyncDelegate(Recognize);
      }
      // Returns at once while Recognize runs on a thread pool thread; the NotificationData becomes
      // ar.AsyncState, the only way RecognizedResults learns the file name and handler.
      m_asyncDelegate.BeginInvoke(fileName, asyncCallBack, new NotificationData(fileName, handler));
    }

    #endregion

    #region RecognizedResults

    /// <summary>
    /// Notify the callback if processing is complete.
    /// </summary>
    /// <param name="ar">Asynchronous processing result.</param>
    /// <remarks>
    /// The callback's <c>OneWayAttribute</c> is very important because:
    /// - We don't care if RecognizedResults fails
    /// - It prevents the dreaded exception: "This path could not be found."
    /// </remarks>
    [System.Runtime.Remoting.Messaging.OneWayAttribute]
    public void RecognizedResults(System.IAsyncResult ar)
    {
      // Runs on the worker thread after Recognize returns; with no handler, the result is not
      // collected and nothing is raised.
      RecognizedEventHandler recognizedEvent = ((NotificationData)ar.AsyncState).Handler;
      if( null != recognizedEvent )
      {
        string fileName = ((NotificationData)ar.AsyncState).FileName;
        // EndInvoke must be called on the delegate that started the call, so it is taken from the
        // AsyncResult; if Recognize threw, EndInvoke rethrows that exception here.
        RecognizingAsyncDelegate asyncDelegate = (RecognizingAsyncDelegate)((System.Runtime.Remoting.Messaging.AsyncResult)ar).AsyncDelegate;
        recognizedEvent(this, new RecognizedEventArgs(fileName, asyncDelegate.EndInvoke(ar)));
      }
    }

    #endregion

    #endregion

    #region Private Methods

    #region Recognize

    private bool Recognize(string fileName)
    {
      // Lowers the worker thread's priority so recognition yields to other work.
      System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.BelowNormal;
      // Serializes runs of this method on the single instance, so two queued files are not loaded
      // or processed at the same time here.
      lock( this )
      {
        // When the engine did not start, nothing is done and the result is still true.
        if( IsEngineStarted )
        {
          Calbelia.Pen.Ink.HandwrittenData.IDocumentSerialization ds = Calbelia.Pen.Ink.HandwrittenData.DocumentSerializerFactory.Create();
          Calbelia.Pen.Ink.HandwrittenData.IDocument document = null;

          // Load
          try
          {
            document = ds.Load(fileName);
          }
          catch( Calbelia.Pen.Ink.Sdk.PenFileLoadException e )
          {
            Log.Error("Load({0}) failed: {1}", e.FileName, e.Message);
            return false;
          }

          // A null document also yields true.
          if( null != document )
          {
            // The first pass only decides whether any page needs work, so a document with no dirty
            // area is neither processed nor saved.
            bool isDocumentNotChecked = false;

            foreach( Calbelia.Pen.Ink.HandwrittenData.IPage page in document.Pages )
            {
              Controller.RecognitionType recognition = GetNeededRecognitionType(page);
              if( Controller.RecognitionType.None != recognition )
              {
                // Still some recognition bits which should be recognized on this page
                // alse, document will be saved
                isDocumentNotChecked = true;
                break;
              }
            }

            if( isDocumentNotChecked )
            {
              foreach( Calbelia.Pen.Ink.HandwrittenData.IPage page in document.Pages )
              {
                Controller.RecognitionType recognition = GetNeededRecognitionType(page);
                if( Controller.RecognitionType.None != recognition )
                {
                  // Still some recognition bits which should be recognized on this page
                  try
                  {
                    // A failure on any page returns false at once, and pages already processed in
                    // memory are not saved.
                    Controller.Process(page, recognition);
                  }
                  catch( System.Exception e )
                  {
                    Log.Error("Recognition failed: {0}", e.Message);
                    return false;
                  }
                }
              }

              // Save
              try
              {
                // Saves to the document's FullName, not to the fileName that was passed in.
                ds.Save(document.FullName, document);
              }
              catch( Calbelia.Pen.Ink.Sdk.PenFileSaveException e )
              {
                Log.Error("Save({0}) failed: {1}", e.FilePath, e.Message);
                return false;
              }
            }
          }
        }
      }

      return true;
    }

    #endregion

    #region GetNeededRecognitionType

    /// <summary>
    /// Combines the flags of dirty areas: a page with one dirty IsolatedCharacterList area and one
    /// dirty CursiveHandwriting area gives 1 | 2 = 3, IsolatedCharactersAndCursiveHandwriting; a
    /// page whose areas are all clean gives None.
    /// </summary>
    private Controller.RecognitionType GetNeededRecognitionType(Calbelia.Pen.Ink.HandwrittenData.IPage page)
    {
      Controller.RecognitionType recognitionType = Controller.RecognitionType.None;
      foreach( Calbelia.Pen.Ink.HandwrittenData.IArea area in page.Areas )
      {
        if( area.RecognitionDirty )
        {
          if( area.EnumType == Calbelia.Pen.Ink.HandwrittenData.AreaType.IsolatedCharacterList )
          {
            recognitionType |= Controller.RecognitionType.IsolatedCharacters;
          }
          if( area.EnumType == Calbelia.Pen.Ink.HandwrittenData.AreaType.CursiveHandwriting )
          {
            recognitionType |= Controller.RecognitionType.CursiveHandwriting;
          }
        }
      }

      return recognitionType;
    }

    #endregion

    #endregion

    #region Constructors / Destructor

    /// <summary>
    /// An engine that is already running is used as it is; otherwise it is started here.
    /// </summary>
    private AsyncController()
    {
      // Short-circuits so StartEngine is called only when no engine is running; Recognize checks
      // the stored result before doing any work.
      m_isEngineStarted = Controller.IsRunning || Controller.StartEngine();
    }

    #endregion

    #region System.IDisposable

    #region Instance

    public static AsyncController Instance 
    {
      get
      {
        // Created on first access; after Dispose clears m_instance, the next access builds a new
        // instance, which starts the engine again.
        if( null == m_instance )
        {
          return (m_instance = new AsyncController());
        }
        else
        {
          return m_instance;
        }
      }
    }

    #endregion

    #region Dispose

    /// <summary>
    /// Respect the System.IDisposable design.
    /// IDisposable should be called externally thanks to the using(){} construction.
    /// </summary>
    public void Dispose()
    {
      // Stops the engine held by the static Controller, which affects every other user of
      // Controller, not just this instance.
      if( Controller.IsRunning )
      {
        Controller.StopEngine();
      }
      m_isEngineStarted = false;
      m_asyncDelegate = null;
      m_instance = null;
    }

    #endregion

    #endregion

    #region Properties

    #region IsEngineStarted

    protected bool IsEngineStarted
    {
      get
      {
        return m_isEngineStarted;
      }
    }

    #endregion

    #region Log

    protected static Calbelia.Diagnostics.Log.Log Log
    {
      get
      {
        if( null == m_log )
        {
          return (m_log = new Calbelia.Diagnostics.Log.Log());
        }
        else
        {
          return m_log;
        }
      }
    }

    #endregion

    #endregion

    #region Private Fields

    private static AsyncController m_instance = null;
    private bool m_isEngineStarted = false;
    private RecognizingAsyncDelegate m_asyncDelegate = null;
    protected static Calbelia.Diagnostics.Log.Log m_log = null;

    #endregion

    #region Private Enums, Structs, Inner Classes

    // Linking notification info to be sent to the callback
    internal class NotificationData
    {
      /// <summary>
      /// A null handler is accepted and makes RecognizedResults skip the notification.
      /// </summary>
      public NotificationData(string fileName, RecognizedEventHandler handler)
      {
        m_fileName = fileName;
        m_handler = handler;
      }

      public string FileName
      {
        get
        {
          return m_fileName;
        }
      }
      public RecognizedEventHandler Handler
      {
        get
        {
          return m_handler;
        }
      }

      private readonly string m_fileName;
      private readonly RecognizedEventHandler m_handler;
    }

    #endregion
  }
}
