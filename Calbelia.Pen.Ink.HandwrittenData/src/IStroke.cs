using System;
using System.Runtime.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;

using Calbelia.ExtensionInterface;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// This interface defines stroke property.
	/// </summary>
	public interface IStroke : IAdaptable, ICloneable, IComparable
	{
		/// <value>The unique ID of the stroke.</value>
		int	Id {get; set;}

		/// <value>The point array.</value>
		PointF[]	Points { get;}
		/// <summary>The force array.</summary>
		byte[]		Forces {get;}

		/// <value>Timestamp seconds part (ms).</value>
		int			StartS {get; set;}


		/// <value>Timestamp milliseconds part (ms).</value>
		int	StartMs {get; set;}


		/// <value>Gets the time.</value>
		DateTime	Date {get;}


		/// <value>Timestamp duration since StartS+StartMs.</value>
		int			Duration {get; set;}


		/// <value>Stroke color.</value>
		int			Color {get; set;}


		/// <value>Stroke width.</value>
		float		Width {get; set;}

		/// <value>Applies a transformation to stroke points. This will reset pre transform property.</value>
		void		 Transform(System.Drawing.Drawing2D.Matrix matrix);

		/// <summary>[internal use only]</summary>
		/// <remarks>Created first for PenAdvisor use. Useful to add dynamic calculated properties to each
		/// stroke. The XxxFeaturees class must me IAdaptable, ICloneable, IDisposable, ISerializable.
		/// Suppose stroke has a WritingDir property in v4. Suppose the PA tool extracts the WritingDir using
		/// features stored in a StrokeFeaturees object. The method is to create StrokeFeaturees deriving
		/// from a package specified interface.</remarks>
		ICloneable	Features {get; set;}
	}
}
