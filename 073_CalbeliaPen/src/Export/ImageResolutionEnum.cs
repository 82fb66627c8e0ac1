namespace Calbelia.Pen.Export
{
	/// <summary>
	/// ImageResolutionEnum represent the different supported formats that you can use to
	/// export a paper page to
	/// </summary>
	public enum ImageResolutionEnum
	{
		/// <summary>Image resolution in Dpi</summary>
		ExtraLow = 72,

		/// <summary>Image resolution in Dpi</summary>
		Low = 100,

		/// <summary>Image resolution in Dpi</summary>
		Medium = 150,

		/// <summary>Image resolution in Dpi</summary>
		High = 300
	}
}
