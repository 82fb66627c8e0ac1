/*
 * Reads a time field: when the base recognition leaves the text empty, it runs numerical
 * handwriting recognition on the field's strokes and keeps the top candidate.
 */
using System;
using Calbelia.ExtensionInterface;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.Ink.Sdk;
using IPage = Calbelia.Pen.Ink.HandwrittenData.IPage;
using IRecognitionSegment = Calbelia.Pen.Ink.HandwrittenData.IRecognitionSegment;
using Calbelia.Pen.HandwritingRecognition;

namespace Calbelia.Pen.Ink.IoTags
{
    public class TimeField : Field
    {
        /// <summary>
        /// Runs once, before the type is first used, and registers the same adapter factory for
        /// both TimeField and the base Field type.
        /// </summary>
        static TimeField()
        {
            IAdapterManager adapterManager = Platform.AdapterManager;
            IAdapterFactory fieldAdapterFactory = new FieldAdapterFactory();
            adapterManager.RegisterAdapters(fieldAdapterFactory, typeof(TimeField));
            adapterManager.RegisterAdapters(fieldAdapterFactory, typeof(Field));
        }

        public TimeField(IPage page, FieldConfiguration fieldConfiguration)
            : base(page, fieldConfiguration)
        {
        }

        public override void Recognize()
        {
            base.Recognize();

            // The numeric fallback runs only for an exact empty string; a null Text skips it.
            if (Text == string.Empty)
            {
                try
                {
                    IRecognitionSegment recognitionSegment = HandwritingRecognition.Controller.Process(Strokes, Page, ContentType.Numerical);

                    // With no candidates, m_text keeps the value base recognition left.
                    if (recognitionSegment.Candidates.Count != 0)
                        m_text = recognitionSegment.Candidates[0].Text;
                }
                catch (Exception error)
                {
                    // Recognition errors are logged and swallowed, so Recognize still finishes and
                    // logs its end.
                    Log.Error(error);
                }
            }

            Log.MethodEnd(m_text);
        }
    }
}
