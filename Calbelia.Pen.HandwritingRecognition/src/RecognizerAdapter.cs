using System;
using System.Collections.Generic;
using System.Drawing;

using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Collections;
using Calbelia.Diagnostics.DesignByContract;
using System.Globalization;
using Calbelia.Diagnostics.Log;

namespace Calbelia.Pen.HandwritingRecognition
{
  /// <summary>
  /// Base for engine adapters: handles page and area iteration and attribute parsing, while derived
  /// classes do the recognition itself.
  /// </summary>
  public abstract class RecognizerAdapter
  {
    #region Types

    /// <summary>
    /// Bit values match the private Flags constants: DigitsOnly is bit 0 and Upper combines bits 0,
    /// 2 and 3, so Upper also admits digits and symbols.
    /// </summary>
    protected enum CharFilter : byte
    {
      DigitsOnly = (1 << 0),
      Upper = (1 << 3) | (1 << 2) | (1 << 0),
    }

    #endregion

    #region Protected Constants

    /// <summary>
    /// Protected constants shared with derived adapters.
    /// </summary>
    protected const int ScaleFactor = 8;
    protected const int AreaOriginXCoordInEvmetixDots = 0;//dots
    protected const int AreaOriginYCoordInEvmetixDots = 0;//dots

    #endregion

    #region Private Constants

    // flag values needed to configure VO engine
    private const byte FlagsDigits = (byte)CharFilter.DigitsOnly;
    private const byte FlagsLowerCaseLetters = 1 << 1;
    private const byte FlagsUpperCaseLetters = 1 << 2;
    private const byte FlagsSymbols = 1 << 3;

    #endregion Private Constants

    #region Public Properties

    /// <summary>
    /// Gets the handled engine type.
    /// </summary>
    public abstract Controller.EngineIdType Id
    {
      get;
    }

    /// <summary>
    /// Gets the version of the engine and of some important subcomponents.
    /// </summary>
    public abstract string Version
    {
      get;
    }

    /// <summary>
    /// Gets a value indicating whether the engine handles cursive handwriting.
    /// </summary>
    public abstract bool HandlesCursiveHandwriting
    {
      get;
    }

    #endregion

    #region Public Methods

    #region Run

    /// <summary>
    /// Initializes and starts the recognition engine.
    /// </summary>
    /// <returns><c>true</c> if engine is started, <c>false</c> otherwise.</returns>
    public abstract bool StartEngine();


    /// <summary>
    /// Uninitializes the recognition engine.
    /// </summary>
    public abstract void StopEngine();

    #endregion

    public bool IsRunning
    {
      get
      {
        return m_isRunning;
      }
    }

    #region RecognizeIcrFields

    /// <summary>
    /// Recognizes text contained into Icr fields. This function recognizes the texts and sets it
    /// in stroke tags (using tag type "field" + the ICR part number as a string e.g. for the first ICR part you will have "field1").
    /// </summary>
    /// <param name="page">Wraps the stroke data and several other properties mostly in three distinct lists.</param>
    public virtual void RecognizeIcrFields(IPage page)
    {
      // Each character-box area gets its text in the "calbelia_recognition_result" attribute and
      // is marked as no longer needing recognition.
      Require.IsTrue(IsRunning);

      foreach( IArea area in page.Areas )
      {
        if( area.EnumType == AreaType.IsolatedCharacterList )
        {
          string recognizedString = RecognizeArea(area, page);
          // The result string is stored as-is, so an empty recognition still clears the "needed"
          // flag.
          area.CustomAttributes["calbelia_recognition_result"] = recognizedString;
          area.CustomAttributes["calbelia_recognition_needed"] = false.ToString();
        }
      }
    }

    #endregion

    #region RecognizeCursiveHandwriting

    /// <summary>
    /// Return a list of strings for all the way each adapter may recognize text in whole cursive handwriting area.
    /// </summary>
    /// <param name="page">Wraps the stroke data and several other properties mostly in three distinct lists.</param>
    ///  <remarks>
    /// Client should configure this list before sending data to a recognizer.
    /// At first, you should use the generic factory instantiation and evaluete the HandlesCursiveHandwriting property
    /// which is implemented according to recognition adapter capabilities.
    /// It's useless to wait for Cursive Handwriting recognition since it's not implemented for all the means.
    /// </remarks>
    public virtual void RecognizeCursiveHandwriting(IPage page)
    {
      RecognizeCursiveHandwriting(page, new IStroke[] { });
    }

