/*
 * Models a page as a tree of objects and sub-pages, each node with its own GUID. The write pass
 * runs in two stages: EnsurePage elements for the whole tree first, then PlaceObjects elements
 * that refer to those pages by GUID.
 */
using System;
using System.Collections;
using System.Xml;

namespace Calbelia.ApplicationInterfacers
{
	public class MicrosoftOneNotePage
	{
		private string m_title = string.Empty;
		/// <summary>
		/// Generated once per instance, so the EnsurePage and PlaceObjects elements written for the
		/// same page carry the same GUID.
		/// </summary>
		private Guid m_guid = Guid.NewGuid();
		private ArrayList m_objects = new ArrayList();
		private ArrayList m_subPages = new ArrayList();

		public MicrosoftOneNotePage()
		{
		}

		public MicrosoftOneNotePage(string title)
		{
			m_title = title;
		}

		public Guid Guid
		{
			get { return m_guid; }
		}

		public string Title
		{
			get { return m_title; }
		}

		public ArrayList Object
		{
			get { return m_objects; }
		}

		public ArrayList SubPages
		{
			get { return m_subPages; }
		}

		public void AddObject(MicrosoftOneNoteObject obj)
		{
			m_objects.Add(obj);
		}

		public void RemoveObject(MicrosoftOneNoteObject obj)
		{
			m_objects.Remove(obj);
		}

		public void AddSubPage(MicrosoftOneNotePage page)
		{
			m_subPages.Add(page);
		}

		public void RemoveSubPage(MicrosoftOneNotePage page)
		{
			m_subPages.Remove(page);
		}

		public void WriteEnsurePageElements(XmlTextWriter writer, string filePath)
		{
			WriteEnsurePageElements(writer, filePath, null);
		}

		public void WriteEnsurePageElements(XmlTextWriter writer, string filePath, MicrosoftOneNotePage previousPage)
		{
			// The GUID is wrapped in braces, the same format used for insertAfter.
			string guid = "{" + m_guid.ToString() + "}";

			writer.WriteStartElement("EnsurePage");
			writer.WriteAttributeString("path", filePath);
			writer.WriteAttributeString("guid", guid);

			if (m_title.Length > 0)
			{
				writer.WriteAttributeString("title", m_title);
			}

			if (previousPage != null)
			{
				string previousGuid = "{" + previousPage.Guid.ToString() + "}";
				writer.WriteAttributeString("insertAfter", previousGuid);
			}

			writer.WriteEndElement();

			// Builds a chain of insertAfter links through the siblings. For a page A with
			// sub-pages B and C, B is written after A and C after B. If B has its own child D, D
			// is written after B, and C still follows B, not D.
			previousPage = this;

			foreach (MicrosoftOneNotePage page in m_subPages)
			{
				page.WriteEnsurePageElements(writer, filePath, previousPage);
				previousPage = page;
			}
		}

		public void WritePlaceObjectElements(XmlTextWriter writer, string filePath)
		{
			string guid = "{" + m_guid.ToString() + "}";

			writer.WriteStartElement("PlaceObjects");
			writer.WriteAttributeString("pagePath", filePath);
			writer.WriteAttributeString("pageGuid", guid);

			foreach (MicrosoftOneNoteObject obj in m_objects)
			{
				obj.WriteInXmlStream(writer);
			}

			writer.WriteEndElement();

			// The object-placing pass recurses in depth-first order, like the EnsurePage pass.
			foreach (MicrosoftOneNotePage subPage in m_subPages)
			{
				subPage.WritePlaceObjectElements(writer, filePath);
			}
		}
	}
}
