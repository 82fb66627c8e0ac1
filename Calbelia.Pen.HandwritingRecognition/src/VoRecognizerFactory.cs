/*
 * Chooses the Recognizer subclass for an id's handwriting style: Icr, Cursive and Print each get
 * their own class, and any other style yields null.
 */
using Loli.Core;
using Calbelia.Diagnostics.Log;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.HandwritingRecognition.VisionObjectsWrapper;

namespace Calbelia.Pen.HandwritingRecognition
{
  public class VoRecognizerFactory
  {
    private static Log log = new Log();

    public static IRecognizer Create(RecognizerId id)
    {
      switch (id.RecognitionStyle)
      {
        case HandwritingStyleType.Icr:
          return new IcrRecognizer(id);
        case HandwritingStyleType.Cursive:
          return new CursiveRecognizer(id);
        case HandwritingStyleType.Print:
          return new HprRecognizer(id);
      }
      return null;
    }
  }
}
