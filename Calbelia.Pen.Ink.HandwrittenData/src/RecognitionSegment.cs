/*
 * Holds one node of a handwriting recognition tree: candidate texts, child segments, and the first
 * and last stroke and point indices it covers. Its level (Word, Line or Text) is inferred from how
 * deep its children go, and Split and FindWord dispatch on that level. Line-level methods give
 * each word child a stroke range that runs up to the next word's first stroke. Text-level search
 * joins each line's results, while text split walks every word of every line with one running
 * start index. Results are IndexRange values built from a start stroke and a count.
 */
namespace Calbelia.Pen.Ink.HandwrittenData
{
	using System;
	using System.Collections;
	using System.Globalization;

	using Calbelia.Collections;
	using Calbelia.ExtensionInterface;

	/// <summary>
	/// Protects the internal recognition segments
	/// </summary>
	[Serializable]
	internal sealed class RecognitionSegment : AdaptableObject, IRecognitionSegment
	{
		/// <summary>
		/// Runs once before the type is first used, registering one adapter factory for both this
		/// class and the Sdk type with the platform adapter manager.
		/// </summary>
		static RecognitionSegment()
		{
			IAdapterManager manager = Platform.AdapterManager;
			IAdapterFactory factory = new RecognitionSegmentAdapterFactory();
			manager.RegisterAdapters(factory, typeof (RecognitionSegment));
			manager.RegisterAdapters(factory, typeof (Sdk.RecognitionSegment));
		}
	
		/// <summary>
		/// Constructor.
		/// </summary>
		public RecognitionSegment()
		{
			// Both lists start empty, so a new segment reports its Type as Word until sub-segments
			// are added.
			m_candidates = new RecognitionCandidateList();
			m_subSegments = new RecognitionSegmentList();
		}
		
		/// <summary>
		/// Deep copy of the segment.
		/// </summary>
		public RecognitionSegment Clone()
		{
			return (RecognitionSegment) ((ICloneable) this).Clone();
		}

		/// <summary>
		/// Builds a fresh segment, then swaps its empty lists for clones of this segment's
		/// candidate and sub-segment lists; the four indices are ints copied by value.
		/// </summary>
		object ICloneable.Clone()
		{
			RecognitionSegment segment;
			segment = new RecognitionSegment();
			segment.m_candidates = m_candidates.Clone();
			segment.m_subSegments = m_subSegments.Clone();
			segment.m_firstStrokeIndex = m_firstStrokeIndex;
			segment.m_firstPointIndex  = m_firstPointIndex;
			segment.m_lastStrokeIndex  = m_lastStrokeIndex;
			segment.m_lastPointIndex   = m_lastPointIndex;
			return segment;
		}

		/// <summary>
		/// Clear all segments.
		/// </summary>
		public void Clear()
		{
			// After Clear there are no sub-segments, so Type reports Word and Split or FindWord
			// return empty arrays.
			m_firstStrokeIndex = 0;
			m_firstPointIndex  = 0;
			m_lastStrokeIndex  = 0;
			m_lastPointIndex   = 0;
		
			m_candidates.Clear();
			m_subSegments.Clear();
		}
		
		/// <summary>
		/// Splits a segment according to the separators, at style level
		/// (text -> lines / line -> words)
		/// </summary>
		public IndexRange[] Split(string[] separators, bool searchInAllCandidates)
		{
			// Type is recomputed from the children on every access; a Word-level segment has
			// nothing beneath it to split, hence the empty array.
			if (Type == RecognitionSegmentType.Text)
			{
				// line group
				return SplitText(separators, searchInAllCandidates);
			}
			else if (Type == RecognitionSegmentType.Line) 
			{
				// line
				return SplitLine(separators, searchInAllCandidates);
			}
			else
			{
				// word
				return new IndexRange[0];
			}
		}