    /// <summary>
    /// Return a list of strings for all the way each adapter may recognize text in whole cursive handwriting area, but excepting a given set of strokes.
    /// </summary>
    /// <param name="page">Wraps the stroke data and several other properties mostly in three distinct lists.</param>
    ///  <remarks>
    /// Client should configure this list before sending data to a recognizer.
    /// At first, you should use the generic factory instantiation and evaluete the HandlesCursiveHandwriting property
    /// which is implemented according to recognition adapter capabilities.
    /// It's useless to wait for Cursive Handwriting recognition since it's not implemented for all the means.
    /// </remarks>
    public virtual void RecognizeCursiveHandwriting(IPage page, IStroke[] excludedStrokes)
    {
      Require.IsTrue(IsRunning);
      if( HandlesCursiveHandwriting )
      {
        foreach( IArea area in page.Areas )
        {
          if( area.EnumType == AreaType.CursiveHandwriting )
          {
            string recognizedString = string.Empty;
            // With no exclusions the whole area goes through RecognizeArea; otherwise the
            // remaining strokes are recognized as a custom field into the area's segment.
            if( excludedStrokes.Length == 0 )
            {
              // Recognize all the strokes of the area.
              recognizedString = RecognizeArea(area, page);
            }
            else
            {
              // Recognize strokes that have been not yet recognized (field tag).
              System.Collections.ArrayList strokes = new System.Collections.ArrayList(area.Strokes.ToArray());

              //Remove strokes which should not be recognized
              foreach( IStroke excludedStroke in excludedStrokes )
              {
                // Remove drops only the first matching occurrence, and strokes not in the area are
                // ignored.
                strokes.Remove(excludedStroke);
              }
              recognizedString = RecognizeCustomField((IStroke[])strokes.ToArray(typeof(IStroke)), page, ContentType.None, area.Segment);

              // Adjust for shorted stroke list (where tagged strokes were excluded)

              if( 0 != strokes.Count ) // if all strokes are not excluded
              {
                // Update the strokes index of the recognized results
                foreach( IRecognitionSegment word in area.Segment.SubSegments )
                {
                  foreach( IRecognitionSegment character in word.SubSegments )
                  {
                    // The recognizer returns positions in the shortened list; they are replaced by
                    // stroke Ids. Example: with strokes Ids 4,5,7 after excluding 6, index 2
                    // becomes Id 7.
                    character.FirstStrokeIndex = ((IStroke)(strokes[character.FirstStrokeIndex])).Id;
                    character.LastStrokeIndex = ((IStroke)(strokes[character.LastStrokeIndex])).Id;
                  }
                  word.FirstStrokeIndex = ((IStroke)(strokes[word.FirstStrokeIndex])).Id;
                  word.LastStrokeIndex = ((IStroke)(strokes[word.LastStrokeIndex])).Id;
                }
                // The whole-area segment is remapped last, after its words and characters.
                area.Segment.FirstStrokeIndex = ((IStroke)(strokes[area.Segment.FirstStrokeIndex])).Id;
                area.Segment.LastStrokeIndex = ((IStroke)(strokes[area.Segment.LastStrokeIndex])).Id;
              }
            }
            area.CustomAttributes["calbelia_recognition_result"] = recognizedString;
            area.CustomAttributes["calbelia_recognition_needed"] = false.ToString();
          }
        }
      }
    }
    #endregion

    #region RecognizeCustomField

    /// <summary>
    /// Recognizes a text contained in an array of ink elements delimited according to the specified content type.
    /// </summary>
    /// <param name="strokes">Array of strokes to recognize.</param>
    /// <param name="page">The digital page logical structure containing strokes (used only for bounding box)</param>
    /// <param name="contentType">Content type of the expected string.</param>
    /// <returns>The recognized string.</returns>
    /// <remarks> For character spacing, call RecognizeText(strokes, page, characterWidth, sizeOfMinimalCharacter).</remarks>
    public virtual IRecognitionSegment RecognizeCustomField(IStroke[] strokes, IPage page, ContentType contentType)
    {
      IRecognitionSegment recognitionResults = Factory.CreateRecognitionSegment();
      RecognizeCustomField(strokes, page, contentType, recognitionResults);
      return recognitionResults;
    }

