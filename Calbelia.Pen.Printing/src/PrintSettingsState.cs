/*
 * Captures, when constructed, the printer settings and page orientation of a PrintSettings'
 * PrintDocument together with the PrintSettings' own options, and gives them back through
 * read-only properties. No reference to the PrintSettings or its document is kept, so later edits
 * to them leave the snapshot as it was.
 */
using System;
using System.Drawing.Printing;

namespace Calbelia.Pen.Printing
{
	/// <summary>
	/// A copy by value of the print settings and of the printer settings they hold, restored by
	/// PrintSettings.Restore.
	/// </summary>
	[Serializable]
	public class PrintSettingsState
	{
		private Duplex m_duplex;
		private bool m_collate;
		private short m_copies;
		private int m_fromPage;
		private int m_toPage;
		private int m_minimumPage;
		private int m_maximumPage;
		private PrintRange m_printRange;
		private bool m_printToFile;
		private bool m_landscape;
		private PrintSettings.PrintWhatEnum m_printWhat;
		private bool m_printBackground;
		private bool m_printFrame;
		private bool m_printProperties;
		private PrintSettings.UsePhysicalPageBoundsEnum m_usePhysicalPageBounds;

		/// <summary>
		/// printSettings and its PrintDocument must not be null, or the first read throws. The page
		/// numbers are copied as they stand, with no check that FromPage and ToPage lie between
		/// MinimumPage and MaximumPage.
		/// </summary>
		public PrintSettingsState(PrintSettings printSettings)
		{
			PrinterSettings printer = printSettings.PrintDocument.PrinterSettings;
			m_duplex = printer.Duplex;
			m_collate = printer.Collate;
			m_copies = printer.Copies;
			m_fromPage = printer.FromPage;
			m_toPage = printer.ToPage;
			m_minimumPage = printer.MinimumPage;
			m_maximumPage = printer.MaximumPage;
			m_printRange = printer.PrintRange;
			m_printToFile = printer.PrintToFile;
			// Orientation comes from the document's DefaultPageSettings rather than from the
			// printer settings read above.
			m_landscape = printSettings.PrintDocument.DefaultPageSettings.Landscape;
			// The remaining four values belong to PrintSettings itself, not to its document.
			m_printWhat = printSettings.PrintWhat;
			m_printBackground = printSettings.PrintBackground;
			m_printFrame = printSettings.PrintFrame;
			m_printProperties = printSettings.PrintProperties;
			m_usePhysicalPageBounds = printSettings.UsePhysicalPageBounds;
		}

		/// <summary>
		/// Every property only returns the value captured by the constructor; none has a setter, so
		/// a state cannot change once made.
		/// </summary>
		public Duplex Duplex { get { return m_duplex; } }
		public bool Collate { get { return m_collate; } }
		public short Copies { get { return m_copies; } }
		public int FromPage { get { return m_fromPage; } }
		public int ToPage { get { return m_toPage; } }
		public int MinimumPage { get { return m_minimumPage; } }
		public int MaximumPage { get { return m_maximumPage; } }
		public PrintRange PrintRange { get { return m_printRange; } }
		public bool PrintToFile { get { return m_printToFile; } }
		public bool Landscape { get { return m_landscape; } }
		public PrintSettings.PrintWhatEnum PrintWhat { get { return m_printWhat; } }
		public bool PrintBackground { get { return m_printBackground; } }
		public bool PrintFrame { get { return m_printFrame; } }
		public bool PrintProperties { get { return m_printProperties; } }
		public PrintSettings.UsePhysicalPageBoundsEnum UsePhysicalPageBounds { get { return m_usePhysicalPageBounds; } }
	}
}
