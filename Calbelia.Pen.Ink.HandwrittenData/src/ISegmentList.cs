using System;
using System.Collections;

using Calbelia.ExtensionInterface;
using Calbelia.Pen.Ink.HandwrittenData.Extensions;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// Manage a collection of IRecognitionSegment.
	/// </summary>
	public interface ISegmentList : IAdaptable, IEnumerable, ICloneable
	{
		/// <value>Gets the number of segments.</value>
		int	Count {get;}

		/// <summary>
		/// Gets a segment at a given index.
		/// </summary>
		/// <param name="index">Segment index to find</param>
		IRecognitionSegment		this[int index] {get;}

		/// <summary>Returns the content in an array.</summary>
		IRecognitionSegment[]		ToArray();

		/// <summary>Adds a segment to this list.</summary>
		int				Add(IRecognitionSegment candidate);

		/// <summary>Checks if a given segment is in this list.</summary>
		bool		Contains(IRecognitionSegment candidate);

		/// <summary>Returns the index of a given segment.</summary>
		int			IndexOf(IRecognitionSegment candidate);

		/// <summary>Inserts a segment at a given index.</summary>
		void			Insert(int index, IRecognitionSegment candidate);

		/// <summary>Removes a segment from this list.</summary>
		void			Remove(IRecognitionSegment candidate);

		/// <summary>Removes a segment from this list.</summary>
		void			RemoveAt(int index);

		/// <summary>Clears this list.</summary>
		void			Clear();
	}
}
