/*
 * Groups objects into one Outline element. It writes each child through its outline form instead
 * of its full form.
 */
using System;
using System.Collections;
using System.Xml;

namespace Calbelia.ApplicationInterfacers
{
	public class MicrosoftOneNoteOutline : MicrosoftOneNoteObject
	{
		private ArrayList m_objects = new ArrayList();
		private int m_width = -1;

		public MicrosoftOneNoteOutline()
		{
		}

		public MicrosoftOneNoteOutline(UInt32 x, UInt32 y)
			: base(x, y)
		{
		}

		public int Width
		{
			get { return m_width; }
			set { m_width = value; }
		}

		protected override void DoWriteInXmlStream(XmlTextWriter writer)
		{
			writer.WriteStartElement("Outline");

			if (m_width > 0)
			{
				writer.WriteAttributeString("width", m_width.ToString());
			}

			// Each child is asked for its outline form. A nested outline writes nothing here,
			// because its outline form is empty.
			foreach (MicrosoftOneNoteObject obj in m_objects)
			{
				obj.WriteInXmlStreamForOutlineObject(writer);
			}

			writer.WriteEndElement();
		}

		protected override void DoWriteInXmlStreamForOutlineObject(XmlTextWriter writer)
		{
		}

		/// <summary>
		/// Children are written in the order they were added.
		/// </summary>
		public void AddObject(MicrosoftOneNoteObject obj)
		{
			m_objects.Add(obj);
		}

		public void RemoveObject(MicrosoftOneNoteObject obj)
		{
			m_objects.Remove(obj);
		}
	}
}
