using System;
using System.Xml;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.Ink.Sdk;
using System.Globalization;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	#region XmlPrivateDataSerializer_3_0

	//======================================================
	/// <summary>
	/// Serializes/Unserializes a PrivateData object to/from an XmlTextReader/XmlTextWriter.
	/// </summary>
	//------------------------------------------------------
	internal class XmlPrivateDataSerializer_3_0 : XmlPrivateDataSerializer
	{

		//------------------ data member -------------------
		protected IFormatProvider m_formatProvider = CultureInfo.InvariantCulture;
		protected static Diagnostics.Log.Log t
		{
			get
			{
				if (m_t == null)
				{
					return m_t = new Diagnostics.Log.Log();
				}
				return m_t;
			}
		}

		protected static Diagnostics.Log.Log m_t = null;
		#region XmlTags xml Tag name and attribute

		//-------------------------------------------------
		/// <summary>
		/// The PrivateData node tags.
		/// </summary>
		//-------------------------------------------------
		internal class XmlTags
		{
            public class PrivateDataNode
			{
				public const string Name = "PrivateData";
                
                public class DataNode
                {
                    public const string Name = "Data";
                }

                public class OwnerNode
                {
                    public const string Name = "Owner";
                    
                    public class OwnerIdAttribute
                    {
                        public const string Name = "id";
                    }
                }

                public class ObsoleteNode
                {
                    public const string Name = "Obsolete";
                    
                    public class ObsoleteAttribute
                    {
                        public const string Name = "value";
                    }
                }
            }
		}//class
		#endregion



		#region Constructor

		/// <summary>
		/// Default Constructor
		/// </summary>
		/// <param name="reader">XmlTextReader</param>
		public XmlPrivateDataSerializer_3_0( XmlTextReader reader ):base(reader)
		{
		}

		//-------------------------------------------------
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="writer">XmlTextWriter</param>
		//-------------------------------------------------
		public XmlPrivateDataSerializer_3_0( XmlTextWriter writer ):base(writer)
		{
		}

		#endregion

		#region Reading
		//-------------------------------------------------
		/// <summary>
		/// Reads a PrivateData node from an xml file.
		/// </summary>
		/// <returns>return</returns>
		//-------------------------------------------------
        public override Calbelia.Pen.Ink.Sdk.IPrivateData Read()
		{
			// Callers must position the reader on the opening PrivateData element; the loop below
			// depends on starting there.
			Require.IsTrue( null != m_reader );
			Require.AreEqual( XmlTags.PrivateDataNode.Name, m_reader.Name );
			Require.AreEqual( XmlNodeType.Element, m_reader.NodeType );
			// This loop will loop through the children on "PrivateData" and will leave on  "PrivateData" ( the end node )
			PrivateData privateData = new PrivateData();
			// The reader always ends on the closing PrivateData tag, so the set serializer can
			// resume from there; an empty element leaves it on the start tag.
			bool continueLoop = true;
			// ReadInnerXml already moves the reader past the Data element, so one more Read here
			// would skip the node that follows it.
			bool wasInnerXmlRead = false;
			if (!m_reader.IsEmptyElement)
			{
				// There is no end-of-stream check in this loop, so a PrivateData element that
				// never closes keeps it running on the last node.
				while (continueLoop)
				{
					if(! wasInnerXmlRead)
					{
						m_reader.Read();
					}

					wasInnerXmlRead = false;

					// Names not listed, such as whitespace or unknown children, are skipped; a
					// repeated child overwrites the earlier value.
					switch( m_reader.Name )
					{
						case (XmlTags.PrivateDataNode.DataNode.Name):
							// The Data content is kept as raw markup, not text, so nested XML is
							// preserved and WriteDataNode can emit it back unchanged.
							privateData.Data = m_reader.ReadInnerXml();
							wasInnerXmlRead = true;
							break;
						case (XmlTags.PrivateDataNode.ObsoleteNode.Name):
							privateData.Obsolete = readObsoleteNode();
							break;
						case (XmlTags.PrivateDataNode.OwnerNode.Name):
							// A missing id attribute yields the "unknown::unknown::unknown"
							// placeholder rather than a null owner.
							privateData.OwnerId = new OwnerId( readOwnerId() );
							break;
						case (XmlTags.PrivateDataNode.Name):
							// if it is an end node we are done.
							if(m_reader.NodeType == XmlNodeType.EndElement)
							{
								continueLoop = false;
							}
							break;
					}//switch
				}//while
			}//if(!IsEmptyElement)
			return privateData;
		}//Read

		//-------------------------------------------------
		/// <summary>
		/// Reads the ownerId node from Xml reader.
		/// </summary>
		/// <returns>The unknown ownerid or the ownerid read in the xml node.</returns>
		//-------------------------------------------------
		protected string readOwnerId()
		{
			// This default is returned when the Owner element has no id attribute.
			string ownerId = "unknown::unknown::unknown";
			if( m_reader.MoveToAttribute( XmlTags.PrivateDataNode.OwnerNode.OwnerIdAttribute.Name ) )
			{
				try
				{
					ownerId = m_reader.Value;
				}
				catch
				{
					ownerId = "unknown::unknown::unknown";
				}
			}
			return ownerId;
		}//readOwnerId

		//-------------------------------------------------
		/// <summary>
		/// Reads the Obsolete node from Xml reader.
		/// </summary>
		/// <returns>false or the value (true or false) read in the xml node.</returns>
		//-------------------------------------------------
		protected bool readObsoleteNode()
		{
			bool obsoleteFlag = false;//default value
			// MoveToAttribute leaves the reader on the attribute; the next Read in the loop moves
			// on to the following node.
			if( m_reader.MoveToAttribute( XmlTags.PrivateDataNode.ObsoleteNode.ObsoleteAttribute.Name ) )
			{
				try
				{
					// Parsing uses the invariant culture, so only "True" or "False" in any case,
					// with optional padding, are accepted; anything else falls back to false.
					obsoleteFlag = Convert.ToBoolean( m_reader.Value, m_formatProvider );
				}
				catch
				{
					obsoleteFlag = false;
				}
			}
			return obsoleteFlag;
		}//readObsoleteNode
		#endregion

		#region Writing
		//-------------------------------------------------
		/// <summary>
		/// Writes a PrivateData object to an xml file.
		/// </summary>
		/// <param name="privateData">PrivateData</param>
		//-------------------------------------------------
		public override void Write( Calbelia.Pen.Ink.Sdk.IPrivateData privateData )
		{
			Require.IsTrue( null != m_writer );
			// Children are written in the order Owner, Obsolete, Data; the reader accepts any
			// order.
			m_writer.WriteStartElement( XmlTags.PrivateDataNode.Name );
				WriteOwnerIdNode( privateData.OwnerId );
				WriteObsoleteNode( privateData.Obsolete );
				WriteDataNode( privateData.Data );
			m_writer.WriteEndElement();
		}//Write

		//-------------------------------------------------
		/// <summary>
		/// Writes the data node to the xml file.
		/// </summary>
		/// <param name="text"></param>
		//-------------------------------------------------
		protected virtual void WriteDataNode( string text )
		{
			m_writer.WriteStartElement( XmlTags.PrivateDataNode.DataNode.Name );
				// The text is written unescaped, so it must already be well-formed XML content or
				// the output document breaks.
				m_writer.WriteRaw( text );
			m_writer.WriteEndElement();
		}//WriteDataNode

		//-------------------------------------------------
		/// <summary>
		/// Writes the ownerId node to the xml file.
		/// </summary>
		/// <param name="ownerId"></param>
		//-------------------------------------------------
		protected virtual void WriteOwnerIdNode( IOwnerId ownerId )
		{
			  m_writer.WriteStartElement( XmlTags.PrivateDataNode.OwnerNode.Name );
				// The owner id is stored as its ToString form and rebuilt from that string when
				// read.
				m_writer.WriteAttributeString( XmlTags.PrivateDataNode.OwnerNode.OwnerIdAttribute.Name, ownerId.ToString() );
			m_writer.WriteEndElement();
		}//WriteOwnerIdNode

		//-------------------------------------------------
		/// <summary>
		/// Writes the obsolete node to the xml file.
		/// </summary>
		/// <param name="obsolete"></param>
		//-------------------------------------------------
		protected virtual void WriteObsoleteNode( bool obsolete )
		{
			  m_writer.WriteStartElement( XmlTags.PrivateDataNode.ObsoleteNode.Name );
				// Convert.ToString of a bool gives "True" or "False", which readObsoleteNode
				// parses back.
				m_writer.WriteAttributeString( XmlTags.PrivateDataNode.ObsoleteNode.ObsoleteAttribute.Name, Convert.ToString( obsolete ) );
			m_writer.WriteEndElement();
		}//WriteObsoleteNode
		#endregion
		
	}//class
	#endregion
}
