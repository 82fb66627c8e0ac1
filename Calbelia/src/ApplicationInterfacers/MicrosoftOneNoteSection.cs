/*
 * Collects the pages of one section file. It writes all of their page declarations, then all of
 * their object placements, using the section's file path.
 */
using System.Collections;
using System.Xml;

namespace Calbelia.ApplicationInterfacers
{
	public class MicrosoftOneNoteSection
	{
		private string m_filePath = string.Empty;
		private ArrayList m_pages = new ArrayList();

		public MicrosoftOneNoteSection(string filePath)
		{
			m_filePath = filePath;
		}

		public string FilePath
		{
			get { return m_filePath; }
		}

		public ArrayList Pages
		{
			get { return m_pages; }
		}

		public void AddPage(MicrosoftOneNotePage page)
		{
			m_pages.Add(page);
		}

		public void RemovePage(MicrosoftOneNotePage page)
		{
			m_pages.Remove(page);
		}

		/// <summary>
		/// The call order puts every EnsurePage element in the stream before any PlaceObjects
		/// element.
		/// </summary>
		public void WriteInXmlStream(XmlTextWriter writer)
		{
			WriteEnsurePageElements(writer);
			WritePlaceObjectElements(writer);
		}

		private void WriteEnsurePageElements(XmlTextWriter writer)
		{
			foreach (MicrosoftOneNotePage page in m_pages)
			{
				// Top-level pages get no previous page, so none of them carries an insertAfter
				// attribute. Only sub-pages are linked to the page before them.
				page.WriteEnsurePageElements(writer, m_filePath);
			}
		}

		private void WritePlaceObjectElements(XmlTextWriter writer)
		{
			foreach (MicrosoftOneNotePage page in m_pages)
			{
				page.WritePlaceObjectElements(writer, m_filePath);
			}
		}
	}
}