		/// <summary>
		/// Find a word at the underlying level (ex: text / all lines words)
		/// </summary>
		public IndexRange[] FindWord(string word, bool searchInAllCandidates)
		{
			if (Type == RecognitionSegmentType.Text)
			{
				// line group
				return FindWordInText(word, searchInAllCandidates);
			}
			else if (Type == RecognitionSegmentType.Line) 
			{
				// line
				return FindWordInLine(word, searchInAllCandidates);
			}
			else
			{
				// word
				return new IndexRange[0];
			}
		}

		/// <summary>
		/// Find a word at the underlying level (ex: text / all lines words)
		/// </summary>
		public IndexRange[] FindWord(int wordLength, bool searchInAllCandidates)
		{
			if (Type == RecognitionSegmentType.Text)
			{
				// line group
				return FindWordInText(wordLength, searchInAllCandidates);
			}
			else if (Type == RecognitionSegmentType.Line) 
			{
				// line
				return FindWordInLine(wordLength, searchInAllCandidates);
			}
			else
			{
				// word
				return new IndexRange[0];
			}
		}

		IndexRange[] FindWordInText(string word, bool searchInAllCandidates)
		{
			ArrayList ranges = new ArrayList();
			// Each line is called through the interface, so it runs its own Type dispatch; ranges
			// are joined in line order.
			foreach (IRecognitionSegment line in SubSegments)
			{
				ranges.AddRange(line.FindWord(word, searchInAllCandidates));
			}
			
			return (IndexRange[]) ranges.ToArray(typeof (IndexRange));
		}

		IndexRange[] FindWordInLine(string word, bool searchInAllCandidates)
		{
			ArrayList ranges = new ArrayList();
			int firstStrokeIndex = this.FirstStrokeIndex;
			int lastStrokeIndex = this.LastStrokeIndex;
			for (int k = 0; k < this.SubSegments.Count; k++)
			{
				IRecognitionSegment wordSegment = this.SubSegments[k];
				// Word k spans from its own first stroke to the stroke before word k+1 begins, and
				// the last word runs to this line's LastStrokeIndex; words starting at strokes 3
				// and 7 in a line ending at 10 give ranges (3,4) and (7,4).
				firstStrokeIndex = wordSegment.FirstStrokeIndex;
				if (k == this.SubSegments.Count - 1)
					lastStrokeIndex = this.LastStrokeIndex;
				else
					lastStrokeIndex = SubSegments[k + 1].FirstStrokeIndex - 1;
				for (int j = 0; j <  wordSegment.Candidates.Count; j++)
				{
					// Only the first candidate of each word is tested unless searchInAllCandidates
					// is set.
					if (j > 0 && !searchInAllCandidates)
						break;
					IRecognitionCandidate candidate = wordSegment.Candidates[j];
					string candidateText = candidate.Text;
					// The match ignores case under invariant culture rules, and a word adds its
					// range at most once even if several candidates match.
					if (String.Compare(candidateText, word, true, CultureInfo.InvariantCulture) == 0)
					{
						// The count is clamped to zero, so indices out of order give an empty
						// range rather than a negative count.
						ranges.Add(new IndexRange(firstStrokeIndex, Math.Max(0, lastStrokeIndex-firstStrokeIndex+1)));
						// no need to check the other candidates for this word
						break;
					}
				}
			}
			return (IndexRange[]) ranges.ToArray(typeof (IndexRange));
		}


		IndexRange[] FindWordInText(int wordLength, bool searchInAllCandidates)
		{
			ArrayList ranges = new ArrayList();
			foreach (IRecognitionSegment line in SubSegments)
			{
				ranges.AddRange(line.FindWord(wordLength, searchInAllCandidates));
			}
			
			return (IndexRange[]) ranges.ToArray(typeof (IndexRange));
		}

