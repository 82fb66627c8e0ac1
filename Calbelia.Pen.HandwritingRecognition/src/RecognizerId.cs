/*
 * Identifies a recognizer configuration by language, content type, handwriting style and an
 * optional regular expression. It gives these four values value equality so they can key the cache
 * in RecognizerSet.
 */
using System;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.HandwritingRecognition.VisionObjectsWrapper;

namespace Calbelia.Pen.HandwritingRecognition
{
  /// <summary>
  /// Standard description of a recognizer type for used by HWR
  /// </summary>
  public class RecognizerId
  {
    LanguageType m_language;
    ContentType m_contentType;
    HandwritingStyleType m_recognitionStyle;
    string m_regExp;

    public RecognizerId(LanguageType language, ContentType contentType, HandwritingStyleType recognitionStyle)
      :this(language, contentType, recognitionStyle, String.Empty)
    {
    }

    public RecognizerId(LanguageType language, ContentType contentType, HandwritingStyleType recognitionStyle, string regExp)
    {
      m_language = language;
      m_contentType = contentType;
      m_recognitionStyle = recognitionStyle;
      // A null expression is stored as empty, so ToString, Equals and the Length checks in
      // Recognizer never see null.
      m_regExp = regExp == null ? string.Empty : regExp;
    }

    public LanguageType Language
    {
      get { return m_language; }
    }

    public ContentType ContentType
    {
      get { return m_contentType; }
    }

    public HandwritingStyleType RecognitionStyle
    {
      get { return m_recognitionStyle; }
    }

    public string RegExp
    {
      get { return m_regExp; }
    }

    public override string ToString()
    {
      // Example: fields A, B and C with expression x give "A.B.C.x"; with an empty expression the
      // last part and its dot are left out.
      return m_language + "." + m_contentType + "." + m_recognitionStyle + (m_regExp.Length != 0 ? "." + m_regExp : string.Empty);
    }

    public override int GetHashCode()
    {
      // Equal ids have equal fields and therefore equal strings, so hashing the ToString text
      // gives them the same hash code.
      return ToString().GetHashCode();
    }

    public override bool Equals(Object obj)
    {
      if (obj is RecognizerId)
      {
        return (obj as RecognizerId).Language == m_language
          && (obj as RecognizerId).ContentType == m_contentType
          && (obj as RecognizerId).RecognitionStyle == m_recognitionStyle
          && (obj as RecognizerId).RegExp == m_regExp;
      }
      // Falls back to reference equality, so null or any object of another type compares unequal.
      return base.Equals(obj);
    }
  }
}
