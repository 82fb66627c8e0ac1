using System;

using Calbelia.Pen.Ink;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.Lexicons;
using Calbelia.Collections;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Log;

namespace Calbelia.Pen.HandwritingRecognition
{
  /// <summary>
  /// Gate for all handwriting recognition.
  /// </summary>
  /// <remarks>
  /// This class is the gate between the logic of the Calbelia Pen™ device
  /// and the services of a handwriting recognition chosen by CALBELIA
  /// at first but in the future this class will manage several engines
  /// allowing the client to request a specific engine.
  /// </remarks>
  /// \ingroup HWR
  public sealed class Controller
  {

    #region Enums

    /// <summary>
    /// Default is an alias of VisionObjects, so both compare equal.
    /// </summary>
    public enum EngineIdType
    {
      VisionObjects,
      Default = VisionObjects
    }

    /// <summary>
    /// Recognition mask to parametrized the RecognizeText jobs.
    /// </summary>
    /// <remarks>
    /// The several recognition types driven by masks are:
    /// \li None: useful if you call only IQ,
    /// \li IsolatedCharacters: most simple specific isolated charcters recognition,
    /// \li CursiveHandwriting: advanced cursive handwriting recognitions,
    /// \li IsolatedCharactersAndCursiveHandwriting: most classical recognition for exchanges.
    /// </remarks>
    public enum RecognitionType
    {
      /// <summary>
      /// Values are bit flags; IsolatedCharactersAndCursiveHandwriting equals IsolatedCharacters |
      /// CursiveHandwriting.
      /// </summary>
      None = 0,
      IsolatedCharacters = 1,
      CursiveHandwriting = 2,
      IsolatedCharactersAndCursiveHandwriting = 3
    }
    #endregion

    /// <summary>
    /// Closes the engine. You should not forget to call this method after using the engine.
    /// </summary>
    /// \attention You should <b>not</b> forget to call StopEngine before exiting your application.
    /// This is mandatory to release memory eventually allocated by the recognition engine used.
    public static void Close()
    {
      Controller.Close(EngineIdType.VisionObjects);
    }


    /// <summary>
    /// Closes theengine. You should not forget to call this method after using the engine.
    /// </summary>
    /// <param name="id">Identifier of the type of engine to close.</param>
    /// \attention You should <b>not</b> forget to call StopEngine before exiting your application.
    /// This is mandatory to release memory eventually allocated by the recognition engine used.
    public static void Close(EngineIdType id)
    {
      RecognizerFactory.Close(id);
    }
    #region StartEngine / StopEngine

    /// <summary>
    /// Starts the the specified engine by the identifier.
    /// </summary>
    /// <returns><c>true</c> if engine starts successfully, <c>false</c> otherwise.</returns>
    public static bool StartEngine()
    {
      return StartEngine(EngineIdType.VisionObjects);
    }

    /// <summary>
    /// Starts the the specified engine by the identifier.
    /// </summary>
    /// <param name="id">Identifier of the type of engine to start.</param>
    /// <returns><c>true</c> if engine starts successfully, <c>false</c> otherwise.</returns>
    public static bool StartEngine(EngineIdType id)
    {
      // The lexicon manager is obtained before any engine is created, so it exists even when
      // starting fails.
      LexiconsManager.GetManager();
      if( null == m_recognizer )
      {
        // First start: the adapter is kept even when StartEngine returns false, so a later call
        // retries on the same adapter.
        m_recognizer = RecognizerFactory.Create(id);
        return m_recognizer.StartEngine();
      }

      // Same engine already chosen: starting again only if it is not running, so repeated calls
      // are harmless.
      if( m_recognizer.Id == id )
      {
        return m_recognizer.IsRunning || m_recognizer.StartEngine();
      }

      // A different engine may replace the current one only while the current one is stopped.
      if( ! m_recognizer.IsRunning )
      {
        m_recognizer = RecognizerFactory.Create(id);
        return m_recognizer.StartEngine();
      }

      log.Error("StartEngine(id='{0}') failed: engine with id='{1}' is already running", id, m_recognizer.Id);
      return false;
    }

