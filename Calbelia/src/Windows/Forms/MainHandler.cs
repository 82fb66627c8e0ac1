using System;

namespace Calbelia.Windows.Forms {
  /// <summary>
  /// A delegate that represents the entry point of an
  /// AppDomain.
  /// </summary>
  /// <param name="args">Argument vector like arguments</param>
  public delegate void MainHandler(string[] args);

}
