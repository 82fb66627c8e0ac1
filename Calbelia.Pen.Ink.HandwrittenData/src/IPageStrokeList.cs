using System;
using System.Collections;

using Calbelia.ExtensionInterface;
using Calbelia.Collections;
using Calbelia.Pen.Ink.HandwrittenData.Extensions;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// Manages a bunch of strokes which are not area related.
	/// </summary>
	public interface IPageStrokeList : IStrokeList, ICloneable
	{
		/// <summary>
		/// Gets or sets the stroke at the given position index.
		/// </summary>
		IStroke	this[int index] {get; set;}

		/// <summary>Gets the range defined by the given index and count.</summary>
		IStroke[]	GetRange(int index, int count);

		/// <summary>Appends a stroke to this list.</summary>
		int				Add(IStroke stroke);
		/// <summary>Appends an array of strokes to this list.</summary>
		void			AddRange(IStroke[] strokes);
		/// <summary>Appends a list of strokes to this list.</summary>
		void			AddRange(IStrokeList strokes);

		/// <summary>Inserts an array of strokes at a given position.</summary>
		void			InsertRange(int index, IStroke[] strokes);
		/// <summary>Inserts a list of strokes at a given position.</summary>
		void			InsertRange(int index, IStrokeList strokes);

		/// <summary>Removes a stroke from this list using an index.</summary>
		void			RemoveAt(int index);
		/// <summary>Removes a stroke from this list.</summary>
		void			Remove(IStroke stroke);

		/// <summary>Clears content of this list.</summary>
		void			Clear();

		/// <summary>Sorts the stroke list elements using their Stroke.CompareTo method.</summary>
		void				Sort();

		/// <summary>Sorts the stroke list elements using a given comparer.</summary>
		void				Sort(IComparer comparer);

		/// <summary>Reverses the order of this stroke list.</summary>
		void				Reverse();
	}
}
