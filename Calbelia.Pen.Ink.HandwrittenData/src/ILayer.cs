using System;
using Calbelia.ExtensionInterface;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// Layer.
	/// </summary>
	public interface ILayer : IAdaptable, ICloneable
	{
		/// <value>Gets or sets the download id.</value>
		/// <remarks>The download ID is the one contained in original downloaded coted points.</remarks>
		int				DownloadId {get; set;}

		/// <value>Gets or sets the start index of the first stroke of the layer.</value>
		int				FirstStrokeIndex {get; set;}

		/// <value>Gets or sets the count of strokes.</value>
		int				StrokesCount {get; set;}


		/// <value>Returns weather a given stroke belongs to this layer.</value>
		bool		Contains(IStroke stroke);

		/// <value>Increments the count of strokes of this layer.</value>
		void		AddStrokes(int nbStrokes);

		/// <value>Shfits first stroke index and strokes count.</value>
		void		Shift(int nbStrokes);

		/// <summary>[internal use only]</summary>
		object		Features {get; set;}
	}
}
