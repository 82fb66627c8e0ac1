/*
 * Holds one configured field of a page: its configuration, the strokes assigned to it from outside
 * through the Strokes setter, and the text recognized from them. Recognize and Split both start
 * the recognition controller when needed and process Strokes with a content type derived from the
 * field's Type string. Split then confirms each candidate separator by separator recognition and
 * turns the confirmed ranges into the stroke ranges between them, cutting strokes out with
 * GetStrokesRange.
 */
using System;
using System.Collections;
using System.Globalization;
using Calbelia.Collections;
using Calbelia.Diagnostics.Log;
using Calbelia.ExtensionInterface;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.HandwritingRecognition;

namespace Calbelia.Pen.Ink.IoTags
{
    [Serializable]
    public class Field : AdaptableObject, IField
    {
        /// <summary>
        /// Static, so one log is shared by every field instance.
        /// </summary>
        [NonSerialized]
        static protected Log Log = new Log();

        /// <summary>
        /// Id, Type and Description are all read through this configuration, so it must be set
        /// before those properties are used.
        /// </summary>
        protected FieldConfiguration m_id;
        protected Calbelia.Pen.Ink.HandwrittenData.IPage m_page;
        protected string m_text;
        protected IStroke[] m_strokes;

        /// <summary>
        /// The string is compared with the FieldType enum names; unknown or null types fall back to
        /// free-text recognition.
        /// </summary>
        static public ContentType ConvertToContentType(string fieldType)
        {
            // The comparison is ordinal and case-sensitive, so "Date" maps to ContentType.Date but
            // "date" falls through to None.
            if (fieldType == FieldType.Date.ToString())
            {
                return ContentType.Date;
            }
            else if (fieldType == FieldType.EmailAddress.ToString())
            {
                return ContentType.Email;
            }
            else if (fieldType == FieldType.EmailAddressList.ToString())
            {
                return ContentType.EmailList;
            }
            else if (fieldType == FieldType.Time.ToString())
            {
                return ContentType.Time;
            }
            else if (fieldType == FieldType.Number.ToString())
            {
                return ContentType.Numeric;
            }
            else
            {
                return ContentType.None;
            }
        }

        /// <summary>
        /// Runs once, before the first use of Field, and registers the same adapter factory for
        /// this class and for the Sdk field type.
        /// </summary>
        static Field()
        {
            IAdapterManager manager = ExtensionInterface.Platform.AdapterManager;
            IAdapterFactory factory = new FieldAdapterFactory();

            manager.RegisterAdapters(factory, typeof(Field));
            manager.RegisterAdapters(factory, typeof(Calbelia.Pen.Ink.Sdk.Field));
        }

        public Field(IPage page, FieldConfiguration fieldConfiguration)
        {
            Log.MethodEntry(fieldConfiguration);
            m_page = page;
            m_id = fieldConfiguration;
            m_text = string.Empty;
            // An empty array rather than null lets Recognize and Split run before any strokes are
            // assigned.
            m_strokes = new IStroke[0];
        }

        #region IField Members

        public string Id
        {
            get { return m_id.Id; }
        }

        public string Type
        {
            get { return m_id.Type; }
        }

        public string Description
        {
            get { return m_id.Description; }
        }

        public IPage Page
        {
            get { return m_page; }
        }

        public string Text
        {
            get
            {
                return m_text;
            }
        }

        public IStroke[] Strokes
        {
            get
            {
                return m_strokes;
            }

            set
            {
                // The array is stored as given, so later changes the caller makes to it show
                // through Strokes.
                m_strokes = value;
            }
        }
        #endregion
        public virtual void Recognize()
        {
            Log.MethodEntryId(m_id);

            // A failure or an empty candidate list leaves the text empty.
            string text = string.Empty;

            try
            {
                // The engine is started lazily; Split does the same, so either may be called
                // first.
                if (!Controller.IsRunning)
                {
                    Controller.StartEngine();
                }

                IRecognitionSegment segment = Controller.Process(Strokes, Page, ConvertToContentType(Type));

                if (segment.Candidates.Count != 0)
                {
                    text = segment.Candidates[0].Text;
                }
            }
            catch (Exception e)
            {
                Log.ErrorId(m_id, e);
            }

            // Text is replaced only after recognition finishes or fails, never partway through.
            m_text = text;
            Log.MethodEndId(m_id, m_text);
        }

        /// <summary>
        /// Splits Strokes into ranges separated by recognized separator words. For 10 strokes with
        /// a separator at strokes 4–5, the result is [0,4) and [6,10).
        /// </summary>
        protected IndexRange[] Split(string separator)
        {
            if (!Controller.IsRunning)
            {
                Controller.StartEngine();
            }

            IRecognitionSegment segment = Controller.Process(Strokes, Page, ConvertToContentType(Type));

            // Each returned range is a candidate word as long as the separator, still to be
            // confirmed below.
            IndexRange[] ranges = segment.FindWord(separator.Length, Configuration.SearchFieldSeparatorInAllCandidates);
            string text = string.Empty;
            ArrayList result = new ArrayList();

            foreach (IndexRange range in ranges)
            {
                // FirstIndex and LastIndex are used here as inclusive stroke indexes into Strokes.
                IStroke[] tmpStrokes = GetStrokesRange(Strokes, range.FirstIndex, range.LastIndex);
                text = Controller.ProcessSeparator(tmpStrokes, Page);
                // Each candidate is checked again by separator recognition and compared without
                // regard to case.
                if (string.Compare(text, separator, true, CultureInfo.InvariantCulture) == 0)
                {
                    result.Add(range);
                }
            }

            int iFirst = 0;
            int iLast = Strokes.Length - 1;
            ArrayList splitRanges = new ArrayList();
            foreach (IndexRange range in result)
            {
                // Consecutive separators, or a separator at index 0, give a zero-length range
                // here.
                iLast = range.FirstIndex - 1;
                // The second argument is a count. With 5 strokes and a separator at strokes 0–1,
                // iLast is -1, giving IndexRange(0, 0), and iFirst becomes 2.
                splitRanges.Add(new IndexRange(iFirst, iLast - iFirst + 1));
                iFirst = range.LastIndex + 1;
            }
            // Trailing strokes after the last separator form a final range; if there are none, no
            // empty range is added.
            if (iFirst <= Strokes.Length - 1)
            {
                // Continuing that example, the final range is IndexRange(2, 3). With no confirmed
                // separator this is the whole field, IndexRange(0, Length); with no strokes, no
                // range is added and an empty array is returned.
                splitRanges.Add(new IndexRange(iFirst, Strokes.Length - iFirst));
            }

            return (IndexRange[])splitRanges.ToArray(typeof(IndexRange));
        }


        /// <summary>
        /// Both indexes are inclusive; a reversed pair yields an empty array.
        /// </summary>
        protected IStroke[] GetStrokesRange(IStroke[] strokes, int firstStrokeIndex, int lastStrokeIndex)
		{
            if (firstStrokeIndex > lastStrokeIndex)
			{
                return new IStroke[0];
			}
			
			IStroke[] result = new IStroke[lastStrokeIndex - firstStrokeIndex + 1];
			// Array.Copy throws if the indexes fall outside the strokes array.
			System.Array.Copy(strokes, firstStrokeIndex, result, 0, result.Length);
			return result;
		}
    }
}
