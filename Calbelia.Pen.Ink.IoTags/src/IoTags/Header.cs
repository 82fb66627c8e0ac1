/*
 * Finds the handwritten header line next to a tag gesture and splits its strokes among the
 * configured fields. The constructor creates one field per configured field. Populate selects
 * strokes in a band around the gesture, runs text recognition to split them into lines, and keeps
 * each line whose vertical centre lies within the gesture bounds. PopulateFields then cuts the
 * kept strokes at recognized separators and gives each piece to the next field. Recognize then
 * runs each field's recognition on whatever strokes Populate last gave it.
 */
using System;
using System.Drawing;
using Calbelia.ExtensionInterface;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Log;
using Calbelia.Pen.PageEditor;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.HandwritingRecognition;

namespace Calbelia.Pen.Ink.IoTags {
	[Serializable]
	public class Header : AdaptableObject, IHeader {
		[NonSerialized]
		static private Log Log = new Log();

		/// <summary>
		/// Runs once, before the first Header is used, so adapters for both this Header and the Sdk
		/// Header are registered with the platform manager.
		/// </summary>
		static Header()
		{
			IAdapterManager manager = Calbelia.ExtensionInterface.Platform.AdapterManager;			
			IAdapterFactory factory = new HeaderAdapterFactory();
			manager.RegisterAdapters(factory, typeof(Header));
			manager.RegisterAdapters(factory, typeof(Calbelia.Pen.Ink.Sdk.Header));
		}
		public Header(TagInfo tagInfo, HeaderConfiguration configuration) {
			Require.IsNotNull(tagInfo, "tagInfo");
			Require.IsNotNull(configuration, "configuration");
			
			Log.MethodEntry(configuration);

			m_tagInfo = tagInfo;
			m_configuration = configuration;
			// Starts with an empty array so Strokes is never null before Populate runs.
			m_strokes = new IStroke[0];
			m_fields = new System.Collections.ArrayList();
			InitializeFields();
		}
		public IField[] Fields {   
			get{   
				return m_fields.ToArray(typeof(IField)) as IField[];
			}
		}
		public IStroke[] Strokes {   
			get{   
				return m_strokes;
			}
		}
		public IPage Page {   
			get{   
				return m_tagInfo.Page;
			}
		}
		public void Populate(IStroke[] excludedStrokes) {
			Log.MethodEntry();

			RectangleF headerZone = RectangleF.Empty;
			// Each zone adds HeaderZoneMargin above and below the gesture: with gesture Y 100 and
			// height 40, the zone spans Y 70 to 170.
			switch (Configuration.HeaderZone) {   
				case Configuration.HeaderZoneType.RightSideOfTag:   
					headerZone = new RectangleF(m_tagInfo.GestureBounds.Right, 
						                        m_tagInfo.GestureBounds.Y - HeaderZoneMargin,
												Page.Size.Width, 
						                        m_tagInfo.GestureBounds.Height + (2 * HeaderZoneMargin));
	                break;
				case Configuration.HeaderZoneType.LeftSideOfTag:   
					headerZone = new RectangleF(0,
												m_tagInfo.GestureBounds.Y - HeaderZoneMargin,
												m_tagInfo.GestureBounds.X, 
						                        m_tagInfo.GestureBounds.Height + (2 * HeaderZoneMargin));
					break;
				case Configuration.HeaderZoneType.BothSideOfTag:   
				// BothSideOfTag and any unlisted value use the full page width.
				default:   
					headerZone = new RectangleF(0, 
												m_tagInfo.GestureBounds.Y - HeaderZoneMargin, 
												Page.Size.Width,
												m_tagInfo.GestureBounds.Height + (2 * HeaderZoneMargin));
					break;
			}

			Selection selection = new Selection(Page, new Region(headerZone));
			
			// A null excludedStrokes makes this foreach throw.
			foreach (IStroke stroke in excludedStrokes) {
				selection.RemoveStroke(stroke);
			}

			if (!Controller.IsRunning) {
				Controller.StartEngine();
			}
			IRecognitionSegment segment = Controller.Process(selection.Strokes.ToArray(typeof(IStroke)) as IStroke[], Page, ContentType.Text);

			System.Collections.ArrayList strokeList = new System.Collections.ArrayList();
			// Each sub-segment is one recognized line, and its inclusive stroke indexes point into
			// selection.Strokes: indexes 3 to 7 copy 5 strokes.
			foreach (IRecognitionSegment line in segment.SubSegments) {
				IStroke[] lineStrokes = new IStroke[line.LastStrokeIndex - line.FirstStrokeIndex + 1];
				selection.Strokes.CopyTo(line.FirstStrokeIndex, lineStrokes, 0, line.LastStrokeIndex - line.FirstStrokeIndex + 1);

				if (IsHeader(lineStrokes)) {   
					foreach (IStroke stroke in lineStrokes) {
						// Stores the page's stroke with that Id rather than the selection's
						// object.
						strokeList.Add(Page.Strokes[stroke.Id]);
					}
				}
			}

			// The order depends on the stroke type's default comparison, and Split works with
			// stroke indexes in this order.
			strokeList.Sort();
			m_strokes = strokeList.ToArray(typeof(IStroke)) as IStroke[];
			PopulateFields();
		}
		public void Recognize(){
			foreach(IField field in m_fields){
				field.Recognize();
			}
		}
		private void InitializeFields() {
			foreach (FieldConfiguration fieldConfiguration in m_configuration.Fields) {
				m_fields.Add(FieldFactory.Create(Page, fieldConfiguration));
			}
		}
		private void PopulateFields() {
			// With no header strokes, every field is cleared so none keeps strokes from an earlier
			// Populate.
			if (m_strokes.Length == 0) {   
				foreach (IField field in Fields) {   
					field.Strokes = new IStroke[0];
				}
				return;
			}

			Collections.IndexRange[] strokeRanges = this.Split();
			int index = 0;
			foreach (Collections.IndexRange strokeRange in strokeRanges) {
				// When there are more ranges than fields, GetField adds a Text field on the fly.
				IField field = this.GetField(index++);
				IStroke[] strokes = this.GetStrokesRange(Strokes, strokeRange.FirstIndex, strokeRange.LastIndex);
				field.Strokes = strokes;
			}
			// Fields left over after the last range are cleared.
			for (; index < m_fields.Count; index++) {
				((IField)m_fields[index]).Strokes = new IStroke[0];
			}
		}
		/// <summary>
		/// Finds the separator strokes and returns the stroke ranges between them. FindWord gets
		/// the separator's length and a configuration flag. Each candidate is recognized again with
		/// ProcessSeparator, and only those that match the separator text, ignoring case under the
		/// invariant culture, are kept.
		/// </summary>
		private Collections.IndexRange[] Split() {
			if (!Controller.IsRunning) {
				Controller.StartEngine();
			}
			IRecognitionSegment segment = Controller.Process(Strokes, Page, ContentType.Text);
			Collections.IndexRange[] indexRanges = segment.FindWord(m_configuration.FieldSeparator.Length, Configuration.SearchFieldSeparatorInAllCandidates);

			string str = string.Empty;
			System.Collections.ArrayList indexRangeList = new System.Collections.ArrayList();
			foreach (Collections.IndexRange indexRange in indexRanges) {
				IStroke[] strokes = GetStrokesRange(Strokes, indexRange.FirstIndex, indexRange.LastIndex);
				str = Controller.ProcessSeparator(strokes, Page);
				if (string.Compare(str, m_configuration.FieldSeparator, true, System.Globalization.CultureInfo.InvariantCulture) == 0) {
					indexRangeList.Add(indexRange);
				}
			}

			// Each range is built as (first index, count). With 10 strokes and a separator on
			// strokes 4 to 5, this gives (0, 4) and then (6, 4). A separator on stroke 0 gives a
			// first range with a count of 0.
			int index = 0;
			int n = Strokes.Length - 1;
			System.Collections.ArrayList ranges = new System.Collections.ArrayList();
			foreach (Collections.IndexRange range in indexRangeList) {
				n = range.FirstIndex - 1;
				ranges.Add(new Collections.IndexRange(index, n - index +1));
				index = range.LastIndex + 1;
			}

			// Adds the strokes after the last separator, if any remain. A separator that ends on
			// the last stroke adds nothing here.
			if (index <= Strokes.Length - 1) {
				ranges.Add(new Collections.IndexRange(index, Strokes.Length - index));
			}

			return ranges.ToArray(typeof(Collections.IndexRange)) as Collections.IndexRange[];

		}
		/// <summary>
		/// A line counts as header when its vertical midpoint lies within the gesture's top and
		/// bottom, inclusive: a line from 90 to 130 has midpoint 110 and passes for a gesture from
		/// 100 to 140.
		/// </summary>
		private bool IsHeader(IStroke[] lineStrokes) {
			RectangleF bounds = GetBounds(lineStrokes);
			float y = bounds.Top + ((bounds.Bottom - bounds.Top) / 2);

			if (y >= m_tagInfo.GestureBounds.Top && y <= m_tagInfo.GestureBounds.Bottom) {   
				return true;
			}

			return false;
		}
		/// <summary>
		/// Unions the path bounds of every stroke; with no strokes the result is RectangleF.Empty.
		/// </summary>
		private RectangleF GetBounds(System.Collections.IEnumerable strokes) {
			RectangleF rect = RectangleF.Empty;
			foreach (IStroke stroke in strokes) {   
				RectangleF b = (stroke.Features as StrokeGraphicsFeatures).GraphicsPath.GetBounds();
				rect = rect.IsEmpty ? b : RectangleF.Union(rect, b);
			}
			return rect;
		}
		/// <summary>
		/// Both indexes are inclusive; a first index past the last one gives an empty array.
		/// </summary>
		private IStroke[] GetStrokesRange(IStroke[] strokes, int firstStrokeIndex, int lastStrokeIndex) {
			if (firstStrokeIndex > lastStrokeIndex) {
				return new IStroke[0];
			}
			IStroke[] selection = new IStroke[lastStrokeIndex - firstStrokeIndex + 1];

			Array.Copy(strokes, firstStrokeIndex, selection, 0, selection.Length);
			return selection;
		}
		/// <summary>
		/// Because PopulateFields asks for fields in order, an index equal to the count is the only
		/// way past the end, and it appends a default Text field.
		/// </summary>
		private IField GetField(int index) {
			Log.MethodEntry(index);
			if (index == m_fields.Count) {
				Log.Warning("Found unexpected field!!!");
				m_fields.Add(FieldFactory.Create(Page, new FieldConfiguration(FieldType.Text.ToString())));
			}
			return (IField)m_fields[index];
		}

		/// <summary>
		/// Extra height added above and below the gesture bounds when building the header zone.
		/// </summary>
		private const int HeaderZoneMargin = 30;
		private TagInfo m_tagInfo;
		private HeaderConfiguration m_configuration;
		private System.Collections.ArrayList m_fields;
		private IStroke[] m_strokes;
	}
}
