/*
 * Builds an IPage from the attributes and child elements of a Doc element, and writes one back
 * out. Read runs one loop over the shared XmlTextReader, hands each known child element to a
 * sub-serializer made by a virtual factory method, and lets the ModelType decide which parts are
 * parsed and which are skipped. Write puts the two Doc flags on the open element and then calls
 * the sub-writers in a fixed order on the same XmlTextWriter. Subclasses can swap in other
 * sub-serializer versions by overriding the factories.
 */
using System;
using System.Xml;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	internal abstract class XmlPageSerializer
	{
		protected XmlTextReader m_reader = null;
		protected XmlTextWriter m_writer = null;

		public abstract IPage Read( ModelType model );
		public abstract void Write(IPage page);
		public abstract void Write( IPage page, bool compressed );

		public XmlPageSerializer(XmlTextReader reader)
		{
			m_reader = reader;
		}
		public XmlPageSerializer(XmlTextWriter writer)
		{
			m_writer = writer;
		}
	}

	internal class XmlPageSerializer_1_0 : XmlPageSerializer
	{
		/// <summary>
		/// A fixed culture, with user overrides turned off, so that booleans are converted the same
		/// way on every machine.
		/// </summary>
		protected IFormatProvider m_formatProvider = new System.Globalization.CultureInfo("fr-CH",	false);
		public XmlPageSerializer_1_0(XmlTextReader reader) : base(reader)
		{}
		public XmlPageSerializer_1_0(XmlTextWriter writer) : base(writer)
		{}

		public override IPage Read( ModelType model ) 
		{
			// The caller must leave the reader on the Doc element's version attribute, so the flag
			// attributes below can be reached with MoveToAttribute.
			Require.AreEqual(XmlTags.DocNode.VersionAttribute.Name, m_reader.Name);
			Require.AreEqual( XmlNodeType.Attribute, m_reader.NodeType);

			Page page = new Page();
			page.Model = model;
			// If isManaged or PadFileProvided is missing, the page comes back with only Model set
			// and no child elements are read.
			if (m_reader.MoveToAttribute(XmlTags.DocNode.IsManagedAttribute.Name))
			{
				page.Synchronizable = Convert.ToBoolean( m_reader.Value, m_formatProvider );

				if (m_reader.MoveToAttribute(XmlTags.DocNode.PadFileProvidedAttribute.Name))
				{
					page.PadFileProvided = Convert.ToBoolean( m_reader.Value, m_formatProvider );

					bool bDocNotEOF = true;
					if (!m_reader.IsEmptyElement)
					{
						 bool bInnerDocNotEOF = true;
						// Skip() already leaves the reader on the node after the skipped subtree.
						// This flag makes the next pass use that node instead of calling Read(),
						// which would pass over it.
						bool bSkipNext = false;
						// While we have node to read and not end of file
						while ((bDocNotEOF) && (bInnerDocNotEOF)) 
						{
							if (!bSkipNext)
							{
								bInnerDocNotEOF = m_reader.Read();
							}
							else 
							{
								bSkipNext = false;
							}
							if (bInnerDocNotEOF)
							{
								switch (m_reader.Name) 
								{
									case "Paper":
										XmlPaperInfoSerializer paperInfoReader = CreatePaperInfoReader();
										paperInfoReader.Read(page);
										break;
									
									case "EditEmbedTags":
										if (m_reader.NodeType == XmlNodeType.Element){
											// With DownloadInfoOnly, this element and its subtree
											// are stepped over without being parsed. The Icr and
											// History cases follow the same pattern.
											if (ModelType.DownloadInfoOnly != page.Model)
											{
												XmlEditableDocInfoSerializer editableDocInfoReader = CreateEditableDocInfoReader();
												editableDocInfoReader.Read(page);
											}
											else 
											{
												m_reader.Skip();
												bSkipNext = true;
											}
										}
										break;
										
									case "Icr":
										if (m_reader.NodeType == XmlNodeType.Element){
											if (ModelType.DownloadInfoOnly != page.Model)
											{
												XmlIcrSerializer icrReader = CreateIcrReader();
												icrReader.Read(page);
											}
											else 
											{
												m_reader.Skip();
												bSkipNext = true;
											}
										}
										break;
									
									case "History":
										if (m_reader.NodeType == XmlNodeType.Element){
											if (ModelType.DownloadInfoOnly != page.Model)
											{
												XmlHistorySerializer historyReader = CreateHistoryReader();
												historyReader.Read( page.History );
											}
											else 
											{
												m_reader.Skip();
												bSkipNext = true;
											}
										}
										break;
									
									case "Layers":
										// Strokes are only loaded for ModelType.All. The layers
										// reader reports whether the stored layers were
										// compressed, and that result is kept on the page.
										if (ModelType.All == page.Model)
										{   
											XmlLayersSerializer layersReader = CreateLayersReader( m_reader );
											bool compressed = layersReader.Read(page);
											page.IsCompressed = compressed;
										}
										else 
										{
											m_reader.Skip();
											bSkipNext = true;
										}
										break;
									
									// Only the closing Doc tag ends the loop. Running out of input
									// ends it too, through bInnerDocNotEOF.
									case XmlTags.DocNode.Name:
										if (m_reader.NodeType == XmlNodeType.EndElement) 
											bDocNotEOF = false;
										break;
								}
							}
						}
					}
				}
			}
			return page;
		}

		/// <summary>
		/// Each sub-reader shares m_reader, so it starts on the current node and leaves the reader
		/// where this loop continues.
		/// </summary>
		protected virtual XmlPaperInfoSerializer CreatePaperInfoReader()
		{
			return new XmlPaperInfoSerializer_1_0( m_reader );
		}
		protected virtual XmlEditableDocInfoSerializer CreateEditableDocInfoReader()
		{
			return new XmlEditableDocInfoSerializer_1_0( m_reader );
		}
		protected virtual XmlIcrSerializer CreateIcrReader()
		{
			return new XmlIcrSerializer_1_0( m_reader );
		}
		protected virtual XmlHistorySerializer CreateHistoryReader()
		{
			return new XmlHistorySerializer_1_0( m_reader );
		}
		protected virtual XmlLayersSerializer CreateLayersReader(XmlTextReader reader)
		{
			return new XmlLayersSerializer_1_0( reader );
		}

		/// <summary>
		/// In version 1.0 the compressed flag is ignored, and layers are always written
		/// uncompressed.
		/// </summary>
		public override void Write(IPage page, bool compressed) 
		{
			Write( page );
		}
				
		/// <summary>
		/// The Doc element must already be open and have no content yet, because attributes can
		/// only be written before child content.
		/// </summary>
		public override void Write(IPage page) 
		{
			m_writer.WriteAttributeString( XmlTags.DocNode.IsManagedAttribute.Name, Convert.ToString(page.Synchronizable, m_formatProvider));
			m_writer.WriteAttributeString( XmlTags.DocNode.PadFileProvidedAttribute.Name, Convert.ToString(page.PadFileProvided, m_formatProvider));
			
			// Paper
			XmlPaperInfoSerializer paperInfoWriter = CreatePaperInfoWriter( );
			paperInfoWriter.Write( page );
			
			// Edittable info
			XmlEditableDocInfoSerializer editableDocInfoWriter = CreateEditableDocInfoWriter();
			editableDocInfoWriter.Write( page.Properties );

			// ICR
			XmlIcrSerializer icrWriter = CreateIcrWriter();
			icrWriter.Write( page );

			// History
			XmlHistorySerializer historyWriter = CreateHistoryWriter();
			historyWriter.Write( page.History );

			// Layers
			XmlLayersSerializer layersWriter = CreateLayersWriter( m_writer );
			// Layers are written last, and the 1.0 layers writer closes its own Layers element.
			// The caller must close Doc afterwards.
			layersWriter.Write( page );
		}

		protected virtual XmlPaperInfoSerializer CreatePaperInfoWriter()
		{
			return new XmlPaperInfoSerializer_1_0( m_writer );
		}
		protected virtual XmlEditableDocInfoSerializer CreateEditableDocInfoWriter()
		{
			return new XmlEditableDocInfoSerializer_1_0( m_writer );
		}

		protected virtual XmlIcrSerializer CreateIcrWriter()
		{
			return new XmlIcrSerializer_1_0( m_writer );
		}
		protected virtual XmlHistorySerializer CreateHistoryWriter()
		{
			return new XmlHistorySerializer_1_0( m_writer );
		}
		protected virtual XmlLayersSerializer CreateLayersWriter(XmlTextWriter writer)
		{
			return new XmlLayersSerializer_1_0( writer );
		}

		internal class XmlTags
		{
			public class DocNode
			{
				public const string Name = "Doc";

				public class VersionAttribute
				{
					public const string Name = "version";
				}
				public class IsManagedAttribute
				{
					public const string Name = "isManaged";
				}
				public class PadFileProvidedAttribute
				{
					public const string Name = "PadFileProvided";
				}
			}
		}
	}
}
