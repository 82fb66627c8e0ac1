using Calbelia.ExtensionInterface;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// Repository element located by a path from a root.
	/// </summary>
	public interface IFolderItem :  IAdaptable
	{
		/// <summary>
		/// Gets or sets whether mother repository has a problem with this item (file or directory corruption).
		/// </summary>
		bool			Fault{get; set;}
		
		/// <summary>
		/// Gets or sets the name of the locatable.
		/// </summary>
		string			Name{get; set;}
		
		/// <summary>
		/// Gets or sets the full name of the locatable.
		/// </summary>
		string			FullName{get; set;}

		/// <summary>Gets or sets the parent container of this locatable.</summary>
		IDocumentContainer	Parent{get; set;}

		/// <summary>
		/// Gets the repository containing this locatable, or null.
		/// </summary>
		IRepository	Repository {get; set;}

		/// <summary>
		/// Gets whether this item is in the trash or part of a tree that is in the trash.
		/// </summary>
		bool	NestedInTrash {get;}
	}
}
