namespace Calbelia.Pen.Printing
{
	/// <summary>
	/// A header or footer line of the printed sheets. An empty text takes no room on the sheet.
	/// </summary>
	public class HeaderFooter
	{
		private string m_text = string.Empty;

		public string Text
		{
			get { return m_text; }
			set { m_text = value == null ? string.Empty : value; }
		}
	}
}
