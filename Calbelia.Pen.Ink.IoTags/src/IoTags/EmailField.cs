/*
 * Recognizes a handwritten email address from a field's strokes. Recognize first runs the base
 * recognition, and only when Text is still empty does it send the strokes and page to
 * Controller.Process with the Email content type. It keeps the first candidate. The static
 * constructor registers FieldAdapterFactory with the platform adapter manager before EmailField is
 * first used.
 */
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.Ink.Sdk;
using IPage = Calbelia.Pen.Ink.HandwrittenData.IPage;
using IRecognitionSegment = Calbelia.Pen.Ink.HandwrittenData.IRecognitionSegment;
using Calbelia.Pen.HandwritingRecognition;


namespace Calbelia.Pen.Ink.IoTags
{

    /// <summary>
    /// Email field.
    /// </summary>
    public class EmailField : Field
    {
        #region constructor

        /// <summary>
        /// Static constructor.
        /// </summary>
        static EmailField()
        {
            Calbelia.ExtensionInterface.IAdapterManager adapterManager =
                Calbelia.ExtensionInterface.Platform.AdapterManager;

            Calbelia.ExtensionInterface.IAdapterFactory factory =
                new FieldAdapterFactory();

            // The same factory instance is registered for both EmailField and the Field base type.
            adapterManager.RegisterAdapters(factory, typeof(EmailField));
            adapterManager.RegisterAdapters(factory, typeof(Field));
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="page">Page information.</param>
        /// <param name="fieldConfiguration">Field configuration.</param>
        public EmailField(IPage page, FieldConfiguration fieldConfiguration) :
            base(page, fieldConfiguration)
        {
        }

        #endregion

        #region public  members

        /// <summary>
        /// Recognize email adddress.
        /// </summary>
        public override void Recognize()
        {
            base.Recognize();
            // The email-specific pass is only a fallback, so any text the base recognition
            // produced is kept.
            if (Text == string.Empty)
            {
                try
                {
                    IRecognitionSegment recognitionSegment =
                        Controller.Process(
                            Strokes, Page, ContentType.Email);

                    // With no candidates, m_text keeps whatever value it had.
                    if (recognitionSegment.Candidates.Count != 0)
                    {
                        // Only the top-ranked candidate is kept; the rest are discarded.
                        m_text = recognitionSegment.Candidates[0].Text;
                    }
                }
                catch (System.Exception e)
                {
                    // Recognition errors are logged and swallowed, so Recognize never throws from
                    // this step.
                    Log.Error(e);
                }                
            }
            Log.MethodEnd(m_text);
        }
        #endregion
    }
}
