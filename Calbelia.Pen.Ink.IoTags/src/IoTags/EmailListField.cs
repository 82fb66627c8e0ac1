/*
 * Recognizes a comma-separated list of handwritten email addresses. Split cuts the field's strokes
 * into index ranges at the separator. Each range is copied into a new email-address field built by
 * FieldFactory, which recognizes that range on its own. Non-empty results are joined with ", "
 * into m_text, which is reset at the start so repeated calls do not accumulate.
 */
using Calbelia.Collections;
using Calbelia.Pen.Ink.Sdk;
using IPage = Calbelia.Pen.Ink.HandwrittenData.IPage;
using IStroke = Calbelia.Pen.Ink.HandwrittenData.IStroke;
using Calbelia.Pen.Ink.HandwrittenData;


namespace Calbelia.Pen.Ink.IoTags
{
    /// <summary>
    /// Email address list field.
    /// </summary>
    public class EmailListField : Field
    {
        #region constructor

        /// <summary>
        /// Static constructor.
        /// </summary>
        static EmailListField()
        {
            Calbelia.ExtensionInterface.IAdapterManager adapterManager =
                Calbelia.ExtensionInterface.Platform.AdapterManager;

            Calbelia.ExtensionInterface.IAdapterFactory factory =
                new FieldAdapterFactory();

            adapterManager.RegisterAdapters(factory, typeof(EmailListField));
            adapterManager.RegisterAdapters(factory, typeof(Field));
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="page">Page information.</param>
        /// <param name="fieldConfiguration">Field configuration.</param>
        public EmailListField(IPage page, FieldConfiguration fieldConfiguration) :
            base(page, fieldConfiguration)
        {
        }

        #endregion

        #region public  members

        /// <summary>
        /// Split text to sub strokes.
        /// </summary>
        public const string AddressSeparator = ",";

        /// <summary>
        /// Recognize mail list. 
        /// </summary>
        public override void Recognize()
        {
            m_text = string.Empty;
            try
            {
                // Each IndexRange gives a FirstIndex and Count into Strokes, which marks one
                // address's strokes.
                IndexRange[] indexRanges = Split(AddressSeparator);
                foreach (IndexRange indexRange in indexRanges)
                {
                    IField field = FieldFactory.Create(m_page,
                                                       new FieldConfiguration(FieldType.EmailAddress.ToString()));

                    // If a range runs past the end of Strokes, Array.Copy throws and the catch
                    // below ends the loop.
                    IStroke[] strokes = new IStroke[indexRange.Count];
                    System.Array.Copy(Strokes, indexRange.FirstIndex, 
                                      strokes, 0, indexRange.Count);
                    field.Strokes = strokes;
                    field.Recognize();


                    // Ranges that recognize to nothing are skipped, so empty addresses add no
                    // stray separators; for example, results "a@x", "" and "b@y" give "a@x, b@y".
                    if (field.Text.Length != 0)
                    {
                        // The separator is added only once Text is non-empty, so the list never
                        // starts with a comma.
                        if (Text.Length != 0)
                        {
                            m_text += AddressSeparator + " ";
                        }
                        m_text += field.Text;
                    }
                }
            }
            catch (System.Exception e)
            {
                // A failure part-way through leaves in m_text the addresses already joined, and
                // the method does not throw.
                Log.Error(e);
            }
            Log.MethodEnd(m_text);
        }
        #endregion 
    }
}
