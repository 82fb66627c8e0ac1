/*
 * Caches one IRecognizer per RecognizerId, creating it through VoRecognizerFactory on the first
 * request and returning the same instance afterwards. When creation fails, the method returns null
 * and caches nothing. The exception is a failure where the wrapper reports its resource limit:
 * then the whole cache is released and creation is tried once more.
 */
using System.Collections;

using Calbelia.Diagnostics.Log;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.HandwritingRecognition
{
  /// <summary>
  /// Container of IRecognizer
  /// </summary>
  /// <remarks>
  /// An IRecognizer is unique in this set by 3 parameters:
  /// language, content type and recognition style
  /// </remarks>
  public sealed class RecognizerSet
  {
    private static Log log = new Log();
    private Hashtable m_recognizers;

    public RecognizerSet()
    {
      m_recognizers = new Hashtable();
    }

    public IRecognizer GetRecognizer(LanguageType language, ContentType contentType, HandwritingStyleType recognitionStyle)
    {
      return GetRecognizer(language, contentType, recognitionStyle, string.Empty);
    }

    public IRecognizer GetRecognizer(LanguageType language, ContentType contentType, HandwritingStyleType recognitionStyle, string regExp)
    {

      RecognizerId id = new RecognizerId(language, contentType, recognitionStyle, regExp);
      IRecognizer recognizer = null;
      // A null returned by the factory for a style it does not handle is cached as well, so later
      // requests for that id return null without trying again.
      if (!m_recognizers.ContainsKey(id))
      {
        try
        {
          recognizer = VoRecognizerFactory.Create(id);
        }
        catch (NoVoResourcesException)
        {
          return null;
        }
        catch (Calbelia.Pen.HandwritingRecognition.VisionObjectsWrapper.VoApiCallException e)
        {
          if (e.IsMaxResourceReached())
          {
            // Destroys and forgets every cached recognizer; any recognizer handed out earlier has
            // had its wrapper destroyed.
            ReleaseAllResources();
            try
            {
              recognizer = VoRecognizerFactory.Create(id);
            }
            catch
            {
              return null;
            }
          }
          else
          {
            return null;
          }
        }
        catch
        {
          return null;
        }

        m_recognizers.Add(id, recognizer);
      }
      return m_recognizers[id] as IRecognizer;
    }

    public void ReleaseAllResources()
    {
      log.MethodBegin();
      // Null entries, cached for unhandled styles, are skipped. Each Recognizer logs its own
      // destroy failure, and the table is cleared in any case.
      foreach (IRecognizer r in m_recognizers.Values)
      {
        if (r != null)
        {
          r.ReleaseAllResources();
        }
      }
      m_recognizers.Clear();
    }
  }
}