    /// <summary>
    /// Starts a specified recognition backend.
    /// </summary>
    /// <param name="recognizer">The newly started recognition backend.</param>
    /// <returns><c>true</c> if engine starts successfully, <c>false</c> otherwise.</returns>
    /// <remarks>
    /// This function should only be used by test programs that are designed to test
    /// alternative or future recognition backends.
    /// </remarks>
    public static bool StartEngine(RecognizerAdapter recognizer)
    {
      // Only allowed before any engine has been created; a second injection breaks the
      // precondition.
      Require.IsTrue(m_recognizer == null);
      m_recognizer = recognizer;
      return m_recognizer.StartEngine();
    }

    /// <summary>
    /// Stops the active handwriting recognition engine.
    /// </summary>
    /// <remarks>You should not forget to call this method after using the engine.</remarks>
    /// \attention You should <b>not</b> forget to call this method before exiting your application.\n
    /// This is mandatory to release memory eventually allocated by the recognition engine used.
    public static void StopEngine()
    {
      // A stopped but non-null adapter is kept, so a later StartEngine with the same id reuses it.
      if( IsRunning )
      {
        m_recognizer.StopEngine();
        m_recognizer = null;
      }
    }
    #endregion

    #region IsEngineStarted

    /// <summary> 
    /// Gets a value indicating whether the engine is started.
    /// </summary>
    /// <value>
    /// <c>true</c> if engine is started, <c>false</c> otherwise.
    /// </value>
    public static bool IsRunning
    {
      get
      {
        return m_recognizer != null && m_recognizer.IsRunning;
      }
    }
    #endregion EngineStarted
    #region EngineId

    /// <summary> 
    /// Gets the engine's ID.
    /// </summary>
    /// <value>
    /// The engine's ID. 
    /// </value>
    public static EngineIdType EngineId
    {
      get
      {
        // When no engine is active, a fresh adapter is built just to answer; it is not stored or
        // started.
        RecognizerAdapter recognizer = (m_recognizer != null) ? m_recognizer : RecognizerFactory.Create();
        return recognizer.Id;
      }
    }
    #endregion EngineId

    #region EngineVersion

    /// <summary> 
    /// Gets the engine's version.
    /// </summary>
    /// <value> 
    /// The engine's version. 
    /// </value>
    public static string EngineVersion
    {
      get
      {
        RecognizerAdapter recognizer = (m_recognizer != null) ? m_recognizer : RecognizerFactory.Create();
        return recognizer.Version;
      }
    }
    #endregion EngineVersion
    #region Recognize

    /// <summary>
    /// Recognizes text contained in a stroke list in an area (global or local)
    /// according to a specified recognition mask.
    /// </summary>
    /// <param name="page">The logical digital page</param>
    /// <remarks>
    /// As default settings, it does not care about bounding box size.
    /// </remarks>
    public static void Process(IPage page)
    {
      Process(page, RecognitionType.IsolatedCharactersAndCursiveHandwriting);
    }

    /// <summary>
    /// Recognizes text contained in a stroke list in an area (global or local)
    /// according to a specified recognition mask but excepting strokes listed
    /// as excluded.
    /// </summary>
    /// <param name="page">The logical digital page</param>
    /// <param name="excludedStrokes">Strokes which should not be recognized.</param>
    /// <remarks>
    /// As default settings, it does not care about bounding box size.
    /// </remarks>
    public static void Process(IPage page, IStroke[] excludedStrokes)
    {
      Process(page, RecognitionType.IsolatedCharactersAndCursiveHandwriting, excludedStrokes);
    }