    /// <summary>
    /// Recognizes a text contained in an array of ink elements delimited according to the specified content type.
    /// </summary>
    /// <param name="strokes">Array of strokes to recognize.</param>
    /// <param name="page">The digital page logical structure containing strokes (used only for bounding box)</param>
    /// <param name="contentType">Content type of the expected string.</param>
    /// <param name="segment">Segmentation isolation.</param>
    /// <returns>The recognized string.</returns>
    public virtual string RecognizeCustomField(IStroke[] strokes, IPage page, ContentType contentType, IRecognitionSegment segment)
    {
      // Engines without cursive support return an empty string and leave the segment untouched.
      if( HandlesCursiveHandwriting )
      {
        IAreaStrokeList asl = Factory.CreateAreaStrokeList(strokes);
        return RecognizeCustomField(asl, page, contentType, segment);
      }
      else
      {
        return string.Empty;
      }
    }

    /// <summary>
    /// Recognizes a text specifically defined by a regular expression contained in an array of strokes.
    /// </summary>
    /// <param name="strokes">Array of strokes to recognize.</param>
    /// <param name="page">The digital page logical structure containing strokes (used only for bounding box)</param>
    /// <param name="contentType">Content type of the expected string.</param>
    /// <param name="regExp">Find algorithm expressed as regular expression.</param>
    /// <returns>The recognized segmentation of the string.</returns>
    public virtual IRecognitionSegment RecognizeCustomField(IStroke[] strokes, IPage page, ContentType contentType, string regExp)
    {
      IRecognitionSegment segment = Factory.CreateRecognitionSegment();

      // Without cursive support an empty segment is returned.
      if( HandlesCursiveHandwriting )
      {
        IAreaStrokeList asl = Factory.CreateAreaStrokeList(strokes);
        RecognizeCustomField(asl, page, contentType, segment, regExp);
      }

      return segment;
    }
    #endregion

    #region RecognizeTag

    /// <summary>
    /// Recognizes a tag included into a regex tag definition contained in an array of strokes.
    /// </summary>
    /// <param name="strokes">Array of strokes to recognize.</param>
    /// <param name="page">The digital page logical structure containing strokes (used only for bounding box).</param>
    /// <param name="definedTags">Find algorithm expressed as regular expression.</param>
    /// <returns>The recognized segmentation of the tag.</returns>
    public virtual IRecognitionSegment RecognizeTag(IStroke[] strokes, IPage page, StringSet definedTags)
    {
      IRecognitionSegment segment = Factory.CreateRecognitionSegment();
      IAreaStrokeList asl = Factory.CreateAreaStrokeList(strokes);
      RecognizeTag(asl, page, definedTags, segment);
      return segment;
    }

    #endregion

    #region RecognizeSeparator

    /// <summary>
    /// Recognizes a separator contained in an array of strokes.
    /// </summary>
    /// <param name="strokes">Array of stroke to recognize.</param>
    /// <param name="page">The digital page logical structure containing strokes (used only for bounding box).</param>
    /// <returns>The recognized separator.</returns>
    public virtual string RecognizeSeparator(IStroke[] strokes, IPage page)
    {
      IAreaStrokeList asl = Factory.CreateAreaStrokeList(strokes);
      return RecognizeSeparator(asl, page);
    }

    #endregion

    #region RecognizeOneDigit

    /// <summary>
    /// Recognizes a separator contained in an array of strokes.
    /// </summary>
    /// <param name="strokes">Array of stroke to recognize.</param>
    /// <param name="page">The digital page logical structure containing strokes (used only for bounding box).</param>
    /// <returns>The recognized one digit.</returns>
    public virtual string RecognizeOneDigit(IStroke[] strokes, IPage page)
    {
      IAreaStrokeList asl = Factory.CreateAreaStrokeList(strokes);
      return RecognizeOneDigit(asl, page);
    }

