/*
 * Pen data for a list of pages, adding counts of recent pages and recent strokes.
 */
using Calbelia.Runtime.Remoting.Forms;

namespace Calbelia.Pen.Device
{
  public interface IPageList
    : IPenData
  {
    int RecentPageCount { get; }
    int RecentStrokeCount { get; }
  }
}
