/*
 * Describes a printed paper page: its names, page number, category, size, page total, and its
 * default and available service names.
 */
using System.Drawing;

namespace Calbelia.Pen.Device
{
  public interface IPaperPage
  {
    string Name { get; }
    string NotePadName { get; }
    string PageNumber { get; }
    string PaperCategory { get; }
    Size EvmetixSize { get; }
    int TotalPageCount { get; }
    string DefaultService { get; }
    string[] Services { get; }
  }
}
