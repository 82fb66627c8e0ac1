using System;
using System.Xml;
using System.Globalization;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Trace;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// Serializer common to all phera versions for reading or writing the handwritten (ink) data.
	/// </summary>
	/// <seealso cref="XmlAreaSerializer_1_0"/>
	/// <seealso cref="XmlAreaSerializer_2_0"/>
	internal abstract class XmlAreaSerializer
	{
		#region Protected and private members
		/// <summary>
		/// The reader from this serializer was constructed.
		/// </summary>
		protected XmlTextReader m_reader;

		/// <summary>
		/// The writer from this serializer was constructed.
		/// </summary>
		protected XmlTextWriter m_writer;
		#endregion
		#region Declarations

		/// <summary>
		/// Reads an area.
		/// </summary>
		/// <param name="page">the page to fill</param>
		/// <returns>the area name.</returns>
		public abstract string Read(IPage page);

		/// <summary>
		/// Writes an area
		/// </summary>
		/// <param name="page">the page to fill</param>
		/// <param name="areaName"></param>
		/// <param name="downloadIndex"></param>
		public abstract void Write(IPage page, string areaName, int downloadIndex);

		/// <summary>
		/// Built from a reader only; m_writer stays null, and Write checks for that.
		/// </summary>
		public XmlAreaSerializer(XmlTextReader reader)
		{
			m_reader = reader;
		}


		/// <summary>
		/// Initializes page area serializer instance from provided writer
		/// </summary>
		/// <param name="writer"></param>
		public XmlAreaSerializer(XmlTextWriter writer)
		{
			m_writer = writer;
		}

		#endregion

	}

	/// <summary>
	/// Defines the xml tags and the logic for serializing XML opf files in 'phera' version 1.0.
	/// </summary>
	internal class XmlAreaSerializer_1_0 : XmlAreaSerializer
	{
		/// <summary>
		/// Initializes page area serializer instance from provided reader
		/// </summary>
		/// <param name="reader"></param>
		public XmlAreaSerializer_1_0(XmlTextReader reader): base(reader)
		{
		}

		/// <summary>
		/// Initializes page area serializer instance from provided writer
		/// </summary>
		/// <param name="writer"></param>
		public XmlAreaSerializer_1_0(XmlTextWriter writer) : base(writer)
		{
		}

		#region Member fields
		/// <summary>
		/// Version 1.0 uses the fr-CH culture for number formatting, without user overrides;
		/// version 2.0 replaces it with the invariant culture.
		/// </summary>
		protected IFormatProvider m_formatProvider = new CultureInfo("fr-CH",false);

		private string m_areaName;
		
		#endregion

		#region opf to web stroke(ink) parsing

		public override string Read(IPage page)
		{
			// The reader must be placed on the opening Area element before Read is called.
			Require.IsTrue(m_reader != null);
			// check we're at the beginning of an "Area" element
			Require.AreEqual(XmlTags.AreaNode.Name, m_reader.Name);
			Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

			// read area attributes
			if (m_reader.MoveToAttribute(XmlTags.AreaNode.NameAttribute.Name))
			{
				// The area name is read from the name attribute; with no such attribute nothing
				// further is read and the name from an earlier call, or null, is returned.
				m_areaName = m_reader.Value;
				m_reader.MoveToElement();

				// True while reading continues; it turns false at
				// the Area end tag.
				bool insideArea = true;
				// account for empty areas (e.g. when a user draws only in a drawing area)
				if (!m_reader.IsEmptyElement)
				{
					// An empty Area element has no end tag, so no read loop is run for it.
					while (insideArea && m_reader.Read())
						
						switch (m_reader.Name)
						{
							case XmlTags.AreaNode.StrokesNode.Name:
								// The Strokes end tag also has this name; only the start tag
								// starts a strokes read.
								if (m_reader.NodeType != XmlNodeType.Element)
									break;
								
								ReadStrokesNode(page);
								break;
							
							// Any node named Area ends the loop, which here is the Area end tag.
							case XmlTags.AreaNode.Name:
								insideArea=false;
								break;
						}
				}
			}
			return m_areaName;
		}

		protected void ReadStrokesNode(IPage page)
		{
			// check we're at the beginning of a "Strokes" element
			Require.AreEqual(XmlTags.AreaNode.StrokesNode.Name, m_reader.Name );
			Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

			// True while reading continues; set false at the Strokes end tag.
			bool insideStrokesNode = true;
			while (insideStrokesNode && m_reader.Read())
			{
				switch (m_reader.Name)
				{
					case "Stroke":
						// Stroke end tags share this name and are skipped.
						if (m_reader.NodeType != XmlNodeType.Element)
							break;
						
						XmlStrokeSerializer strokeSerializer = CreateStrokeReader();
						IStroke stroke = strokeSerializer.Read();

						// Discard empty strokes which lead to point count exceptions on stroke angle computation.
						if (null != stroke && stroke.Points.Length > 0)
						{
							// The id is the stroke's position in the page list at insertion, e.g.
							// 0 for the first stroke kept, so skipped strokes use up no id.
							stroke.Id = page.Strokes.Count;
							page.Strokes.Add(stroke);						
						}
						break;
						
					case XmlTags.AreaNode.StrokesNode.Name:
						insideStrokesNode = false;
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// By default a version 1.0 stroke serializer from <em>this</em> serializer reader is constructed by this method.
		/// </summary>
		/// <returns></returns>
		protected virtual XmlStrokeSerializer CreateStrokeReader()
		{
			// Version 2.0 overrides this to read strokes in its own format.
			return new XmlStrokeSerializer_1_0(m_reader);
		}

		#endregion

		#region web stroke(ink) to opf composition

		public override void Write(IPage page, string areaName, int downloadIndex)
		{
			Require.IsTrue(m_writer != null);
			// The area is looked up by name; what an unknown name gives is decided by the page's
			// area collection.
			IArea area = page.Areas[areaName];
			foreach(ILayer layer in area.Layers)
			{
				// Only the first layer from this download is written; break stops any later match.
				if(layer.DownloadId == downloadIndex)
				{
					m_writer.WriteStartElement(XmlTags.AreaNode.Name);
					m_writer.WriteAttributeString(XmlTags.AreaNode.NameAttribute.Name, area.Name);

					//List strokes
					m_writer.WriteStartElement(XmlTags.AreaNode.StrokesNode.Name);
					// Strokes are a contiguous range of the page list, e.g. first 5 with count 3
					// writes strokes 5, 6 and 7.
					for(int strokeIndex = layer.FirstStrokeIndex; strokeIndex < layer.FirstStrokeIndex + layer.StrokesCount; strokeIndex++)
					{
						// The cast requires page strokes to be concrete Stroke objects.
						Stroke stroke = (Stroke)(page.Strokes[strokeIndex]);
						// A stroke serializer is created for each stroke, all on the same writer.
						XmlStrokeSerializer strokeSerializer = CreateStrokeWriter();
						strokeSerializer.Write(stroke);
					}
					// end strokes element
					m_writer.WriteEndElement();
					// end area element
					m_writer.WriteEndElement();
					break;
				}
			}
		}

		/// <summary>
		/// By default a version 1.0 stroke serializer from <em>this</em> serializer writer is constructed by this method.
		/// </summary>
		/// <returns></returns>
		protected virtual XmlStrokeSerializer CreateStrokeWriter()
		{
			return new XmlStrokeSerializer_1_0(m_writer);
		}

		#endregion

		/// <summary>
		/// The element and attribute names shared by reading and writing; changing them breaks
		/// files written before the change.
		/// </summary>
		internal class XmlTags
		{
			public XmlTags()
			{
			}

			public class AreaNode
			{
				/// <summary>
				/// Name of the node in XML
				/// </summary>
				public const string Name = "Area";

				public AreaNode()
				{
				}

				public class NameAttribute
				{
					/// <summary>
					/// Name of the name attribute in XML
					/// </summary>
					public const string Name = "name";

					public NameAttribute()
					{
					}
				}

				public class StrokesNode
				{
					/// <summary>
					/// Name of the node in XML
					/// </summary>
					public const string Name = "Strokes";

					public StrokesNode()
					{
					}
				}
			}
		}
	}
  /// <summary>
  /// Version 2.0 uses the invariant culture and the version 2.0 stroke format; area parsing is
  /// inherited unchanged.
  /// </summary>
  internal class XmlAreaSerializer_2_0 : XmlAreaSerializer_1_0
	{
		/// <summary>
		/// Initializes page area serializer instance from provided reader
		/// </summary>
		/// <param name="reader"></param>
    public XmlAreaSerializer_2_0(XmlTextReader reader)
      : base(reader)
		{
			// Replaces the fr-CH provider set by the base field initializer, which runs first.
			m_formatProvider = CultureInfo.InvariantCulture;
		}

		/// <summary>
		/// Initializes page area serializer instance from provided writer
		/// </summary>
		/// <param name="writer"></param>
    public XmlAreaSerializer_2_0(XmlTextWriter writer)
      : base(writer)
		{
			m_formatProvider = CultureInfo.InvariantCulture;
		}

		#region opf to web stroke(ink) parsing

		/// <summary>
		/// A version 2.0 stroke serializer from <em>this</em> serializer reader is constructed by this method.
		/// </summary>
		/// <returns></returns>
    protected override XmlStrokeSerializer CreateStrokeReader()
		{
			return new XmlStrokeSerializer_2_0(m_reader);
		}

		#endregion

		#region web stroke(ink) to opf composition

		/// <summary>
		/// A version 2.0 stroke serializer from <em>this</em> serializer writer is constructed by this method.
		/// </summary>
		/// <returns></returns>
    protected override XmlStrokeSerializer CreateStrokeWriter()
		{
			return new XmlStrokeSerializer_2_0(m_writer);
		}
		#endregion
	}
}
