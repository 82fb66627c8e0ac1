using System;
using System.Diagnostics;
using System.Drawing;
using Calbelia.Collections;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.Ink.Sdk;
using Calbelia.Pen.Ink.Sdk.Native.Controller;
using Calbelia.Pen.Ink.Sdk.Orientation;
using Calbelia.Pen.Ink.Sdk.StrokeRecognition;
using VON = Calbelia.Pen.HandwritingRecognition.VisionObjectsWrapper;
using EngineIdType = Calbelia.Pen.HandwritingRecognition.Controller.EngineIdType;
using IArea = Calbelia.Pen.Ink.HandwrittenData.IArea;
using IPage = Calbelia.Pen.Ink.HandwrittenData.IPage;
using IStroke = Calbelia.Pen.Ink.HandwrittenData.IStroke;
using IRecognitionSegment = Calbelia.Pen.Ink.HandwrittenData.IRecognitionSegment;

namespace Calbelia.Pen.HandwritingRecognition
{
    /// <summary>
    /// This is the root class of VisionObjects engine wrapper
    /// </summary>
    public sealed class VoAdapter : RecognizerAdapter
    {
        #region Constants

        public const EngineIdType EngineId = EngineIdType.VisionObjects;
        
        private const string m_resourceFileExtension = ".res";
        private const string m_dllFileName = "VoHRCore.dll";
        private const string m_newLine = "\r\n";

        #endregion

        #region PublicMethods

        /// <summary>Gets Engine's Id</summary>
        public override EngineIdType Id
        {
            get { return EngineId; }
        }

        /// <summary>Gets Engine's Version</summary>
        public override string Version
        {
            // Reads the file version of the engine DLL from the current search path. If the file
            // cannot be read, the error is logged and an empty string is returned, so callers must
            // handle an empty version.
            get
            {
                string version = string.Empty;

                try
                {
                    FileVersionInfo fileInfo = FileVersionInfo.GetVersionInfo(m_dllFileName);
                    version = fileInfo.FileVersion;
                }
                catch (Exception e)
                {
                    log.Error("Failed to read version from '{0}': {1}", m_dllFileName, e.Message);
                }

                return version;
            }
        }

        /// <summary>
        /// Open connection with engine
        /// </summary>
        /// <returns>true if connection succeeded</returns>
        public override bool StartEngine()
        {
            // Nothing is loaded here. The flag only allows the Require checks in the recognize
            // methods to pass, and recognizers are obtained later from the recognizer set as they
            // are needed.
            m_isRunning = true;
            return IsRunning;
        }

        /// <summary>
        /// Close connection with engine
        /// </summary>
        public override void StopEngine()
        {
            // Resources are released before the running flag is cleared. A later StartEngine works
            // because the recognizer set hands out recognizers on request.
            m_recognizerSet.ReleaseAllResources();
            m_isRunning = false;
        }

        /// <summary>Gets HandlesCursiveHandwriting</summary>
        public override bool HandlesCursiveHandwriting
        {
            get { return true; }
        }

        /// <summary>
        /// Check if the given word is in the lexicons of the engine
        /// </summary>
        /// <param name="word"></param>
        /// <returns></returns>
        public override bool IsInLexicons(string word, LanguageType language)
        {
            // Lexicon checks always use the cursive recognizer with an undefined style for the
            // given language.
            IRecognizer recognizer = m_recognizerSet.GetRecognizer(language, ContentType.Cursive, HandwritingStyleType.Undefined);
            return recognizer.IsInLexicons(word);
        }

        /// <summary>
        /// Closes the handwriting recognition instance and frees related resources.
        /// </summary>
        public static void Close()
        {
            // Static, so it closes the native engine for the whole process, not just for this
            // adapter.
            VON.VoRecognizer.Close();
        }

        #endregion PublicMethods

        #region ProtectedMethods

