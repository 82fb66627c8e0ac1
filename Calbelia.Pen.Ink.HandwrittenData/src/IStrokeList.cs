using System.Collections;

using Calbelia.ExtensionInterface;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// This interface manages a collection of strokes.
	/// </summary>
	public interface IStrokeList : IAdaptable, IEnumerable
	{
		/// <summary>Gets the collection of strokes.</summary>
		int	Count {get;}


		/// <summary>Gets a stroke.</summary>
		IStroke		this[int index] {get;}

		/// <summary>Returns the content in an array.</summary>
		IStroke[]		ToArray();


		/// <summary>Checks whether a stroke is contained in this list.</summary>
		bool		Contains(IStroke stroke);
	}
}
