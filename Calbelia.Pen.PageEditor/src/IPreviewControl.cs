namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Interface for PageView used by the Preview 
	/// </summary>
	public interface IPreviewControl
	{
		/// <summary>
		/// Gets the PreviewRatio
		/// </summary>
		float PreviewRatio { get;}
		
		/// <summary>
		/// Gets or sets the PreviewScale
		/// </summary>
		float PreviewScale { set; get;}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is read only.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is read only; otherwise, <c>false</c>.
		/// </value>
		bool IsReadOnly { set; get;}
	}
}