    #endregion

    #region RecognizeOneIsolatedChar

    /// <summary>
    /// Recognizes a separator contained in an array of strokes.
    /// </summary>
    /// <param name="strokes">Array of stroke to recognize.</param>
    /// <param name="page">The digital page logical structure containing strokes (used only for bounding box).</param>
    /// <returns>The recognized isolated char.</returns>
    public virtual string RecognizeOneIsolatedChar(IStroke[] strokes, IPage page)
    {
      IAreaStrokeList asl = Factory.CreateAreaStrokeList(strokes);
      return RecognizeOneIsolatedChar(asl, page);
    }

    #endregion

    #region IsInLexicons

    /// <summary>
    /// Find a word in lexicons.
    /// </summary>
    /// <param name="word">Word that is sought in lexicons.</param>
    /// <param name="language">Language of the word.</param>
    /// <returns><c>true</c> if the word can be found in lexicons, <c>false</c>otherwise.</returns>
    /// <remarks>This method used to be part of the ILexicons interface.</remarks>
    public abstract bool IsInLexicons(string word, LanguageType language);

    #endregion IsInLexicons

    #region GetIcrBoxSize

    /// <summary>
    /// Get the ICR box size from the list of custom attributes defined.
    /// </summary>
    /// <param name="customAttributes">Custom attribute set defined</param>
    /// <returns>ICR box size defined.</returns>
    protected SizeF GetIcrBoxSize(ICustomAttributeSet customAttributes)
    {

      // Clone because InvariantCulture is read-only; '.' is the decimal separator and group
      // separators are refused, so "12.5" reads as 12.5 regardless of the device locale.
      CultureInfo cultInfo = (CultureInfo)CultureInfo.InvariantCulture.Clone();
      NumberFormatInfo numFmt = cultInfo.NumberFormat;
      numFmt.NumberDecimalSeparator = ".";
      numFmt.NumberGroupSeparator = string.Empty;
      cultInfo.NumberFormat = numFmt;

      SizeF size = SizeF.Empty;
      // Returns empty only when both attributes are missing; with one present, the other dimension
      // is left at 0 after its read fails and is logged.
      if( !customAttributes.Contains("char-width") &&
          !customAttributes.Contains("char-height") )
      {
        return SizeF.Empty;
      }
      
      try
      {
        size.Width = Convert.ToSingle(customAttributes["char-width"], cultInfo);
      }
      catch( System.Exception e )
      {
        log.Error("Could not read custom attribute '{0}': {1}", ("char-width"), (e.Message));
      }

      try
      {
        size.Height = Convert.ToSingle(customAttributes["char-height"], cultInfo);
      }
      catch( System.Exception e )
      {
        log.Error("Could not read custom attribute '{0}': {1}", ("char-height"), (e.Message));
      }


      return size;
    }

    #endregion GetIcrBoxSize

    #region GetCharFilter

    /// <summary>
    /// Get the character filter from the list of custom attributes defined.
    /// </summary>
    /// <param name="customAttributes">Custom attribute set defined</param>
    /// <returns>character filter defined.</returns>
    protected CharFilter GetCharFilter(ICustomAttributeSet customAttributes)
    {
      // Anything other than "digit", including a missing or unreadable "text-type", yields Upper.
      CharFilter filter = CharFilter.Upper;
      string textType = "upper";
      if( customAttributes.Contains("text-type") )
      {
        try
        {
          textType = customAttributes["text-type"];
        }
        catch( System.Exception e )
        {
          log.Error("Could not read custom attribute '{0}': {1}", ("text-type"), (e.Message));
        }
      }

      switch( textType )
      {
        case "digit":
          filter = CharFilter.DigitsOnly;
          break;

        //NOTICE: In the initial version, lower cases will be recognized like upper cases.
        case "upper":
        default:
          filter = CharFilter.Upper;
          break;
      }

      return filter;
    }

    #endregion

    #endregion

    #region Protected Methods

    #region RecognizeArea

