namespace Calbelia.Persistence {

  /// <summary>
  /// Signifies that an object can verify that an object
  /// path makes sense.
  /// </summary>
  public interface IValidate {

    /// <summary>
    /// Validates an object.
    /// </summary>
    /// <param name="path">Path location</param>
    /// <returns>True if valid, otherwise false.</returns>
    bool Validate(string path);

  }

}
