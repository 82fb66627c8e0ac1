using Calbelia.Globalization;


namespace Calbelia.Pen.Device.TransactionLog
{
  /// <summary>
  /// Persisted as integers and starting at 1; do not renumber.
  /// </summary>
  public enum MultiPageStyle
  {
    ShowFirstPage = 1,
    ShowLastPage  = 2,
    ShowAllPages  = 3,

    // The first page of a multi-page transaction is its root.
    ShowRootOnly  = ShowFirstPage,
  }
}
