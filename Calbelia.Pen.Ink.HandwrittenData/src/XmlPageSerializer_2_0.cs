/*
 * Reads and writes one Page element of the 2.0 handwritten-page XML format, turning it into a Page
 * object and back. Read expects the shared reader on the Page start tag and reads two boolean
 * attributes. It then walks the children and hands each known section to a 2.0 sub-serializer
 * built by a factory on the same reader; the Layers section gets its own reader over a copied XML
 * string. Write emits the same sections in a fixed order ending with Layers, which matters because
 * Read stops at Layers.
 */
#pragma warning disable

using System;
using System.Xml;
using System.Globalization;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// The reader, writer and format provider fields come from the 1.0 serializer; this class
	/// replaces the two entry points and the section factories.
	/// </summary>
	internal class XmlPageSerializer_2_0 : XmlPageSerializer_1_0
	{
		public XmlPageSerializer_2_0 (XmlTextReader reader)
			:base (reader)
		{
			// The invariant culture makes boolean attributes format and parse by the same
			// culture-neutral rules on every machine.
			this.m_formatProvider = CultureInfo.InvariantCulture;
		}
		
		public XmlPageSerializer_2_0 (XmlTextWriter writer)
			:base (writer)
		{
			this.m_formatProvider = CultureInfo.InvariantCulture;
		}

        #region Read member

        public override IPage Read ( ModelType model)
		{
			// Pre-conditions
			Require.AreEqual (XmlTags.PageNode.Name, this.m_reader.Name);
			// Read must start on the Page start tag, and the contract check fails otherwise, for
			// example when the caller left the reader on an end tag.
			Require.AreEqual (XmlNodeType.Element, this.m_reader.NodeType);

			// Local variables
			Page page = new Page();
			// Model controls how much is loaded: DownloadInfoOnly skips the editable doc info,
			// comments, history and segmentation sections, and only All reads the layers.
			page.Model = model;

			// Get attributes
			if ( this.m_reader.MoveToAttribute( XmlTags.PageNode.SynchronizableAttribute.Name ) )
			{
				// Child sections are read only when the synchronizable attribute exists and
				// padFileProvided exists too; if either is missing, the child loop is never
				// reached.
				page.Synchronizable = Convert.ToBoolean( this.m_reader.Value, m_formatProvider );

				if ( this.m_reader.MoveToAttribute( XmlTags.PageNode.PadFileProvidedAttribute.Name ) )
				{
					page.PadFileProvided = Convert.ToBoolean( this.m_reader.Value, m_formatProvider );
					// Moving back from the attribute to the element is needed before
					// IsEmptyElement and Read, which would otherwise act on the attribute node.
					this.m_reader.MoveToElement();

					// bContinue ends the loop at the Page end tag or right after the Layers
					// section.
					bool bContinue = true;
					if ( !this.m_reader.IsEmptyElement )
					{
						// bSkip records that Skip already advanced the reader to the node after a
						// skipped section, so the next pass tests that node instead of calling
						// Read again and passing over it.
						bool bRead = true;	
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

							// Read returns false at end of input, which ends the loop even without
							// a Page end tag.
							if ( !bRead )
							{
								break;
							}

							// Start and end tags of a section share its name, so the section cases
							// check NodeType and react only to the start tag.
							switch ( this.m_reader.Name )
							{
							case XmlPaperInfoSerializer_2_0.XmlTags.PaperNode.Name:
								XmlPaperInfoSerializer paperInfoSerializer = this.CreatePaperInfoReader();
								// The paper reader shares m_reader and receives the whole page to
								// fill in.
								paperInfoSerializer.Read(page);
								break;

							case XmlEditableDocInfoSerializer_2_0.XmlTags.EditableDocInfoNode.Name:
								if ( this.m_reader.NodeType == XmlNodeType.Element )
								{
									if ( page.Model != ModelType.DownloadInfoOnly )
									{
										XmlEditableDocInfoSerializer propertySerializer = this.CreateEditableDocInfoReader();
										propertySerializer.Read ( page );
									}
									else
									{
										// In download-info-only mode the section is jumped over as
										// a whole, including its children.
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
										historySerializer.Read ( page );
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

							case XmlLayersSerializer_2_0.XmlTags.LayersNode.Name:
								// Only ModelType.All loads the drawing, and every other model
								// skips it. In both branches bContinue turns false, so nothing
								// after Layers, including the Page end tag, is visited by this
								// loop.
								if ( page.Model == ModelType.All )
								{
									// Read the rest of the XML data that corresponds to the drawing
									// and get a new xml reader from it.
									string xmlBuffer = this.m_reader.ReadOuterXml();

									// ReadOuterXml has already moved m_reader past the Layers end
									// tag; the parser context reuses its name table, xml:lang and
									// xml:space so the fragment is parsed with the same settings.
									XmlParserContext context = new XmlParserContext( this.m_reader.NameTable, null, this.m_reader.XmlLang, this.m_reader.XmlSpace );                    
									XmlTextReader drawingReader = new XmlTextReader( xmlBuffer, XmlNodeType.Element, context );
									// Whitespace nodes are dropped, so the layers reader never
									// sees whitespace between elements.
									drawingReader.WhitespaceHandling = WhitespaceHandling.None;

									// Create the drawing serializer
									XmlLayersSerializer drawingSerializer = this.CreateLayersReader( drawingReader );
									// The layers reader returns whether the drawing data was
									// stored compressed, and the flag is kept on the page.
									bool isCompressed = drawingSerializer.Read( page );
									page.IsCompressed = isCompressed;
									bContinue = false;
								}
								else
								{
									// Skip moves past the whole Layers element; the loop ends
									// anyway because bContinue is false.
									this.m_reader.Skip();
									bSkip = true;
									bContinue = false;
								}
								break;

							case XmlTags.PageNode.Name:
								// Only the end tag counts here, since the Page start tag was
								// consumed before the loop.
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

			// The reader is left after the Layers element, on the Page end tag, or at end of
			// input, depending on which condition ended the loop.
			return page;
		}

		#region Reading factories

		/// <summary>
		/// Each reading factory builds a 2.0 section reader on the shared m_reader, so the section
		/// reader consumes nodes from the same reader and leaves it where this loop continues.
		/// </summary>
		protected override XmlPaperInfoSerializer CreatePaperInfoReader()
		{
			return new XmlPaperInfoSerializer_2_0 ( this.m_reader );
		}

		protected override XmlEditableDocInfoSerializer CreateEditableDocInfoReader()
		{
			return new XmlEditableDocInfoSerializer_2_0 ( this.m_reader );
		}

        /// <summary>
        /// Virtual so a subclass can supply another comments reader.
        /// </summary>
        protected virtual XmlCommentsSerializer CreateCommentsReader()
        {
            return new XmlCommentsSerializer_2_0 ( this.m_reader );
        }

		protected override XmlHistorySerializer CreateHistoryReader()
		{
			return new XmlHistorySerializer_2_0 ( this.m_reader );
		}

        protected virtual XmlRecognitionSegmentationsSerializer CreateRecognitionSegmentationsReader()
        {
            return new XmlRecognitionSegmentationsSerializer_2_0 ( this.m_reader );
        }

		/// <summary>
		/// Unlike the other factories, this one takes the reader to use, because the layers are
		/// read from a separate reader over the copied fragment.
		/// </summary>
		protected override XmlLayersSerializer CreateLayersReader( System.Xml.XmlTextReader reader)
		{
			return new XmlLayersSerializer_2_0 ( reader );
		}

		#endregion
	

		#endregion

		#region Write member
		
		/// <summary>
		/// Both attributes are always written, so a page saved here always passes Read's attribute
		/// checks and reaches the child loop.
		/// </summary>
		public override void Write	( IPage page, bool compressed )
		{
			// write start element
			this.m_writer.WriteStartElement( XmlTags.PageNode.Name );

			// Write attributes
			this.m_writer.WriteAttributeString( XmlTags.PageNode.SynchronizableAttribute.Name, Convert.ToString( page.Synchronizable, m_formatProvider ) );
			// Booleans are formatted as "True" or "False", which Convert.ToBoolean accepts on
			// read.
			this.m_writer.WriteAttributeString( XmlTags.PageNode.PadFileProvidedAttribute.Name, Convert.ToString( page.PadFileProvided, m_formatProvider ) );
	
			// Write paper information
			XmlPaperInfoSerializer paperInfoSerializer = this.CreatePaperInfoWriter();
			// Sections follow the order Read expects; Layers must stay last, because Read stops
			// right after it and would never see a later section.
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

			// Write drawing information
			XmlLayersSerializer drawingSerializer = this.CreateLayersWriter( this.m_writer );		
			// The compressed flag is passed on to the layers writer, which decides how the drawing
			// is stored.
			drawingSerializer.Write( page, compressed ); 

			this.m_writer.WriteEndElement();
		}

		#region writing factories
			
		/// <summary>
		/// The writing factories mirror the reading ones and share m_writer, so every section is
		/// written inside the open Page element.
		/// </summary>
		protected override XmlPaperInfoSerializer CreatePaperInfoWriter()
		{
			return new XmlPaperInfoSerializer_2_0 ( this.m_writer );
		}

		protected override XmlEditableDocInfoSerializer CreateEditableDocInfoWriter()
		{
			return new XmlEditableDocInfoSerializer_2_0 ( this.m_writer );
		}

        protected virtual XmlCommentsSerializer CreateCommentsWriter()
        {
            return new XmlCommentsSerializer_2_0 ( this.m_writer );
        }

		protected override XmlHistorySerializer CreateHistoryWriter()
		{
			return new XmlHistorySerializer_2_0 ( this.m_writer );
		}

        protected virtual XmlRecognitionSegmentationsSerializer CreateRecognitionSegmentationsWriter()
        {
            return new XmlRecognitionSegmentationsSerializer_2_0 ( this.m_writer );
        }

		/// <summary>
		/// This factory is not virtual, so calls from this class and from the 3.0 class always get
		/// the 2.0 layers writer.
		/// </summary>
		protected XmlLayersSerializer_2_0 CreateLayersWriter( XmlTextWriter writer )
		{
			return new XmlLayersSerializer_2_0 ( writer );
		}

		#endregion




		#endregion

		//-----------------------------------------------------------------------------
		#region XML Tags

		internal class XmlTags
		{
			/// <summary>
			/// Tag names for the Page element; the 3.0 class declares an identical set that hides
			/// this one.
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
