using System;
using System.Collections;
using System.Drawing;

using Calbelia.ExtensionInterface;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// Comment.
	/// </summary>
	public interface IComment : IAdaptable, ICloneable
	{
		/// <summary>Gets or sets the identifier of the comment.</summary>
		int				Id{get; set;}

		/// <summary>Gets or sets the text of the comment.</summary>
		string			Text{get; set;}

		/// <summary>Gets or sets the bounds of the comment (in PageUnit).</summary>
		/// <value>The zone may be empty if Text is empty.</value>
		System.Drawing.RectangleF		Bounds{get; set;}

		/// <summary>Gets or sets the font of the comment (in PageUnit).</summary>
		/// <value>The font size is adjusted to fit the bounding zone in PageUnit.</value>
		System.Drawing.Font				Font{get; set;}

		/// <summary>Gets or sets the color of the comment in BGR format (0x00BBGGRR).</summary>
		int				Color{get; set;}

		/// <summary>Gets or sets the orientation of the comment (in degrees, clockwise).</summary>
		float				Orientation{get; set;}
	}

	/// <summary>
	/// Manage a collection of IComment.
	/// </summary>
	public interface ICommentList : IEnumerable, ICloneable
	{
		/// <value>Gets the count of comments.</value>
		int		Count {get;}

		/// <value>Gets or sets the comment at position index in the list.</value>
		IComment	this[int index] {get; set;}

		/// <summary>Returns the content in an array.</summary>
		IComment[]		ToArray();

		/// <summary>Checks if a given comment is in this list.</summary>
		bool		Contains(IComment comment);

		/// <summary>Returns the index of a given comment.</summary>
		int			IndexOf(IComment comment);

		/// <summary>Appends a comment at the end of the list.</summary>
		int		Add(IComment comment);

		/// <summary>Appends a set of comments at the end of the list.</summary>
		void			AddRange(IComment[] comments);

		/// <summary>Appends a set of comments at the end of the list.</summary>
		void			AddRange(ICommentList comments);

		/// <summary>Inserts a comment at a given index.</summary>
		void			Insert(int index, IComment comment);

		/// <summary>Removes a comment from this list.</summary>
		void			Remove(IComment comment);

		/// <summary>Removes a comment from this list.</summary>
		void			RemoveAt(int index);

		/// <summary>Clear this list.</summary>
		void			Clear();
	}
}
