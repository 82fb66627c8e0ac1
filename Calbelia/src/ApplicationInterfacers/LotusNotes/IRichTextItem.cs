using System;

namespace Calbelia.ApplicationInterfacers.LotusNotes
{
	/// <summary>
	///	Provides access to a Lotus Notes rich text item
	/// </summary>
	public interface IRichTextItem : IDisposable
	{
		/// <summary>
		/// Takes a path to an image file on disk rather than image data.
		/// </summary>
		void EmbedImageObject(string imagePath);
	}
}