        /// <summary>
        ///  Recognizes the handwritting in one area defined in the Pen context.
        /// </summary>
        /// <param name="area">IArea</param>
        /// <param name="page">IPage</param>
        /// <returns>The recognized string. An empty string if recognition fails.</returns>
        protected override string RecognizeArea(IArea area, IPage page)
        {
            string returnedString = string.Empty;

            Require.IsTrue(this.IsRunning);

            try
            {
                LanguageType language = LanguageConvert.FromIsoToLanguageType(page.Properties.IsoLanguage);

                ContentType contentType = ContentType.Text;
                // Only ICR and custom areas are recognized. Any other area type returns an empty
                // string.
                if (area.EnumType == AreaType.Icr)
                {
                    // An unknown page language makes the method return an empty string without
                    // calling the engine.
                    if (language == LanguageType.Undefined)
                    {
                        return returnedString;
                    }

                    // If the extra attribute CharFilter equals DigitsOnly, set content type to Digits
                    CharFilter charFilter = GetCharFilter(area.CustomAttributes);
                    if (charFilter == CharFilter.DigitsOnly)
                    {
                        contentType = ContentType.Digits;
                    }
                    
                    HandwritingStyleType style = HandwritingStyleType.Undefined;
                    
                    // How many icr boxes can we recognize: by default, 1.
                    // If this attribute is used by a page, all the fields inherit it
                    // The number of boxes recognized is the field width, divided by the size of a box.

                    SizeF pageIcrBoxSize = GetIcrBoxSize(page.CustomAttributes);
                    SizeF uiIcrBoxSize   = GetIcrBoxSize(area.CustomAttributes);
                    // A field's own box width wins, and a zero width on the field falls back to
                    // the page's width. That is how a page-level box size reaches every field that
                    // does not set one.
                    if (uiIcrBoxSize.Width == 0)
                    {
                        uiIcrBoxSize.Width = pageIcrBoxSize.Width;
                    }

                    // A zero width after the fallback means neither the field nor the page gave a
                    // box size. The field is then read as cursive upper case across its whole
                    // extent instead of box by box.
                    if (uiIcrBoxSize.Width == 0)
                    {
                        style = HandwritingStyleType.CursiveUpperCase; 
                        IRecognizer recognizer = m_recognizerSet.GetRecognizer(language, contentType, style);
                        returnedString = recognizer.Recognize(area.Strokes, Factory.CreateRecognitionSegment());
                    }
                    else
                    {
                        // The style stays Undefined on the boxed path, so only language and
                        // content type choose the recognizer here.
                        IRecognizer icrRecognizer = m_recognizerSet.GetRecognizer(language, contentType, style);
                        // Rounds the field width to a whole number of boxes and never goes below
                        // one. A 100-wide field with 30-wide boxes gives 3.33, so 3 boxes, and a
                        // field narrower than half a box still counts as 1.
                        int nbOfIcrBoxes = Math.Max(1, (int)Math.Round(area.Bounds.Width / uiIcrBoxSize.Width, 0));
                        returnedString = icrRecognizer.Recognize(area.Strokes,
                                                                 area.Bounds.Size,
                                                                 nbOfIcrBoxes,
                                                                 Factory.CreateRecognitionSegment());
                    }
                }
                else if (area.EnumType == AreaType.Custom)
                {
                    // Custom areas are always recognized as plain text, whatever filter the area
                    // carries.
                    returnedString = RecognizeCustomField(area.Strokes, page, ContentType.Text, area.Segment);
                }
            }
            catch (Exception exception)
            {
                // Exceptions are logged and never passed on, so a failed recognition cannot be
                // told apart from an empty field.
                log.Error(exception);
            }
               
            return returnedString;
        }

        /// <summary>
        /// Recognizes the handwritting in one custom area defined in the Pen context.
        /// </summary>
        /// <param name="strokes">Strokes to recognized</param>
        /// <returns>The recognized string.</returns>
        protected override string RecognizeCustomField(IAreaStrokeList strokes, IPage page, ContentType contentType, IRecognitionSegment wholeTextSegment)
        {
            return this.RecognizeCustomField(strokes, page, contentType, wholeTextSegment, null);
        }

