using System;
using System.IO;
using System.Text;
using System.Xml;
using Calbelia.Compression.Ansi;
using Convert = System.Convert;
using Calbelia.Diagnostics.DesignByContract;

using Calbelia.Pen;
using Calbelia.Pen.Ink.Sdk;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// <c>XmlLayersSerializer</c> gives basic methods to serialize and deserialize <tt>ILayerList</tt> object
	/// </summary>
	internal abstract class XmlLayersSerializer
	{
		/// <summary>
		/// Xml reader
		/// </summary>
		protected XmlTextReader m_reader = null;
		/// <summary>
		/// Xml writer
		/// </summary>
		protected XmlTextWriter m_writer = null;
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="reader">XmlTextReader to use</param>
		public XmlLayersSerializer( XmlTextReader reader )
		{
			m_reader = reader;
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="writer">The XmlTextwriter to use</param>
		public XmlLayersSerializer( XmlTextWriter writer)
		{
			m_writer = writer;
		}
		/// <summary>
		/// Read a layer list in the Xml file using an XmlTextReader
		/// </summary>
		/// <param name="page">
		/// The page to fill with layer list
		/// </param>
		/// <returns>true if compressed stream</returns>
		public abstract bool Read(IPage page);
		
		/// <summary>
		/// Write a layer list to the Xml file using an XmlTextWriter
		/// </summary>
		/// <param name="page">The page to Write</param>
		public abstract void Write(IPage page);

		/// <summary>
		/// Write a layer list to the Xml file using an XmlTextWriter, compressed or not where the
		/// version allows it.
		/// </summary>
		/// <param name="page">The page to Write</param>
		/// <param name="compressed">true to compress the layers</param>
		public abstract void Write(IPage page, bool compressed);
		
	}

	/// <summary>
	/// Version 1.0 layer format: each Layer element groups the strokes of one download, split by
	/// Area; layers are never compressed.
	/// </summary>
	internal class XmlLayersSerializer_1_0 : XmlLayersSerializer
	{
		/// <summary>
		/// Layers take their download id from their position among Layer elements, counting from 0,
		/// not from any value stored in the file.
		/// </summary>
		protected int m_downloadIndex = 0;

		/// <summary>
		/// Formt provider to be used in the DateTime.ToString( a, b)
		/// </summary>
		protected IFormatProvider m_formatProvider = new System.Globalization.CultureInfo("fr-CH",	false);
		public XmlLayersSerializer_1_0(XmlTextReader reader) : base(reader)
		{
		}
		public XmlLayersSerializer_1_0(XmlTextWriter writer) : base(writer)
		{
		}
		/// <summary>
		/// Read a layer list in the Xml file using an XmlTextReader
		/// </summary>
		/// <param name="page">
		/// The page to fill with layer list
		/// </param>
		/// <returns>true if page is compressed</returns>
		public override bool Read(IPage page)
		{
			Require.IsTrue(null != m_reader);
			// Existing layers are discarded, but strokes are kept; stroke indices recorded below
			// are offsets into the page's whole stroke list.
			page.Layers.Clear();
			m_downloadIndex = 0;
			// Layer ranges are measured by how far page.Strokes grows while a Layer element is
			// read; if 10 strokes exist and the layer adds 4, the layer covers start 10, count 4.
			int lastStroke = page.Strokes.Count;
			if (!m_reader.IsEmptyElement)
			{
				bool bNotEOF = true;
				while ((bNotEOF) && m_reader.Read()) 
				{
					switch (m_reader.Name) 
					{
						case XmlTags.LayersNode.LayerNode.Name:
							if (m_reader.NodeType == XmlNodeType.Element)
							{
								lastStroke = page.Strokes.Count;
							}
							else 
							{
								// A Layer that added no strokes creates no Layer object, yet still
								// uses up a download index so later ids keep matching element
								// positions.
								if (page.Strokes.Count > lastStroke)
								{
									page.Layers.Add( new Layer( m_downloadIndex, 
										lastStroke,
										page.Strokes.Count - lastStroke));
								}
								m_downloadIndex ++;
							}
							break;

						case XmlTags.LayersNode.LayerNode.AreaNode.Name:
							if (m_reader.NodeType == XmlNodeType.Element)
							{
								int lastAreaStroke = page.Strokes.Count;
								XmlAreaSerializer areaReader = this.CreateAreaReader();
								// The area reader appends the area's strokes to page.Strokes and
								// returns the area name, which must already be a key in
								// page.Areas.
								string areaName = areaReader.Read(page);
								if (page.Strokes.Count > lastAreaStroke)
								{
									page.Areas[areaName].Layers.Add( new Layer( m_downloadIndex, 
										lastAreaStroke,
										page.Strokes.Count - lastAreaStroke));
								}
							}
							break;

						case XmlTags.LayersNode.Name:
							if (m_reader.NodeType == XmlNodeType.EndElement)
							{
								bNotEOF = false;
							}
							break;
					}
				}
			}
			// Version 1.0 never stores compressed layers.
			return false;
		}

		protected virtual XmlAreaSerializer CreateAreaReader()
		{
			return new XmlAreaSerializer_1_0( m_reader );
		}

		/// <summary>
		/// Write a layer list to the Xml file using an XmlTextWriter
		/// </summary>
		/// <param name="page">The page to Write</param>
		public override void Write(IPage page) 
		{
			Require.IsTrue( null != m_writer );
			
			m_writer.WriteStartElement(XmlTags.LayersNode.Name);
			// Writes compressed="False" and length="0" so that a 2.0 reader, which reads both
			// attributes, accepts 1.0 output.
			m_writer.WriteAttributeString( XmlTags.LayersNode.IsCompressedAttribute.Name, Convert.ToString(false, m_formatProvider));
			m_writer.WriteAttributeString( XmlTags.LayersNode.LengthAttribute.Name, Convert.ToString(0, m_formatProvider));
			
			foreach (Layer layer in page.Layers)
			{
				int lastDownloadId = layer.DownloadId;
				m_writer.WriteStartElement(XmlTags.LayersNode.LayerNode.Name);

				// Every area is written for every layer; the area writer receives the layer's
				// download id to choose which strokes belong to it.
				foreach (Area area in page.Areas)
				{
					XmlAreaSerializer areaSerializer = CreateAreaWriter( m_writer );
					areaSerializer.Write( page, area.Name, lastDownloadId);
				}
				// Layer
				m_writer.WriteEndElement();
			}
			// Layers
			m_writer.WriteEndElement();
		}

		/// <summary>
		/// 1.0 cannot compress, so the flag is ignored.
		/// </summary>
		public override void Write(IPage page, bool compressed)
		{
			Write( page );
		}

		protected virtual XmlAreaSerializer CreateAreaWriter( XmlTextWriter writer )
		{
			return new XmlAreaSerializer_1_0( writer );
		}

		internal class XmlTags
		{
			public class LayersNode
			{
				public const string Name = "Layers";

				public class IsCompressedAttribute
				{
					public const string Name = "compressed";
				}
				public class LengthAttribute
				{
					public const string Name = "length";
				}
				
				public class LayerNode
				{
					public const string Name = "Layer";

					public class AreaNode
					{
						public const string Name = "Area";

						public class NameAttribute
						{
							public const string Name = "name";
						}

						public class StrokesNode
						{
							public const string Name = "Strokes";
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Version 2.0 layer format: the Layer content may be zlib-compressed and Base64-encoded as
	/// text inside Layers, with length holding the uncompressed character count.
	/// </summary>
	internal class XmlLayersSerializer_2_0 : XmlLayersSerializer_1_0
	{
		public XmlLayersSerializer_2_0(XmlTextReader reader) : base(reader)
		{
			m_formatProvider = System.Globalization.CultureInfo.InvariantCulture;
		}

		public XmlLayersSerializer_2_0(XmlTextWriter writer) : base(writer)
		{   
			m_formatProvider = System.Globalization.CultureInfo.InvariantCulture;
		}


		/// <summary>
		/// Read a layer list in the Xml file using an XmlTextReader
		/// </summary>
		/// <param name="page">
		/// The page to fill with layer list
		/// </param>
		/// <returns>true if page is compressed</returns>
		public override bool Read(IPage page)
		{
			Require.IsTrue(null != m_reader);
			m_downloadIndex = 0;
			bool compressed = false;
			int lastStroke = page.Strokes.Count;
			// The loop has no end-of-Layers check and runs until the reader is exhausted, so this
			// reader should be given only a Layers subtree or a reader that stops at its end.
			while (m_reader.Read()) 
			{
				switch (m_reader.Name) 
				{
					case XmlTags.LayersNode.Name:
						if (m_reader.NodeType != XmlNodeType.Element)
							break;

						// Both attributes must be present; a missing one leaves Value on the
						// previous node and the conversion fails or misreads.
						m_reader.MoveToAttribute(XmlTags.LayersNode.IsCompressedAttribute.Name);
						compressed = Convert.ToBoolean( m_reader.Value, m_formatProvider );
						m_reader.MoveToAttribute(XmlTags.LayersNode.LengthAttribute.Name);
						int length = Convert.ToInt32( m_reader.Value, m_formatProvider );

						if (compressed && length > 0)
						{
							// Moves to the text child holding the Base64 payload.
							m_reader.Read();
							string base64Zone = m_reader.Value;
							byte[] layersCompressedRawData = System.Convert.FromBase64String( base64Zone );

							// The stored length is the uncompressed size, passed in as the
							// expected output length for decompression.
							int outLength = length;
							string uncompressedString;
							ZLib.Uncompress( layersCompressedRawData, layersCompressedRawData.Length, out uncompressedString, ref outLength );
							
							// The decompressed Layer elements are wrapped in an uncompressed
							// Layers element and parsed by a fresh 2.0 reader; compressed="False"
							// stops that reader from decompressing again.
							MemoryStream stream = new MemoryStream();
							XmlTextWriter writer = new XmlTextWriter( stream, Encoding.UTF8 );
							writer.WriteStartElement(XmlTags.LayersNode.Name);
							writer.WriteAttributeString( XmlTags.LayersNode.IsCompressedAttribute.Name, false.ToString(m_formatProvider));
							writer.WriteAttributeString( XmlTags.LayersNode.LengthAttribute.Name, Convert.ToString(0, m_formatProvider));
							writer.WriteRaw( uncompressedString );
							writer.WriteEndElement();
							writer.Flush();

							stream.Position = 0;
							StreamReader sr = new StreamReader( stream, Encoding.UTF8 );
							string strXmlDocData = sr.ReadToEnd();
							sr.Close();
							writer.Close();

							// The new reader shares the outer name table and language/space
							// settings so that names and whitespace resolve the same way.
							XmlParserContext context = new XmlParserContext( m_reader.NameTable, null, m_reader.XmlLang, m_reader.XmlSpace );
							XmlTextReader xmlReader = new XmlTextReader( strXmlDocData, XmlNodeType.Element, context );
							xmlReader.WhitespaceHandling = WhitespaceHandling.Significant;
							XmlLayersSerializer xmlLayersReader = this.CreateLayersReader( xmlReader );
							// The nested reader adds layers and strokes straight to page; its
							// return value is ignored because the outer flag already says
							// compressed.
							xmlLayersReader.Read( page );
						}
						break;

					case XmlTags.LayersNode.LayerNode.Name:
						if (m_reader.NodeType == XmlNodeType.Element)
						{
							lastStroke = page.Strokes.Count;
						}
						else 
						{
							if (page.Strokes.Count > lastStroke)
							{
								// Same layer rule as 1.0: empty Layer elements are dropped but
								// still advance the download index.
								page.Layers.Add( new Layer( m_downloadIndex, 
									lastStroke,
									page.Strokes.Count - lastStroke));
							}
							m_downloadIndex ++;
						}
						break;

					case XmlTags.LayersNode.LayerNode.AreaNode.Name:
						if (m_reader.NodeType == XmlNodeType.Element)
						{
							int lastAreaStroke = page.Strokes.Count;
							XmlAreaSerializer areaReader = this.CreateAreaReader();
							string areaName = areaReader.Read(page);
							if (page.Strokes.Count > lastAreaStroke)
							{
								page.Areas[areaName].Layers.Add( new Layer( m_downloadIndex, 
									lastAreaStroke,
									page.Strokes.Count - lastAreaStroke));
							}
						}
						break;
				}
			}
			return compressed;
		}

		protected virtual XmlLayersSerializer CreateLayersReader( XmlTextReader reader )
		{
			return new XmlLayersSerializer_2_0( reader );
		}

		protected override XmlAreaSerializer CreateAreaReader()
		{
			return new XmlAreaSerializer_2_0( m_reader );
		}

		/// <summary>
		/// Write a layer list to the Xml file using an XmlTextWriter
		/// </summary>
		/// <param name="page">The page to Write</param>
		public override void Write(IPage page, bool compressed) 
		{
			Require.IsTrue( null != m_writer );
			
			m_writer.WriteStartElement(XmlTags.LayersNode.Name);
			m_writer.WriteAttributeString( XmlTags.LayersNode.IsCompressedAttribute.Name, Convert.ToString(compressed, m_formatProvider));
			
			MemoryStream stream = new MemoryStream();
			XmlTextWriter layersWriter = new XmlTextWriter( stream, Encoding.UTF8 );
			// For compressed output Layer elements go to a separate in-memory writer; otherwise
			// they go straight into m_writer after length="0".
			if (compressed)
			{
				layersWriter = new XmlTextWriter( stream, Encoding.UTF8 );
			}
			else
			{
				m_writer.WriteAttributeString( XmlTags.LayersNode.LengthAttribute.Name, Convert.ToString(0, m_formatProvider));
				layersWriter = m_writer;
			}

			foreach (Layer layer in page.Layers)
			{
				int lastDownloadId = layer.DownloadId;
				layersWriter.WriteStartElement(XmlTags.LayersNode.LayerNode.Name);

				foreach (Area area in page.Areas)
				{
					XmlAreaSerializer areaSerializer = this.CreateAreaWriter( layersWriter );
					areaSerializer.Write( page, area.Name, lastDownloadId);
				}
				// Layer
				layersWriter.WriteEndElement();
			}

			// Flushes the buffer before reading the stream; without it the captured XML could be
			// incomplete.
			layersWriter.Flush();

			if (compressed)
			{
				stream.Position = 0;
				StreamReader sr = new StreamReader( stream, Encoding.UTF8 );
				string strXmlStream = sr.ReadToEnd();
				sr.Close();
				layersWriter.Close();

				int outLength = 0;
				byte[] lpLayersCompressed = null;
				ZLib.Compress( strXmlStream, out lpLayersCompressed, out outLength );

				string base64Zone = Convert.ToBase64String( lpLayersCompressed, 0, outLength);
			
				// Attributes must be written before any content; this comes after buffering
				// because length is known only once the layers are serialized.
				m_writer.WriteAttributeString( XmlTags.LayersNode.LengthAttribute.Name, Convert.ToString(strXmlStream.Length, m_formatProvider));
				// WriteRaw is used because Base64 text has no characters that need XML escaping.
				m_writer.WriteRaw( base64Zone );
			}
			m_writer.WriteEndElement(); // Layers
		}

		public override void Write(IPage page) 
		{
			// Version 2.0 writes layers compressed by default.
			Write( page, true );
		}

		protected override XmlAreaSerializer CreateAreaWriter( XmlTextWriter writer )
		{
			return new XmlAreaSerializer_2_0( writer );
		}
	}
}
