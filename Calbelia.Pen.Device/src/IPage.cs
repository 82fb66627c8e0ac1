/*
 * Describes a page transaction: its page id and paper page, its first and last stroke dates, its
 * stroke counts and a settable error message.
 */
using System;
using Calbelia.Pen.Device;

namespace Calbelia.Pen.Device
{
  public interface IPage
    : ITransaction
  {
    PageId PageId { get; }
    IPaperPage PaperPage { get; }
    DateTime FirstStrokeDate { get; }
    DateTime LastStrokeDate { get; }
    int StrokeCount { get; }
    int RecentStrokeCount { get; }
    string ErrorMessage { get; set; }
  }
}
