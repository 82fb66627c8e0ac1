/*
 * Declares what a handwriting recognizer offers: freeing engine resources, recognizing strokes
 * either whole or split across a given number of ICR boxes within an area size, and checking words
 * against its lexicons.
 */
using Calbelia.Pen.Ink.Sdk;
using Calbelia.Pen.Ink.Sdk.Container;
using Calbelia.Pen.Ink.Sdk.StrokeRecognition;
using Calbelia.Pen.Ink.Sdk.Native.Controller;
using VON = Calbelia.Pen.HandwritingRecognition.VisionObjectsWrapper;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Collections;
using System.Drawing;
using Calbelia.Pen.Ink.HandwrittenData;
using IRecognitionSegment = Calbelia.Pen.Ink.HandwrittenData.IRecognitionSegment;

namespace Calbelia.Pen.HandwritingRecognition
{
    /// <summary>
    /// VoAdapter obtains implementations from its recognizer set by language, content type and
    /// style, and passes one box for single characters.
    /// </summary>
    public interface IRecognizer
    {
        /// <summary>
        /// Frees the engine resources held by this recognizer.
        /// </summary>
        void ReleaseAllResources();

        // Icr: With box size 
        string Recognize(IAreaStrokeList strokes, Size areaSize, int nbIcrBoxes, IRecognitionSegment segment);
        // Normal
        string Recognize(IAreaStrokeList strokes, IRecognitionSegment segment);

        #region CheckWord
        /// <summary>
        /// VoAdapter calls this only on the cursive recognizer with undefined style.
        /// </summary>
        bool IsInLexicons(string word);
        #endregion
    }
}