    /// <summary>
    /// Recognizes text contained in an area according to a specified recognition mask.
    /// </summary>
    /// <param name="page">The logical digital page</param>
    /// <param name="recognitionMask">Recognition mask.</param>
    public static void Process(IPage page, RecognitionType recognitionMask)
    {
      Process(page, recognitionMask, new IStroke[] { });
    }

    /// <summary>
    /// Recognizes text contained in an area according to a specified recognition mask,
    /// but excepting strokes listed as excluded.
    /// </summary>
    /// <param name="page">The logical digital page</param>
    /// <param name="recognitionMask">Recognition mask.</param>
    /// <param name="excludedStrokes">Strokes which should not be recognized.</param>
    public static void Process(IPage page, RecognitionType recognitionMask, IStroke[] excludedStrokes)
    {
      // All recognition entry points require a running engine; calling before StartEngine breaks
      // the precondition.
      Require.IsTrue(IsRunning);
      if( (recognitionMask & RecognitionType.IsolatedCharacters) != 0 )
      {
        m_recognizer.RecognizeIcrFields(page);
      }
      // Cursive recognition is skipped silently when the adapter cannot handle it, even if the
      // mask asks for it.
      if( (recognitionMask & RecognitionType.CursiveHandwriting) != 0 && m_recognizer.HandlesCursiveHandwriting )
      {
        m_recognizer.RecognizeCursiveHandwriting(page, excludedStrokes);
      }
    }
    #endregion

    #region ProcessCustomField

    /// <summary>
    /// Recognizes a string contained in an array of ink elements delimited according to the specified content type.
    /// </summary>
    /// <param name="strokes">Array of strokes to recognize.</param>
    /// <param name="page">The digital page logical structure containing strokes (used only for bounding box).</param>
    /// <param name="contentType">Content type of the expected string.</param>
    /// <returns>The recognized string.</returns>
    /// <remarks>For character spacing, call RecognizeText(strokes, page, characterWidth, sizeOfMinimalCharacter).</remarks>
    public static IRecognitionSegment Process(IStroke[] strokes, IPage page, ContentType contentType)
    {
      Require.IsTrue(IsRunning);
      return m_recognizer.RecognizeCustomField(strokes, page, contentType);
    }

    /// <summary>
    /// Recognizes a string contained in an array of ink elements delimited according to the specified content type.
    /// </summary>
    /// <param name="strokes">Array of strokes to recognize.</param>
    /// <param name="page">The digital page logical structure containing strokes (used only for bounding box)</param>
    /// <param name="contentType">Content type of the expected string.</param>
    /// <param name="segment">Segmentation isolation.</param>
    /// <returns>The recognized string.</returns>
    public static string Process(IStroke[] strokes, IPage page, ContentType contentType, IRecognitionSegment segment)
    {
      Require.IsTrue(IsRunning);
      return m_recognizer.RecognizeCustomField(strokes, page, contentType, segment);
    }

    /// <summary>
    /// Recognizes a string specifically defined by a regular expression contained in an array of strokes.
    /// </summary>
    /// <param name="strokes">Array of strokes to recognize.</param>
    /// <param name="page">The digital page logical structure containing strokes (used only for bounding box)</param>
    /// <param name="contentType">Content type of the expected string.</param>
    /// <param name="regExp">Find algorithm expressed as regular expression.</param>
    /// <returns>The recognized segmentation of the string.</returns>
    public static IRecognitionSegment Process(IStroke[] strokes, IPage page, ContentType contentType, string regExp)
    {
      Require.IsTrue(IsRunning);
      return m_recognizer.RecognizeCustomField(strokes, page, contentType, regExp);
    }
    #endregion

    # region ProcessTag

    /// <summary>
    /// Recognizes a tag included into a regex tag definition contained in an array of strokes.
    /// </summary>
    /// <param name="strokes">Array of stroke to recognize.</param>
    /// <param name="page">The digital page logical structure containing strokes (used only for bounding box).</param>
    /// <param name="definedTags">Find algorithm expressed as regular expression.</param>
    /// <returns>The recognized segmentation of the tag.</returns>
    public static IRecognitionSegment ProcessTag(IStroke[] strokes, IPage page, StringSet definedTags)
    {
      Require.IsTrue(IsRunning);
      return m_recognizer.RecognizeTag(strokes, page, definedTags);
    }

