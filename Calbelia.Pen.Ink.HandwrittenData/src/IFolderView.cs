using Calbelia.ExtensionInterface;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// This interface extends IDocumentContainer adding currentsearch session information.
	/// </summary>
	public interface IFolderView : IDocumentContainer, IFolderItem, IAdaptable
	{
		/// <summary>
		/// Gets or sets the current search session identifier.
		/// </summary>
		int	Session {get; set;}
	}
}