		IndexRange[] FindWordInLine(int wordLength, bool searchInAllCandidates)
		{
			ArrayList ranges = new ArrayList();
			int firstStrokeIndex = this.FirstStrokeIndex;
			int lastStrokeIndex = this.LastStrokeIndex;
			for (int k = 0; k < this.SubSegments.Count; k++)
			{
				IRecognitionSegment wordSegment = this.SubSegments[k];
				firstStrokeIndex = wordSegment.FirstStrokeIndex;
				if (k == this.SubSegments.Count - 1)
					lastStrokeIndex = this.LastStrokeIndex;
				else
					lastStrokeIndex = SubSegments[k + 1].FirstStrokeIndex - 1;
				for (int j = 0; j <  wordSegment.Candidates.Count; j++)
				{
					if (j > 0 && !searchInAllCandidates)
						break;
					IRecognitionCandidate candidate = wordSegment.Candidates[j];
					string candidateText = candidate.Text;
					// Same range logic as the string search, but any tested candidate whose text
					// has exactly wordLength characters counts as a match.
					if (candidateText.Length == wordLength)
					{
						ranges.Add(new IndexRange(firstStrokeIndex, Math.Max(0, lastStrokeIndex-firstStrokeIndex+1)));
						// no need to check the other candidates for this word
						break;
					}
				}
			}
			return (IndexRange[]) ranges.ToArray(typeof (IndexRange));
		}


		IndexRange[] SplitText(string[] separators, bool searchInAllCandidates)
		{
			ArrayList ranges = new ArrayList();
			// The running start index carries across line boundaries, so one piece can span
			// several lines; only a separator word closes a piece.
			int firstStrokeIndex = this.FirstStrokeIndex;
			int lastStrokeIndex = this.LastStrokeIndex;
			foreach (IRecognitionSegment line in SubSegments)
			{
				for (int j = 0; j < line.SubSegments.Count; j++)
				{
					IRecognitionSegment word = line.SubSegments[j];
					// for each candidates at word level
					for (int k = 0; k < word.Candidates.Count; k++) 
					{
						if (k > 0 && !searchInAllCandidates)
							break;
						IRecognitionCandidate candidate = word.Candidates[k];
						string candidateText = candidate.Text;
						// for each separator
						bool isSeparator = false;
						foreach (string separator in separators)
						{
							// Unlike FindWord, this comparison is case-sensitive, still under
							// invariant culture rules.
							if (String.Compare(candidateText, separator, false, CultureInfo.InvariantCulture) == 0)
							{
								isSeparator = true;
								break;
							}
						}
						if (isSeparator)
						{
							// The piece ends just before the separator word, so the separator's
							// strokes fall in no range; a separator at the segment's first stroke,
							// with start 0, gives last -1 and a zero-count range (0,0).
							lastStrokeIndex = word.FirstStrokeIndex - 1;
							ranges.Add(new IndexRange(firstStrokeIndex, Math.Max(0, lastStrokeIndex-firstStrokeIndex+1)));
							// The next piece starts at the following word, or one past the line's
							// last stroke when the separator ends the line.
							if (j == line.SubSegments.Count - 1)
								firstStrokeIndex = line.LastStrokeIndex+1;
							else
								firstStrokeIndex = line.SubSegments[j + 1].FirstStrokeIndex;
							// no need to check the other candidates for this word
							break;
						}
						else 
						{
							if (j == line.SubSegments.Count - 1)
								lastStrokeIndex = line.LastStrokeIndex;
							else
								lastStrokeIndex = line.SubSegments[j + 1].FirstStrokeIndex - 1;
						}
					}
				}
			}
			// last line
			if (this.LastStrokeIndex >= firstStrokeIndex)
			{
				// The trailing piece after the last separator is added only if strokes remain;
				// strokes 0 to 9 with a separator word at stroke 4 and the next word at 6 give
				// (0,4) and then (6,4).
				ranges.Add(new IndexRange(firstStrokeIndex, Math.Max(0, this.LastStrokeIndex-firstStrokeIndex+1)));
			}
			return (IndexRange[]) ranges.ToArray(typeof (IndexRange));
		}
		
