/*
 * Reads and writes the Pages element of the 2.0 format by looping over its children and handing
 * every Page to a page serializer from a virtual factory. Read appends one page per Page start tag
 * to the given list and stops at the Pages end tag. Write emits a count attribute, then each page
 * in list order.
 */
#pragma warning disable
using System;
using System.Xml;
using System.Globalization;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	internal class XmlPagesSerializer_2_0 : XmlPagesSerializer
	{
		/// <summary>
		/// The invariant culture formats the count attribute the same way on every machine.
		/// </summary>
		protected IFormatProvider m_formatProvider = CultureInfo.InvariantCulture;

		public XmlPagesSerializer_2_0 (XmlTextReader reader)
			:base(reader)
		{}
		
		public XmlPagesSerializer_2_0 (XmlTextWriter writer)
			:base(writer)
		{}

		//
		// Read/Write members
		//

		#region Read member
		public override void Read ( IPageList pages, ModelType model )
		{
			// Pre-conditions
			Require.IsTrue ( null != this.m_reader);

			// Local variables
			bool bContinue = true;

			// Process the list of pages...
			if ( !this.m_reader.IsEmptyElement )
			{
				// Iterate through the pages...
				while ( bContinue && this.m_reader.Read() )
				{
					// Read expects the reader on the Pages start tag, and an empty element adds no
					// pages. Each Page start tag hands the shared reader to a page serializer,
					// which consumes that page before this loop reads on.
					switch ( this.m_reader.Name )
					{
					case XmlPageSerializer_2_0.XmlTags.PageNode.Name:
						if ( this.m_reader.NodeType == XmlNodeType.Element )
						{
                            // Create the page reader...
							XmlPageSerializer pageSerializer = this.CreatePageReader();

							// Reading page into page
							pages.Add( pageSerializer.Read ( model ) );
						}
						break;

					case XmlTags.PagesNode.Name:
						// The Pages end tag stops the loop; without it, the loop runs until input
						// ends.
						if ( this.m_reader.NodeType == XmlNodeType.EndElement )
						{
							bContinue = false;
						}
						break;
					}
				}
			}
		}
		
		/// <summary>
		/// Virtual so the 3.0 list serializer can return a 3.0 page reader.
		/// </summary>
		protected virtual XmlPageSerializer CreatePageReader()
		{
			return new XmlPageSerializer_2_0 ( this.m_reader );
		}

		#endregion


		#region Write member
		
		public override void Write ( IPageList pages, bool compressed )
		{
			Require.IsTrue ( null != m_writer );
			
            // Write start element...
			this.m_writer.WriteStartElement( XmlTags.PagesNode.Name );

			// Write attributes
			this.m_writer.WriteAttributeString( XmlTags.PagesNode.CountAttribute.Name, pages.Count.ToString( m_formatProvider ) );

            // Write pages
            XmlPageSerializer pageSerializer;
            // A fresh page serializer is made for each page, and each one writes a complete Page
            // element through the shared writer. For three pages, count is "3" and three Page
            // elements follow.
            foreach ( IPage page in pages )
            {
                pageSerializer = this.CreatePageWriter ();
                pageSerializer.Write ( page, compressed );
            }

			this.m_writer.WriteEndElement();
		}

		/// <summary>
		/// Virtual so a subclass can change the page format written inside Pages.
		/// </summary>
		protected virtual XmlPageSerializer CreatePageWriter()
		{
			return new XmlPageSerializer_2_0 ( this.m_writer );
		}

		#endregion
		#region XmlTags

		internal class XmlTags
		{
			public class PagesNode
			{
				public const string Name = "Pages";

				public class CountAttribute
				{
					public const string Name = "count";
				}
			}
		}

		#endregion


	}
}
