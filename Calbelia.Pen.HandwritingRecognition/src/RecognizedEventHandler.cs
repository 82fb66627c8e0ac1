using Calbelia.Collections;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.Ink.IntelligentPenService;
using Calbelia.Pen.Ink.Sdk.Container;
using Calbelia.Pen.Ink.Sdk.Native.Controller;
using Calbelia.Pen.Ink.Sdk.Orientation;
using Calbelia.Pen.Ink.Sdk.StrokeRecognition;
using Calbelia.Pen.Ink.Sdk;
using Calbelia.Pen.Ink.Sdk.Utilities;

namespace Calbelia.Pen.HandwritingRecognition
{
    /// <summary>Recognized Event Handler</summary>
    /// <param name="sender">Recognition component</param>
    /// <param name="e">Recognized Event Argument</param>
    public delegate void RecognizedEventHandler(object sender, RecognizedEventArgs e);
}
