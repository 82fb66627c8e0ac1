/*
 * Runs handwriting recognition on a page and returns the first candidate text of the drawing
 * area's segment, with line breaks turned into spaces.
 */
using System;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.Ink.Sdk
{
    public class TextConverter
    {
        public static string GetText(IPage page)
        {
            Require.IsNotNull(page, "page");
            // The engine is started only when it was not already running and is stopped afterwards
            // in that case, so it ends in the same state it started in.
            bool wasRunning = Pen.HandwritingRecognition.Controller.IsRunning;
            if (wasRunning == false)
            {
                Pen.HandwritingRecognition.Controller.StartEngine();
            }

            Pen.HandwritingRecognition.Controller.Process((Calbelia.Pen.Ink.HandwrittenData.IPage)page.GetAdapter(typeof(Calbelia.Pen.Ink.HandwrittenData.IPage)));

            if (wasRunning == false)
            {
                Pen.HandwritingRecognition.Controller.StopEngine();
            }

            if ((page.Areas.Drawing != null) && (page.Areas.Drawing.Segment.Candidates.Count != 0))
            {
                // "\r\n" is replaced before "\n", so "a\r\nb" becomes "a b" with one space, not
                // two.
                string text = page.Areas.Drawing.Segment.Candidates[0].Text.Replace("\r\n", " ");
                return text.Replace("\n", " ");
            }

            // An empty string is returned when the page has no drawing area or its segment has no
            // candidates.
            return string.Empty;
        }
    }
}
