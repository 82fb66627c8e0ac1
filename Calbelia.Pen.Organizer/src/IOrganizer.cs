namespace Calbelia.Pen.Organizer
{
	using Calbelia.Pen.Ink.HandwrittenData;

	/// <summary>
	/// Interface designed initially for plugins
	/// </summary>
	public interface IOrganizer
	{
		/// <summary>
		/// Operations offered to plugins.
		/// </summary>
		void SendToTrash( IDocument document );

		void MoveToFolder( IDocument document, IFolder folder );
	}
}
