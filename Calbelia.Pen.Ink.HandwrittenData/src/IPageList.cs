using System;
using System.Collections;
using Calbelia.Exceptions;
using Calbelia.Localization;
using Calbelia.Tools;

using Calbelia.ExtensionInterface;
using Calbelia.Collections;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// Page list.
	/// </summary>
	public interface IPageList : IAdaptable, IEnumerable, ICloneable
	{
		/// <value>Gets the count of pages.</value>
		int	Count {get;}

		/// <value>Gets the page at the index position.</value>
		IPage	this[int index] {get;}


		/// <summary>Returns the content in an array.</summary>
		IPage[]		ToArray();


		/// <summary>Checks whether a page is in this list.</summary>
		bool		Contains(IPage page);

		/// <summary>Gets the index of a page in this list.</summary>
		int			IndexOf(IPage page);

		/// <summary>Inserts a page at a given position.</summary>
		void			Insert(int index, IPage page);

		/// <summary>Adds a page at the end of this list.</summary>
		void			Add(IPage page);

		/// <summary>Replaces a page.</summary>
		void			Replace(int index, IPage page);

		/// <summary>Removes a page at the index position.</summary>
		void			RemoveAt(int index);

		/// <summary>Removes the specific page.</summary>
		void			Remove(IPage page);
	}
}
