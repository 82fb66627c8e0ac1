namespace Calbelia.Diagnostics.Log
{
	/// <summary>
	/// Identifies a trace element.
	/// </summary>
	public interface ITraceElement
	{
		/// <summary>
		/// Gets or sets the container tree.
		/// </summary>
		TraceTree Tree { get; set; }

		/// <summary>
		/// Sets who's the parent tree node of this element.
		/// </summary>
		TraceNode Parent { get; set; }
	}
}
