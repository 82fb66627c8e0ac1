namespace Calbelia.UI.Extensions {
  /// <summary>
  /// Chooses between the large and mini button layouts.
  /// </summary>
  public enum ScrollingToolBarStyle {
    Large,
    Mini
  }
}
