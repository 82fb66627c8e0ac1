namespace Calbelia.Pen.HandwritingRecognition
{
  /// <summary>
  /// Factory class to link to a recognition DLL.  
  /// </summary>
  public sealed class RecognizerFactory
  {
    /// <summary>
    /// Closes an adapter.
    /// </summary>
    /// <param name="engineId">Distinct identifier of the Adapter type to be closed.</param>
    static public void Close(Controller.EngineIdType engineId)
    {
      // Unknown ids are ignored.
      switch( engineId )
      {
        case Controller.EngineIdType.VisionObjects:
          VoAdapter.Close();
          break;
      }
    }

    /// <summary>
    /// Gets the default Adapter.
    /// </summary>
    /// <returns>The default Adapter.</returns>
    static public RecognizerAdapter Create()
    {
      return RecognizerFactory.Create(Controller.EngineIdType.VisionObjects);
    }

    /// <summary>
    /// Gets a specified Adapter.
    /// </summary>
    /// <param name="engineId">Distinct identifier of the Adapter type.</param>
    /// <returns>The specified Adapter.</returns>
    static public RecognizerAdapter Create(Controller.EngineIdType engineId)
    {
      // Returns null for an id with no case here; callers dereference the result without a check.
      RecognizerAdapter recognizer = null;
      switch( engineId )
      {
        case Controller.EngineIdType.VisionObjects:
          recognizer = new VoAdapter();
          break;
      }
      return recognizer;
    }
  }
}
