using Calbelia.Pen.Ink.Sdk;
using Calbelia.Pen.Ink.Sdk.StrokeRecognition;
using Calbelia.Pen.Ink.Sdk.Container;
using Calbelia.Collections;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.Ink.Sdk.Orientation;
using System.Drawing;
using Calbelia.Pen.Ink.Sdk.Utilities;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.HandwritingRecognition
{
    #region Delegates

    /// <summary>Recognizing Asynchronous mehtod delegate</summary>
    /// <param name="fileName">File name</param>
    public delegate bool RecognizingAsyncDelegate(string fileName);
    #endregion Delegates
}
