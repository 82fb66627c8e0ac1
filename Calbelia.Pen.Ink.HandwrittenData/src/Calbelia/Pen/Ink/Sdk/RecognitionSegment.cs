/*
 * Wraps a handwritten-data recognition segment as an Sdk IRecognitionSegment. Stroke and point
 * indices are passed through unchanged. SubSegments and Candidates wrap the base segment's nested
 * lists in new Sdk list objects on every read.
 */
using System;
using Calbelia.ExtensionInterface;
using HW=Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Ink.Sdk
{
	/// <summary>
	/// Represents a recognized ink segment.
	/// </summary>
	[Serializable]
	sealed class RecognitionSegment : AdaptableObject, IRecognitionSegment
	{
		#region Dynamic object handling
		Calbelia.Pen.Ink.HandwrittenData.IRecognitionSegment m_baseSegment = null;
		#endregion

		#region Constructors

		/// <summary>
		/// Hides default constructor.
		/// </summary>
		RecognitionSegment(): base()
		{
		}

		public RecognitionSegment(Calbelia.Pen.Ink.HandwrittenData.IRecognitionSegment baseSegment): this()
		{
			m_baseSegment = baseSegment;
		}
		#endregion

		public ISegmentList SubSegments
		{
			get
			{
				// The cast needs the base SubSegments to be the concrete RecognitionSegmentList
				// type; any other non-null implementation throws InvalidCastException here.
				return new RecognitionSegmentList((Calbelia.Pen.Ink.HandwrittenData.RecognitionSegmentList)BaseSegment.SubSegments);
			}
		}

		public int FirstStrokeIndex
		{
			get
			{
				return BaseSegment.FirstStrokeIndex;
			}
		}

		public int FirstPointIndex
		{
			get
			{
				return BaseSegment.FirstPointIndex;
			}
		}

		public int LastStrokeIndex
		{
			get
			{
				return BaseSegment.LastStrokeIndex;
			}
		}

		public int LastPointIndex
		{
			get
			{
				return BaseSegment.LastPointIndex;
			}
		}

		public ICandidateList Candidates
		{
			get
			{
				// The same rule as SubSegments applies here: the base Candidates must be a
				// concrete RecognitionCandidateList, and each read yields a new wrapper.
				return new RecognitionCandidateList((Calbelia.Pen.Ink.HandwrittenData.RecognitionCandidateList)BaseSegment.Candidates);
			}
		}

		public Calbelia.Pen.Ink.HandwrittenData.IRecognitionSegment BaseSegment
		{
			get
			{
				return m_baseSegment;
			}
		}
	}
}
