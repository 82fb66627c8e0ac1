/*
 * Carries to the recognition handler the processed file's name and whether processing succeeded,
 * both fixed at construction.
 */
using System;

namespace Calbelia.Pen.HandwritingRecognition
{
  /// <summary>
  /// Data for StrokeRecognized Event.
  /// </summary>
  public class RecognizedEventArgs : System.EventArgs
  {
    public RecognizedEventArgs(string fileName, bool isProcessed)
    {
      m_fileName = fileName;
      m_isProcessed = isProcessed;
    }

    public string FileName
    {
      get
      {
        return m_fileName;
      }
    }
    /// <summary>
    /// False when Recognize failed to load, recognize or save; also true when nothing needed
    /// recognition or the engine was not started.
    /// </summary>
    public bool IsProcessed
    {
      get
      {
        return m_isProcessed;
      }
    }

    private readonly string m_fileName;
    private readonly bool m_isProcessed = false;
  }
}
