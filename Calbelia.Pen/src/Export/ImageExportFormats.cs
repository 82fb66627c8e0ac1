namespace Calbelia.Pen.Export
{
	/// <summary>
	/// ImageExportFormats represents the different supported formats that you can use to export a paper page to.
	/// </summary>
	public enum ImageExportFormats
	{
		/// <summary>Pixel file</summary>
		Jpeg = 1,

		/// <summary>Pixel file</summary>
		Gif = 2,

		/// <summary>Vector graphic file</summary>
		Emf = 3,
		
		/// <summary>Pixel file</summary>
		Bmp = 4,

		/// <summary>Pixel file</summary>
		Tiff = 5,

		/// <summary>Pixel file</summary>
		Png = 6,
	}
}