        /// <summary>
        /// Recognizes the handwritting in one custom area defined in the Pen context.
        /// </summary>
        /// <param name="strokes">Strokes to recognized</param>
        /// <param name="regExp">Regular expression for automatoa tags</param>
        /// <returns>The recognized string.</returns>
        protected override string RecognizeCustomField(IAreaStrokeList strokes, IPage page, ContentType contentType, IRecognitionSegment wholeTextSegment, string regExp)
        {
            string returnedString = string.Empty;

            Require.IsTrue(this.IsRunning);

            try
            {
                // The segment is cleared before anything can return early, so a caller never sees
                // results left over from an earlier call, even when the language is unknown or
                // recognition throws.
                wholeTextSegment.Clear();

                LanguageType language = LanguageConvert.FromIsoToLanguageType(page.Properties.IsoLanguage);

                if (language == LanguageType.Undefined)
                {
                    return returnedString;
                }

                IAreaStrokeList strokesRotated = strokes;
                // The engine reads strokes in upright page coordinates, so strokes from a turned
                // page are mapped back first. An upright page passes its strokes through
                // unchanged.
                if (page.Properties.Orientation != OrientationType.O0)
                {
                    int[,] matrix;
                    int[] vector;
                    CalculateCoordinateTransformation(page.Size, page.Properties.Orientation, out matrix, out vector);

                    strokesRotated = RotateStrokes(strokes, matrix, vector);
                }

                HandwritingStyleType style = HandwritingStyleType.Cursive;
                // Lower-case text content is recognized with the cursive upper-case style.
                if (contentType == ContentType.TextLowerCase)
                {
                    style = HandwritingStyleType.CursiveUpperCase;
                }
                
                IRecognizer recognizer = m_recognizerSet.GetRecognizer(language, contentType, style, regExp);
                returnedString = recognizer.Recognize(strokesRotated, wholeTextSegment);
            }
            catch (Exception exception)
            {
                log.Error(exception);
            }

            return returnedString;
        }

        /// <summary>
        /// Recognizes the handwriting in one custom tag area defined in the Pen context.
        /// </summary>
        /// <param name="strokes">Strokes to recognized</param>
        /// <returns>The recognized string.</returns>
        protected override string RecognizeTag(IAreaStrokeList strokes, IPage page, StringSet definedTags, IRecognitionSegment wholeTextSegment)
        {
            string replExp = GetTagRegExp(definedTags);
            string tag = RecognizeCustomField(strokes, page, ContentType.TextLowerCase, wholeTextSegment, replExp);
            // The engine's tag markers become the surrounding characters the callers look for.
            foreach (Calbelia.Pen.Ink.HandwrittenData.IRecognitionCandidate candidate in wholeTextSegment.Candidates)
            {
                candidate.Text = ToSurrounding(candidate.Text);
            }
            return ToSurrounding(tag);
        }

        private static string ToSurrounding(string text)
        {
            return text.Replace(VisionObjectsConfiguration.OpenSurroundingUTF16Char, Configuration.OpenSurrounding)
                       .Replace(VisionObjectsConfiguration.CloseSurroundingUTF16Char, Configuration.CloseSurrounding);
        }

        /// <summary>
        /// Recognizes the handwritting in one custom separator area defined in the Pen context.
        /// </summary>
        /// <param name="strokes">Strokes to recognized</param>
        /// <returns>The recognized string.</returns>
        protected override string RecognizeSeparator(IAreaStrokeList strokes, IPage page)
        {
            return RecognizeOneIsolatedChar(strokes, page, ContentType.Separator);
        }

        /// <summary>
        /// Recognizes a digit defined in the Pen context.
        /// </summary>
        /// <param name="strokes">Strokes to recognized</param>
        /// <returns>The recognized string.</returns>
        protected override string RecognizeOneDigit(IAreaStrokeList strokes, IPage page)
        {
            return RecognizeOneIsolatedChar(strokes, page, ContentType.Digits);
        }

        /// <summary>
        /// Recognizes a single char defined in the Pen context.
        /// </summary>
        /// <param name="strokes">Strokes to recognized</param>
        /// <returns>The recognized string.</returns>
        protected override string RecognizeOneIsolatedChar(IAreaStrokeList strokes, IPage page)
        {
            return RecognizeOneIsolatedChar(strokes, page, ContentType.OneChar);
        }

