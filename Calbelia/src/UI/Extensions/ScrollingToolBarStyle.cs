namespace Calbelia.UI.Extensions {
  /// <summary>
  /// Chooses the look of a <see cref="ScrollingToolBar"/>. Large and Mini pick the button
  /// layout; Default keeps the system look of the tool bars and of the scroll arrows; Flat,
  /// FlatButtonsStyle and OneLine draw flat buttons (OneLine also keeps them on one line);
  /// NavigationOnly draws flat buttons and plain scroll arrows.
  /// </summary>
  public enum ScrollingToolBarStyle {
    Large,
    Mini,
    Default,
    Flat,
    FlatButtonsStyle,
    OneLine,
    NavigationOnly
  }
}
