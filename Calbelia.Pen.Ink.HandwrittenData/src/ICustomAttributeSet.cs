using System;
using System.Collections;

using Calbelia.ExtensionInterface;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// This interface defines a custom attribute of a page or an area.
	/// </summary>
	public interface ICustomAttribute : IAdaptable, ICloneable
	{
		/// <summary>Gets the value of the attribute.</summary>
		string		Value {get;}

		/// <summary>Gets the name of the attribute.</summary>
		string		Name {get;}
	}

	/// <summary>
	/// Manages a set of custom attributes (name+value).
	/// </summary>
	public interface ICustomAttributeSet : IAdaptable, IEnumerable, ICloneable
	{
		/// <summary>Gets the number of attributes in the list.</summary>
		int		Count {get;}

		/// <summary>Gets the value off an attribute by its name</summary>
		string	this[string name] {get; set;}


		/// <summary>Returns whether the given attribute belongs to this set or not.</summary>
		bool		Contains(ICustomAttribute attribute);

		/// <summary>Returns whether an attribute with the given name belongs to this set or not.</summary>
		bool		Contains(string name);


		/// <summary>Add an attribute to this set.</summary>
		void			Add(ICustomAttribute attribute);

		/// <summary>Add an attribute to this set.</summary>
		void			Add(string name, string val);


		/// <summary>Removes an attribute from this set.</summary>
		void	Remove(ICustomAttribute attribute);

		/// <summary>Removes an attribute from this set.</summary>
		void	Remove(string name);

		/// <summary>Removes all attributes from this set.</summary>
		void			Clear();
	}
}
