/*
 * Extends the 2.0 page format with a private data set section, on both read and write. Read
 * repeats the 2.0 walk: it reads the attributes first and then hands each known child section to a
 * sub-serializer on the shared reader. It adds a private data set case and reads editable doc info
 * and history into the page's Properties and History objects. Write emits the 2.0 sections plus
 * the private data set, still ending with Layers. The other section factories are inherited from
 * the 2.0 class.
 */
#pragma warning disable

using System;
using System.Xml;
using System.Globalization;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	internal class XmlPageSerializer_3_0 : XmlPageSerializer_2_0
	{
		public XmlPageSerializer_3_0 (XmlTextReader reader)
			:base (reader)
		{
			// This sets the same invariant provider as the base constructor, so booleans format
			// and parse the same way in both versions.
			this.m_formatProvider = CultureInfo.InvariantCulture;
		}
		
		public XmlPageSerializer_3_0 (XmlTextWriter writer)
			:base (writer)
		{
			this.m_formatProvider = CultureInfo.InvariantCulture;
		}

        #region Read member

        public override IPage Read ( ModelType model)
		{
			// Pre-conditions
			Require.AreEqual (XmlTags.PageNode.Name, this.m_reader.Name);
			// Same precondition as the 2.0 reader: the caller must leave the reader on the Page
			// start tag, as the pages reader does when it meets one.
			Require.AreEqual (XmlNodeType.Element, this.m_reader.NodeType);

			// Local variables
			Page page = new Page();
			page.Model = model;

			// Get attributes
			if ( this.m_reader.MoveToAttribute( XmlTags.PageNode.SynchronizableAttribute.Name ) )
			{
				// As in 2.0, child sections are read only if synchronizable and padFileProvided
				// are both present.
				page.Synchronizable = Convert.ToBoolean( this.m_reader.Value, m_formatProvider );

				if ( this.m_reader.MoveToAttribute( XmlTags.PageNode.PadFileProvidedAttribute.Name ) )
				{
					page.PadFileProvided = Convert.ToBoolean( this.m_reader.Value, m_formatProvider );
					// This returns to the element node so IsEmptyElement and Read act on Page and
					// not on the attribute.
					this.m_reader.MoveToElement();

					bool bContinue = true;
					if ( !this.m_reader.IsEmptyElement )
					{
						bool bRead = true;	
						// bSkip stops the next pass from calling Read after Skip has already
						// advanced to the following node, which would otherwise be passed over
						// unseen.
						bool bSkip = false;
						while ( bRead && bContinue )
						{
							if ( !bSkip )
							{
								bRead = this.m_reader.Read();
							}
							else
							{
								bSkip = false;
							}

							if ( !bRead )
							{
								break;
							}

							// Section names match both start and end tags; the NodeType checks
							// keep each section reader from running on its end tag.
							switch ( this.m_reader.Name )
							{
							case XmlPaperInfoSerializer_2_0.XmlTags.PaperNode.Name:
								XmlPaperInfoSerializer paperInfoSerializer = this.CreatePaperInfoReader();
								paperInfoSerializer.Read(page);
								break;

							case XmlEditableDocInfoSerializer_2_0.XmlTags.EditableDocInfoNode.Name:
								if ( this.m_reader.NodeType == XmlNodeType.Element )
								{
									if ( page.Model != ModelType.DownloadInfoOnly )
									{
										// Unlike the 2.0 reader, the editable doc info reader gets
										// the Properties object, and the history reader below gets
										// the History object.
										XmlEditableDocInfoSerializer propertySerializer = this.CreateEditableDocInfoReader();
										propertySerializer.Read ( page.Properties );
									}
									else
									{
										// DownloadInfoOnly jumps over the section together with
										// all its children.
										this.m_reader.Skip();
										bSkip = true;
									}
								}
								break;
                    
							case XmlCommentsSerializer_2_0.XmlTags.CommentsNode.Name:
								if ( this.m_reader.NodeType == XmlNodeType.Element )
								{
									if ( page.Model != ModelType.DownloadInfoOnly )
									{
										XmlCommentsSerializer commentsSerializer = this.CreateCommentsReader();
										commentsSerializer.Read ( page.Comments );
									}
									else
									{
										this.m_reader.Skip();
										bSkip = true;
									}
								}
								break;

							case XmlHistorySerializer_2_0.XmlTags.HistoryNode.Name:
								if ( this.m_reader.NodeType == XmlNodeType.Element )
								{
									if ( page.Model != ModelType.DownloadInfoOnly )
									{
										XmlHistorySerializer historySerializer = this.CreateHistoryReader();
										historySerializer.Read ( page.History );
									}
									else
									{
										this.m_reader.Skip();
										bSkip = true;
									}
								}
								break;

							case XmlRecognitionSegmentationsSerializer_2_0.XmlTags.RecognitionSegmentationsNode.Name:
								if ( this.m_reader.NodeType == XmlNodeType.Element )
								{
									if ( page.Model != ModelType.DownloadInfoOnly )
									{
										XmlRecognitionSegmentationsSerializer segSerializer = this.CreateRecognitionSegmentationsReader();
										segSerializer.Read ( page );
									}
									else
									{
										this.m_reader.Skip();
										bSkip = true;
									}
								}
								break;

							// The private data set is read into page.PrivateDataSet under the tag
							// name of the 3.0 private data set serializer, and it is skipped in
							// download-info-only mode like the other sections.
							case XmlPrivateDataSetSerializer_3_0.XmlTags.PrivateDataSetNode.Name:
								if ( this.m_reader.NodeType == XmlNodeType.Element )
								{
									if ( page.Model != ModelType.DownloadInfoOnly )
									{
										XmlPrivateDataSetSerializer privateDataSetSerializer = this.CreatePrivateDataSetReader();
										privateDataSetSerializer.Read ( page.PrivateDataSet );
									}
									else
									{
										this.m_reader.Skip();
										bSkip = true;
									}
								}
								break;

							case XmlLayersSerializer_2_0.XmlTags.LayersNode.Name:
								// Only All loads the drawing and any other model skips it; either
								// way the loop ends after Layers, so the Page end tag is not
								// reached.
								if ( page.Model == ModelType.All )
								{
									// Read the rest of the XML data that corresponds to the drawing
									// and get a new xml reader from it.
									string xmlBuffer = this.m_reader.ReadOuterXml();

									// m_reader has moved past the Layers end tag; the new reader
									// parses the copied fragment with the same name table,
									// xml:lang and xml:space.
									XmlParserContext context = new XmlParserContext( this.m_reader.NameTable, null, this.m_reader.XmlLang, this.m_reader.XmlSpace );                    
									XmlTextReader drawingReader = new XmlTextReader( xmlBuffer, XmlNodeType.Element, context );
									drawingReader.WhitespaceHandling = WhitespaceHandling.None;

									// Create the drawing serializer
									XmlLayersSerializer drawingSerializer = this.CreateLayersReader( drawingReader );
									// The returned flag records whether the drawing was stored
									// compressed.
									bool isCompressed = drawingSerializer.Read( page );
									page.IsCompressed = isCompressed;
									bContinue = false;
								}
								else
								{
									this.m_reader.Skip();
									bSkip = true;
									bContinue = false;
								}
								break;

							case XmlTags.PageNode.Name:
								// The Page end tag ends the loop for pages without a Layers
								// section.
								if ( this.m_reader.NodeType == XmlNodeType.EndElement )
								{
									bContinue = false;
								}
								break;
							}
						}
					}
				}
			}

			// The page may be only partly filled when the model skipped sections or the input
			// ended early.
			return page;
		}

		#region Reading factories

        /// <summary>
        /// This is the only section reader this class adds, and it shares m_reader like the
        /// inherited 2.0 factories.
        /// </summary>
        protected virtual XmlPrivateDataSetSerializer CreatePrivateDataSetReader()
        {
            return new XmlPrivateDataSetSerializer_3_0 ( this.m_reader );
        }

		#endregion
	
		#endregion

		#region Write member
		
		/// <summary>
		/// Both attributes are always written, so a page saved here passes the attribute checks in
		/// Read.
		/// </summary>
		public override void Write	( IPage page, bool compressed )
		{
			// write start element
			this.m_writer.WriteStartElement( XmlTags.PageNode.Name );

			// Write attributes
			this.m_writer.WriteAttributeString( XmlTags.PageNode.SynchronizableAttribute.Name, Convert.ToString( page.Synchronizable, m_formatProvider ) );
			this.m_writer.WriteAttributeString( XmlTags.PageNode.PadFileProvidedAttribute.Name, Convert.ToString( page.PadFileProvided, m_formatProvider ) );
	
			// Write paper information
			XmlPaperInfoSerializer paperInfoSerializer = this.CreatePaperInfoWriter();
			paperInfoSerializer.Write( page ); 

			// Write editable doc information
			XmlEditableDocInfoSerializer propertySerializer = this.CreateEditableDocInfoWriter();
			propertySerializer.Write( page.Properties );

            // Write comments
            XmlCommentsSerializer commentSerializer = this.CreateCommentsWriter();
            commentSerializer.Write( page.Comments );

			// Create reading history
			XmlHistorySerializer historySerializer = this.CreateHistoryWriter();
			historySerializer.Write( page.History );

            // Write recognition segmentations
            XmlRecognitionSegmentationsSerializer segSerializer = this.CreateRecognitionSegmentationsWriter();
            segSerializer.Write( page );

            // Write private data set
            XmlPrivateDataSetSerializer privateDataSetSerializer = this.CreatePrivateDataSetWriter();
            privateDataSetSerializer.Write( page.PrivateDataSet );

			// Write drawing information
			XmlLayersSerializer drawingSerializer = this.CreateLayersWriter( this.m_writer );		
			drawingSerializer.Write( page, compressed ); 

			this.m_writer.WriteEndElement();
		}

		#region writing factories

        /// <summary>
        /// Shares m_writer so the private data set is written inside the open Page element.
        /// </summary>
        protected virtual XmlPrivateDataSetSerializer CreatePrivateDataSetWriter()
        {
            return new XmlPrivateDataSetSerializer_3_0 ( this.m_writer );
        }

		#endregion




		#endregion

		//-----------------------------------------------------------------------------
		#region XML Tags

		internal class XmlTags
		{
			/// <summary>
			/// These tag names have the same values as the 2.0 set; inside this class, XmlTags
			/// refers to this set.
			/// </summary>
			public class PageNode
			{
				public const string Name = "Page";

				public class SynchronizableAttribute
				{
					public const string Name = "synchronizable";
				}

				public class PadFileProvidedAttribute
				{
					public const string Name = "padFileProvided";
				}
			}
		}
		#endregion
	}
}
