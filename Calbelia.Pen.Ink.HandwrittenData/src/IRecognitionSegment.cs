using System;
using System.Drawing;
using Calbelia.ExtensionInterface;
using Calbelia.Collections;
using Calbelia.Pen.Ink.HandwrittenData.Extensions;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// This type defines if a recognition segment is a line or text.
	/// </summary>
	public enum RecognitionSegmentType
	{
		/// <summary>
		/// Text type.
		/// </summary>
		Text = 0x00,
		/// <summary>
		/// Line type.
		/// </summary>
		Line = 0x01,
		/// <summary>
		/// Word type.
		/// </summary>
		Word = 0x02

	};

	/// <summary>
	/// Recognition segment.
	/// </summary>
	public interface IRecognitionSegment : IAdaptable, ICloneable
	{
		/// <summary>
		/// Gets the list of child recognition segment.
		/// </summary>
		ISegmentList		SubSegments {get;}
		/// <summary>
		/// Gets or sets the first stroke index.
		/// </summary>
		int			FirstStrokeIndex {get; set;}
		/// <summary>
		/// Gets or sets the first point index.
		/// </summary>
		int			FirstPointIndex {get; set;}
		/// <summary>
		/// Gets or sets the last stroke index.
		/// </summary>
		int			LastStrokeIndex {get; set;}
		/// <summary>
		/// Gets or sets the last point index.
		/// </summary>
		int			LastPointIndex {get; set;}
		/// <summary>
		/// Gets the current type.
		/// </summary>
		RecognitionSegmentType	Type {get;}
		/// <summary>
		/// Gets the list of candidate.
		/// </summary>
		ICandidateList		Candidates {get;}
		/// <summary>
		/// Clears the children and candidates.
		/// </summary>
		void				Clear();
		/// <summary>
		/// Splits a string into an array of string beginning at the first character using break
		/// into recognised sub-segments of segments, punctuation and spaces.
		/// </summary>
		/// <returns>the array of break indexes</returns>
		IndexRange[]	Split(string[] separators, bool searchInAllCandidates);
		/// <summary>
		/// Finds all boxes with a specified name.
		/// </summary>
		/// <param name="word">The word to find</param>
		/// <param name="searchInAllCandidates">If true all hypothesis are considered, else only
		/// the highest one is considered.</param>
		/// <returns>the array of indexes</returns>
		IndexRange[] FindWord(string word, bool searchInAllCandidates);
		/// <summary>
		/// Finds all boxes with a specified length.
		/// </summary>
		IndexRange[] FindWord(int wordLength, bool searchInAllCandidates);
	}
}
