using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Search
{
	/// <summary>
	/// Description résumée de ResultItem.
	/// </summary>
	public class ResultItem
	{
		private IDocument m_doc;
		private ResultItemData m_data;
		#region Public API
		/// <summary>
		/// Gets the doc.
		/// </summary>
		public IDocument Document
		{
			get {return m_doc;}
		}
		/// <summary>
		/// Gets the field data.
		/// </summary>
		public ResultItemData Data
		{
			get {return m_data;}
		}
		#endregion

		#region constructor
		/// <summary>
		/// Pairs a matched document with its score; both are stored as given.
		/// </summary>
		public ResultItem(IDocument doc, ResultItemData data)
		{
			m_doc = doc;
			m_data = data;
		}
		#endregion
	}

	/// <summary>
	/// Description résumée de ResultItemData.
	/// </summary>
	public class ResultItemData
	{
		#region Member Data
		/// <summary>
		/// Starts at the maximum so a match with no text criteria keeps full confidence.
		/// </summary>
		private float m_confidence = ContainingTextCriterion.ConfidenceMax;
		#endregion

		#region Public API
		/// <summary>
		/// Gets the authoring confidence of the text containing the keyword.
		/// </summary>
		public float Confidence
		{
			get {return m_confidence;}
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Receives the product of the text criteria confidences, e.g. 0.8 * 0.5 gives 0.4.
		/// </summary>
		public ResultItemData(float confidence)
		{
			m_confidence = confidence;
		}
		#endregion
	}
}
