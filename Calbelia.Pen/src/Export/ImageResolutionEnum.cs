namespace Calbelia.Pen.Export
{
	/// <summary>
	/// ImageResolutionEnum represent the different supported formats that you can use to
	/// export a paper page to
	/// </summary>
	public enum ImageResolutionEnum
	{
		/// <summary>Image resolution in Dpi</summary>
		Resolution72 = 72,

		/// <summary>Image resolution in Dpi</summary>
		Resolution100 = 100,

		/// <summary>Image resolution in Dpi</summary>
		Resolution150 = 150,

		/// <summary>Image resolution in Dpi</summary>
		Resolution300 = 300
	}
}