    #endregion

    # region ProcessSeparator

    /// <summary>
    /// Recognizes a separator contained in an array of strokes.
    /// </summary>
    /// <param name="strokes">Array of stroke to recognize.</param>
    /// <param name="page">The digital page logical structure containing strokes (used only for bounding box).</param>
    /// <returns>The recognized separator.</returns>
    public static string ProcessSeparator(IStroke[] strokes, IPage page)
    {
      Require.IsTrue(IsRunning);
      return m_recognizer.RecognizeSeparator(strokes, page);
    }

    #endregion

    # region ProcessOneDigit

    /// <summary>
    /// Recognizes a separator contained in an array of strokes.
    /// </summary>
    /// <param name="strokes">Array of stroke to recognize.</param>
    /// <param name="page">The digital page logical structure containing strokes (used only for bounding box).</param>
    /// <returns>The recognized one digit.</returns>
    public static string ProcessOneDigit(IStroke[] strokes, IPage page)
    {
      Require.IsTrue(IsRunning);
      return m_recognizer.RecognizeOneDigit(strokes, page);
    }

    #endregion

    # region ProcessOneIsolatedChar

    /// <summary>
    /// Recognizes a isolated char contained in an array of strokes.
    /// </summary>
    /// <param name="strokes">Array of stroke to recognize.</param>
    /// <param name="page">The digital page logical structure containing strokes (used only for bounding box).</param>
    /// <returns>The recognized isolated char.</returns>
    public static string ProcessOneIsolatedChar(IStroke[] strokes, IPage page)
    {
      Require.IsTrue(IsRunning);
      return m_recognizer.RecognizeOneIsolatedChar(strokes, page);
    }

    #endregion

    #region IsActiveCursiveHandwritingSupported

    /// <summary>
    /// Gets a value indicating whether ActiveCursiveHandwriting is supported.
    /// </summary>
    /// <value>
    /// <c>true</c> if active cursive handwriting is supproted, <c>false</c> otherwise.
    /// </value>
    public static bool HandlesCursiveHandwriting
    {
      get
      {
        // Like EngineId, a temporary adapter answers when no engine is active.
        RecognizerAdapter recognizer = (m_recognizer != null) ? m_recognizer : RecognizerFactory.Create();
        return recognizer.HandlesCursiveHandwriting;
      }
    }
    #endregion ActiveCursiveHandwritingSupported

    #region IsInLexicons

    /// <summary>
    /// Find a word in lexicons.
    /// </summary>
    /// <param name="word">Word that is sought in lexicons.</param>
    /// <param name="language">Language of the word.</param>
    /// <returns><c>true</c> if the word can be found in lexicons, <c>false</c>otherwise.</returns>
    /// <remarks>This method used to be part of the ILexicons interface.</remarks>
    public static bool IsInLexicons(string word, LanguageType language)
    {
      // An empty word is never looked up and returns false; a null word throws on Length.
      bool isInLexicons = false;

      if( 0 < word.Length )
      {
        LexiconsManager manager = LexiconsManager.GetManager();
        isInLexicons = manager.IsInLexicons(word);
        if( 
            !isInLexicons )
        {
          // The engine is only consulted after the lexicon manager misses, and that fallback
          // requires a running engine.
          Require.IsTrue(IsRunning);
          return m_recognizer.IsInLexicons(word, language);
        }
      }

      return isInLexicons;
    }
    #endregion IsInLexicons


    #region Private Fields

    static private RecognizerAdapter m_recognizer = null;
    static Calbelia.Diagnostics.Log.Log log = new Calbelia.Diagnostics.Log.Log();

    #endregion
  }
}
