using System;
using Calbelia.ExtensionInterface;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// History of a <see cref="Document"/> object.
	/// </summary>
	public interface IHistory : IAdaptable, ICloneable
	{
		/// <value>Gets the date when the document was downloaded. </value>
		DateTime		LastDownloaded {get; set;}

		/// <value>Gets the date of all the original strokes of the document </value>
		DateTime		FirstStrokeDate {get; set;}
	}
}
