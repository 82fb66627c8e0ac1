using System;
using System.Drawing;
using System.Drawing.Printing;

namespace Calbelia.Pen.Printing
{
	/// <summary>
	/// Sheet layout of a print job, in printer units (hundredths of an inch). A full page prints
	/// one page a sheet; a handout prints HandoutColumns x HandoutRows pages a sheet. Areas are
	/// given from the top-left margin corner, which PrintJob adds afterwards.
	/// </summary>
	public class PrintHelper
	{
		private const int HandoutColumns = 2;
		private const int HandoutRows = 2;
		/// <summary>Height kept for a header or footer line that has text.</summary>
		private const float HeaderFooterHeight = 30f;

		private PrintSettings m_printSettings;
		private PageSetup m_pageSetup;

		public PrintHelper(PrintSettings printSettings, PageSetup pageSetup)
		{
			m_printSettings = printSettings;
			m_pageSetup = pageSetup;
		}

		public int GetNumberOfPagesPerSheet()
		{
			return m_printSettings.PrintWhat == PrintSettings.PrintWhatEnum.Handout ? HandoutColumns * HandoutRows : 1;
		}

		/// <summary>Sheets for pageCount pages, plus the properties sheet when it is printed.</summary>
		public int GetNumberOfSheets(int pageCount)
		{
			int perSheet = GetNumberOfPagesPerSheet();
			int sheets = (Math.Max(pageCount, 0) + perSheet - 1) / perSheet;
			if (m_printSettings.PrintProperties)
			{
				sheets++;
			}
			return sheets;
		}

		/// <summary>The sheet less its margins.</summary>
		public RectangleF GetPrintArea(PrintPageEventArgs ppea)
		{
			Rectangle page = ppea.PageBounds;
			Margins margins = ppea.PageSettings.Margins;
			return new RectangleF(0, 0, page.Width - margins.Left - margins.Right, page.Height - margins.Top - margins.Bottom);
		}

		/// <summary>The print area less the header and footer lines.</summary>
		public RectangleF GetAvailablePrintArea(RectangleF printArea)
		{
			RectangleF area = printArea;
			if (m_pageSetup.Header != null && m_pageSetup.Header.Text.Length > 0)
			{
				area.Y += HeaderFooterHeight;
				area.Height -= HeaderFooterHeight;
			}
			if (m_pageSetup.Footer != null && m_pageSetup.Footer.Text.Length > 0)
			{
				area.Height -= HeaderFooterHeight;
			}
			return area;
		}

		/// <summary>One cell per page of the sheet, row by row, with space between the cells.</summary>
		public RectangleF[] GetImageAreas(RectangleF availablePrintArea, float space)
		{
			int columns = GetNumberOfPagesPerSheet() == 1 ? 1 : HandoutColumns;
			int rows = GetNumberOfPagesPerSheet() == 1 ? 1 : HandoutRows;
			float width = (availablePrintArea.Width - (columns - 1) * space) / columns;
			float height = (availablePrintArea.Height - (rows - 1) * space) / rows;
			RectangleF[] areas = new RectangleF[columns * rows];
			for (int row = 0; row < rows; row++)
			{
				for (int column = 0; column < columns; column++)
				{
					areas[row * columns + column] = new RectangleF(availablePrintArea.X + column * (width + space),
						availablePrintArea.Y + row * (height + space), width, height);
				}
			}
			return areas;
		}

		/// <summary>
		/// The image, measured in pixels at the given resolution, scaled to fill the area while
		/// keeping its proportions, and centred in it.
		/// </summary>
		public RectangleF GetScaledImageRect(RectangleF imageBounds, float horizontalResolution, float verticalResolution, RectangleF area)
		{
			float width = imageBounds.Width * 100f / (horizontalResolution > 0 ? horizontalResolution : 100f);
			float height = imageBounds.Height * 100f / (verticalResolution > 0 ? verticalResolution : 100f);
			if (width <= 0 || height <= 0)
			{
				return new RectangleF(area.Location, SizeF.Empty);
			}
			float scale = Math.Min(area.Width / width, area.Height / height);
			width *= scale;
			height *= scale;
			return new RectangleF(area.X + (area.Width - width) / 2, area.Y + (area.Height - height) / 2, width, height);
		}
	}
}
