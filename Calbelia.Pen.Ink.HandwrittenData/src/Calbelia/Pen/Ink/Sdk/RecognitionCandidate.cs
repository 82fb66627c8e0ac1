/*
 * Wraps a handwritten-data recognition candidate as an Sdk IRecognitionCandidate. Text, Confidence
 * and ToString are read straight from the wrapped candidate, which the public constructor stores
 * and BaseCandidate hands back.
 */
using System;
using Calbelia.ExtensionInterface;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Ink.Sdk
{
	[Serializable]
	sealed class RecognitionCandidate : AdaptableObject, IRecognitionCandidate
	{
		Calbelia.Pen.Ink.HandwrittenData.RecognitionCandidate m_baseCandidate;

		// Hide default constructor.
		RecognitionCandidate(): base()
		{
		}

		/// <summary>
		/// The candidate is kept as given, so it must be non-null before any of the members that
		/// pass through to it are read.
		/// </summary>
		public RecognitionCandidate(Calbelia.Pen.Ink.HandwrittenData.RecognitionCandidate baseCandidate)
			: this()
		{
			m_baseCandidate = baseCandidate;
		}
		
		public string Text
		{
			get
			{
				return BaseCandidate.Text;
			}
		}

		public float Confidence
		{
			get
			{
				return BaseCandidate.Confidence;
			}
		}

		public override string ToString()
		{
			return BaseCandidate.ToString();
		}

		public Calbelia.Pen.Ink.HandwrittenData.RecognitionCandidate BaseCandidate
		{
			get
			{
				return m_baseCandidate;
			}
		}
	}
}