        #endregion ProtectedMethods

        #region PrivateMethods
        /// <summary>
        /// Copies of the strokes with every point mapped to upright page coordinates,
        /// p' = matrix x p + vector. The given strokes are left unchanged.
        /// </summary>
        private IAreaStrokeList RotateStrokes(IAreaStrokeList strokes, int[,] matrix, int[] vector)
        {
            IStroke[] rotated = new IStroke[strokes.Count];
            using (System.Drawing.Drawing2D.Matrix transform = new System.Drawing.Drawing2D.Matrix(
                matrix[0, 0], matrix[1, 0], matrix[0, 1], matrix[1, 1], vector[0], vector[1]))
            {
                for (int i = 0; i < rotated.Length; i++)
                {
                    rotated[i] = (IStroke)strokes[i].Clone();
                    rotated[i].Transform(transform);
                }
            }
            return Factory.CreateAreaStrokeList(rotated);
        }

        /// <summary>
        /// Builds the integer matrix and offset that map a stroke point on a turned page back to
        /// upright coordinates. Any orientation not listed is treated as upright, with the identity
        /// matrix and a zero offset.
        /// </summary>
        private void CalculateCoordinateTransformation(Size size, OrientationType orientation, out int[,] rotationMatrix, out int[] translationVector)
        {
            switch (orientation)
            {
                // For 90 degrees the offset uses the page width, so on a page 2100 wide the point
                // (0, 0) maps to (0, 2100) when the matrix is applied before the offset is added.
                case OrientationType.O90:
                    rotationMatrix = new int[2, 2]{{0, -1}, {1, 0}};
                    translationVector = new int[]{0, size.Width}; 
                    break;

                case OrientationType.O180:
                    rotationMatrix = new int[2, 2]{{-1, 0}, {0, -1}};
                    translationVector = new int[]{size.Width, size.Height}; 
                    break;

                // For 270 degrees the offset uses the page height in the x position, which mirrors
                // the 90 degree case.
                case OrientationType.O270:
                    rotationMatrix = new int[2, 2]{{0, 1}, {-1, 0}};
                    translationVector = new int[]{size.Height, 0}; 
                    break;

                case OrientationType.O0:
                default: 
                    rotationMatrix = new int[2, 2]{{1, 0}, {0, 1}};
                    translationVector = new int[]{0, 0}; 
                    break;
             }
        }

        private string GetTagRegExp(StringSet definedTags)
        {
            // The tag pattern accepts any text, or upper-case letters each followed by an optional
            // space and wrapped between two fixed marker characters. The definedTags argument is
            // not used, so every call builds the same pattern.
            return string.Format(".*|{0}([A-Z] ?)+{1}", VisionObjectsConfiguration.OpenSurroundingUTF16Char, VisionObjectsConfiguration.CloseSurroundingUTF16Char);
        }

        /// <summary>
        /// Recognizes exactly one box covering the whole page size. An unknown language returns an
        /// empty string, and any failure is logged and also returns an empty string.
        /// </summary>
        private string RecognizeOneIsolatedChar(IAreaStrokeList strokes, IPage page, ContentType contentType)
        {
            string returnedString = string.Empty;

            Require.IsTrue(this.IsRunning);

            try
            {
                LanguageType language = LanguageConvert.FromIsoToLanguageType(page.Properties.IsoLanguage);
                HandwritingStyleType style = HandwritingStyleType.Undefined;

                if (language == LanguageType.Undefined)
                {
                    return returnedString;
                }

                IRecognizer recognizer = m_recognizerSet.GetRecognizer(language, contentType, style);
                // Passing a box count of 1 makes the engine return a single character for
                // separators, digits and lone characters alike.
                returnedString = recognizer.Recognize(strokes, page.Size, 1, Factory.CreateRecognitionSegment());
            }
            catch (Exception exception)
            {
                log.Error(exception);
            }

            return returnedString;
        }
        #endregion
       
        #region DataMembers
        private RecognizerSet m_recognizerSet = new RecognizerSet();
        #endregion DataMembers
    }
}