		/// <summary>
		/// Same separator logic as SplitText but over this line's own words only, so a piece never
		/// spans past this segment.
		/// </summary>
		IndexRange[] SplitLine(string[] separators, bool searchInAllCandidates)
		{
			ArrayList ranges = new ArrayList();
			int firstStrokeIndex = this.FirstStrokeIndex;
			int lastStrokeIndex = this.LastStrokeIndex;
			for (int j = 0; j < SubSegments.Count; j++)
			{
				IRecognitionSegment word = SubSegments[j];

				// for each candidates at word level
				for (int k = 0; k < word.Candidates.Count; k++) 
				{
					if (k > 0 && !searchInAllCandidates)
						break;
					IRecognitionCandidate candidate = word.Candidates[k];
					string candidateText = candidate.Text;
					// for each separator
					bool isSeparator = false;
					foreach (string separator in separators)
					{
						if (String.Compare(candidateText, separator, false, CultureInfo.InvariantCulture) == 0)
						{
							isSeparator = true;
							break;
						}
					}
					if (isSeparator)
					{
						lastStrokeIndex = word.FirstStrokeIndex - 1;
						ranges.Add(new IndexRange(firstStrokeIndex, Math.Max(0, lastStrokeIndex-firstStrokeIndex+1)));
						// When the separator is the last word, the start moves past
						// LastStrokeIndex, so the trailing check adds no empty range.
						if (j == SubSegments.Count - 1)
							firstStrokeIndex = this.LastStrokeIndex+1;
						else
							firstStrokeIndex = SubSegments[j + 1].FirstStrokeIndex;
						// no need to check the other candidates for this word
						break;
					}
					else 
					{
						if (j == SubSegments.Count - 1)
							lastStrokeIndex = this.LastStrokeIndex;
						else
							lastStrokeIndex = SubSegments[j + 1].FirstStrokeIndex - 1;
					}
				}
			}
			// last word
			if (this.LastStrokeIndex >= firstStrokeIndex)
			{
				ranges.Add(new IndexRange(firstStrokeIndex, Math.Max(0, this.LastStrokeIndex-firstStrokeIndex+1)));
			}
			return (IndexRange[]) ranges.ToArray(typeof (IndexRange));
		}
		
		/// <summary>
		/// Sub segments.
		/// </summary>
		public ISegmentList SubSegments { get { return m_subSegments; } }
		
		/// <summary>
		/// First stroke index in underlying segment.
		/// </summary>
		public int FirstStrokeIndex 
		{ 
			get { return m_firstStrokeIndex; }
			set { m_firstStrokeIndex = value; }
		}
		
		/// <summary>
		/// First point index in underlying segment.
		/// </summary>
		public int FirstPointIndex 
		{ 
			get { return m_firstPointIndex; }
			set { m_firstPointIndex = value; }
		}
		
		/// <summary>
		/// Last stroke index in underlying segment.
		/// </summary>
		public int LastStrokeIndex 
		{ 
			get { return m_lastStrokeIndex; }
			set { m_lastStrokeIndex = value; }
		}
		
		/// <summary>
		/// Last point index in underlying segment.
		/// </summary>
		public int LastPointIndex 
		{ 
			get { return m_lastPointIndex; }
			set { m_lastPointIndex = value; }
		}
		
		/// <summary>
		/// Recognition segment style.
		/// </summary>
		public RecognitionSegmentType Type
		{
			get
			{
				// Only the first child is inspected: no children means Word, a childless first
				// child means Line, and anything deeper means Text.
				if (SubSegments.Count == 0)
				{
					return RecognitionSegmentType.Word;
				}
				else if (SubSegments[0].SubSegments.Count == 0)
				{
					return RecognitionSegmentType.Line;
				}
				else
				{
					return RecognitionSegmentType.Text;
				}
			}
		}

		/// <summary>
		/// Candidates.
		/// </summary>
		public ICandidateList Candidates { get { return m_candidates; } }

		private int m_firstStrokeIndex;
		private int m_lastStrokeIndex;
		/// <summary>
		/// Point indices are stored, reset by Clear and copied by Clone, but the split and search
		/// methods read only the stroke indices.
		/// </summary>
		private int m_firstPointIndex;
		private int m_lastPointIndex;

		private RecognitionCandidateList m_candidates;
		/// <summary>
		/// Typed as the concrete list so Clone can call its deep Clone; SubSegments exposes it as
		/// ISegmentList.
		/// </summary>
		private RecognitionSegmentList m_subSegments;
	}

}
