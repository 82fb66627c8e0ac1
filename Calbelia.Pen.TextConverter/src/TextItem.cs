using System;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// Summary description for TextItem.
	/// </summary>
	public class TextItem
	{
		/// <summary>
		/// Shared by reference among all entries of one word in TextDocument.
		/// </summary>
		IRecognitionSegment	m_wordSegment;
		string				m_text;
		int					m_pageIndex;

		/// <summary>
		/// Initializes a new instance of the <see cref="TextItem"/> class.
		/// </summary>
		/// <param name="pageIndex">Index of the page.</param>
		/// <param name="wordSegment">The word segment.</param>
		public TextItem(int pageIndex, IRecognitionSegment wordSegment)
		{
			m_pageIndex		= pageIndex;
			m_wordSegment	= wordSegment;
			// Guarantees at least one candidate, so Candidates[0] below always exists.
			if (m_wordSegment.Candidates.Count == 0)
			{
				m_wordSegment.Candidates.Add(Factory.CreateRecognitionCandidate(string.Empty, 1));
			}
			// Starts from the top candidate; later edits change only this copy until corrections
			// are validated.
			m_text			= m_wordSegment.Candidates[0].Text;
		}

		/// <summary>
		/// Gets the index of the page.
		/// </summary>
		public int PageIndex
		{
			get
			{
				return m_pageIndex;
			}
		}

		/// <summary>
		/// Gets the word.
		/// </summary>
		public IRecognitionSegment WordSegment
		{
			get
			{
				return m_wordSegment;
			}
		}

		/// <summary>
		/// Gets or sets the text.
		/// </summary>
		public string Text
		{
			get
			{
				return m_text;
			}
			set
			{
				// Edits here do not touch the segment's candidates.
				m_text = value;
			}
		}
	}
}
