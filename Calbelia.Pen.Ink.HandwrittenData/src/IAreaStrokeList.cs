using Calbelia.ExtensionInterface;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// Strokes which belong to one area (see <see cref="IArea.Strokes"/>), in layer order.
	/// </summary>
	public interface IAreaStrokeList : IStrokeList
	{
	}
}
