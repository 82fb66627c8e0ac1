namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// User activity of a document or a page.
	/// </summary>
	public enum ActivityType : uint
	{
		/// <summary>No activity.</summary>
		None = 1,

		/// <summary>E-mail activity.</summary>
		EMail = 2,

		/// <summary>Note activity.</summary>
		Note = 4,

		/// <summary>To do activity.</summary>
		ToDo = 8,

		/// <summary>Calendar activity.</summary>
		Calendar = 16,

		/// <summary>Post-it activity.</summary>
		PostIt = 32,

		/// <summary>Custom activity.</summary>
		Custom = 128,

		/// <summary>Training activity.</summary>
		Training = 256,

		/// <summary>Drawing activity.</summary>
		Drawing = 512,

		/// <summary>Form activity.</summary>
		Form = 1024,

		/// <summary>All activities.</summary>
		All = 1983,

		/// <summary>Page about the pen settings.</summary>
		Settings = 2048,

		/// <summary>Opens a PDF document.</summary>
		OpenPDF = 4096,

		/// <summary>Opens a web page.</summary>
		OpenWebPage = 8192
	}
}