    /// <summary>
    /// Returns list of strings for all the way each adapter may recognize text.
    /// </summary>
    /// <remarks>
    /// This function is implemented in the derived classes.
    /// </remarks>
    protected abstract string RecognizeArea(IArea area, IPage page);

    #endregion

    #region RecognizeCustomField

    /// <summary>
    /// Recognizes a text contained in an array of strokes.
    /// This function is implemented in the derived classes.
    /// </summary>
    /// <param name="strokes">Array of strokes to recognize.</param>
    /// <param name="page">The digital page logical structure containing strokes (used only for bounding box).</param>
    /// <param name="contentType">Content type of the expected string.</param>
    /// <param name="wholeTextSegment">Logical cursive handwriting segmentation tree (must contain tags of levels words and chars).</param>
    /// <returns>The recognized string.</returns>
    /// <remarks>For character spacing, call RecognizeCustomField(strokes, page, characterWidth, sizeOfMinimalCharacter).</remarks>
    protected abstract string RecognizeCustomField(IAreaStrokeList strokes, IPage page, ContentType contentType, IRecognitionSegment wholeTextSegment);

    /// <summary>
    /// Recognizes a text specifically defined by a regular expression contained in an array of strokes.
    /// This function is implemented in the derived classes.
    /// </summary>
    /// <param name="strokes">Array of strokes to recognize.</param>
    /// <param name="page">The digital page logical structure containing strokes (used only for bounding box)</param>
    /// <param name="contentType">Content type of the expected string.</param>
    /// <param name="wholeTextSegment">Logical cursive handwriting segmentation tree (must contain tags of levels words and chars).</param>
    /// <param name="regExp">Find algorithm expressed as regular expression.</param>
    protected abstract string RecognizeCustomField(IAreaStrokeList strokes, IPage page, ContentType contentType, IRecognitionSegment wholeTextSegment, string regExp);

    #endregion

    #region RecognizeTag

    /// <summary>
    /// Recognizes a tag included into a regex tag definition contained in an array of strokes.
    /// </summary>
    /// <param name="strokes">Array of stroke to recognize.</param>
    /// <param name="page">The digital page logical structure containing strokes (used only for bounding box).</param>
    /// <param name="definedTags">Find algorithm expressed as regular expression.</param>
    /// <param name="wholeTextSegment">Logical cursive handwriting segmentation tree (must contain tags of levels words and chars).</param>
    /// <returns>The recognized segmentation of the tag.</returns>
    protected abstract string RecognizeTag(IAreaStrokeList strokes, IPage page, StringSet definedTags, IRecognitionSegment wholeTextSegment);
    
    #endregion

    #region RecognizeSeparator

    /// <summary>
    /// Recognizes a separator contained in an array of strokes.
    /// </summary>
    /// <param name="strokes">Array of stroke to recognize.</param>
    /// <param name="page">The digital page logical structure containing strokes (used only for bounding box).</param>
    /// <returns>The recognized separator.</returns>
    protected abstract string RecognizeSeparator(IAreaStrokeList strokes, IPage page);

    #endregion

    #region RecognizeOneDigit

    /// <summary>
    /// Recognizes a one digit contained in an array of strokes.
    /// </summary>
    /// <param name="strokes">Array of stroke to recognize.</param>
    /// <param name="page">The digital page logical structure containing strokes (used only for bounding box).</param>
    /// <returns>The recognized one digit.</returns>
    protected abstract string RecognizeOneDigit(IAreaStrokeList strokes, IPage page);

    #endregion

    #region RecognizeOneIsolatedChar

    /// <summary>
    /// Recognizes a one isolated char contained in an array of strokes.
    /// </summary>
    /// <param name="strokes">Array of stroke to recognize.</param>
    /// <param name="page">The digital page logical structure containing strokes (used only for bounding box).</param>
    /// <returns>The recognized one isolated char.</returns>
    protected abstract string RecognizeOneIsolatedChar(IAreaStrokeList strokes, IPage page);

    #endregion
    #endregion

    #region Private Fields

    protected bool m_isRunning = false;
    protected bool m_isTrained = false;
    protected static Log log = new Log();

    #endregion

    #region Constructors / Destructor

    protected RecognizerAdapter()
    {
    }

    #endregion
  }
}
