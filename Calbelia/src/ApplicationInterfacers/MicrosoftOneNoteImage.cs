/*
 * Models an image for a OneNote import XML stream and writes it in one of two forms. The full form
 * is used when the image is placed directly on a page, and the reduced form is used when it sits
 * inside an outline. Both forms come from the base class's write calls.
 */
using System;
using System.IO;
using System.Xml;

namespace Calbelia.ApplicationInterfacers
{
	public class MicrosoftOneNoteImage : MicrosoftOneNoteObject
	{
		private string m_filePath = string.Empty;
		/// <summary>
		/// A value of -1 means unset. The width and height attributes are written only when their
		/// value is above zero, so 0 and -1 both leave the attribute out.
		/// </summary>
		private int m_width = -1;
		private int m_height = -1;
		private bool m_backgroundImage = false;

		public MicrosoftOneNoteImage(string filePath)
		{
			m_filePath = filePath;
		}

		public MicrosoftOneNoteImage(UInt32 x, UInt32 y, string filePath)
			: base(x, y)
		{
			m_filePath = filePath;
		}

		private int Width
		{
			get { return m_width; }
			set { m_width = value; }
		}

		private int Height
		{
			get { return m_height; }
			set { m_height = value; }
		}

		private bool BackgroundImage
		{
			get { return m_backgroundImage; }
			set { m_backgroundImage = value; }
		}

		/// <summary>
		/// Writes an Image element with a backgroundImage attribute, the optional size attributes
		/// and a nested File element that holds the path.
		/// </summary>
		protected override void DoWriteInXmlStream(XmlTextWriter writer)
		{
			writer.WriteStartElement("Image");
			writer.WriteAttributeString("backgroundImage", m_backgroundImage.ToString());

			if (m_width > 0)
			{
				writer.WriteAttributeString("width", m_width.ToString());
			}

			if (m_height > 0)
			{
				writer.WriteAttributeString("height", m_width.ToString());
			}

			writer.WriteStartElement("File");
			writer.WriteAttributeString("path", m_filePath);
			writer.WriteEndElement();

			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes only the Image element and its File path, with no backgroundImage or size
		/// attributes, for use inside an Outline element.
		/// </summary>
		protected override void DoWriteInXmlStreamForOutlineObject(XmlTextWriter writer)
		{
			writer.WriteStartElement("Image");
			writer.WriteStartElement("File");
			writer.WriteAttributeString("path", m_filePath);
			writer.WriteEndElement();
			writer.WriteEndElement();
		}
	}
}
