using System;
using System.Drawing;

using Calbelia.Pen.Lpls.StorageApi;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Ink.Download.StrokeStorage
{
  public sealed partial class PageBuilder
  {
    /// <summary>
    /// Turns one stroke of the stroke storage into a document stroke: its samples (X, Y and force
    /// arrays of the driver), its start and duration, colour and line width. The id is the
    /// stroke's index in the page. A stroke without samples gives null and is left out.
    /// </summary>
    private IStroke CreateStroke(IPenStroke lplsStroke, int strokeIndex)
    {
      Array x = lplsStroke.X as Array;
      Array y = lplsStroke.Y as Array;
      Array force = lplsStroke.Force as Array;

      if (x == null || y == null || x.Length == 0)
      {
        return null;
      }

      int count = Math.Min(x.Length, y.Length);
      PointF[] points = new PointF[count];
      byte[] forces = new byte[count];
      for (int index = 0; index < count; ++index)
      {
        points[index] = new PointF(Convert.ToSingle(x.GetValue(index)), Convert.ToSingle(y.GetValue(index)));
        if (force != null && index < force.Length)
        {
          forces[index] = (byte)Math.Max(0, Math.Min(255, Convert.ToInt32(force.GetValue(index))));
        }
      }

      // The driver gives a Windows colour (0x00BBGGRR, no alpha); the document keeps an opaque ARGB.
      IStroke stroke = Factory.CreateStroke(points, forces,
                                            lplsStroke.StartSecond, lplsStroke.StartMillisecond,
                                            lplsStroke.Duration, ColorTranslator.FromWin32(lplsStroke.Color).ToArgb(),
                                            lplsStroke.LineWidth);
      stroke.Id = strokeIndex;
      return stroke;
    }
  }
}
