using System;
using System.Xml;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.Ink.Sdk;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// XmlPrivateDataSetSerializer type.
	/// </summary>
	internal abstract class XmlPrivateDataSetSerializer
	{
		// data members
		protected XmlTextReader m_reader;
		protected XmlTextWriter m_writer;

		/// <summary>
		/// Reads a Private Data Set.
		/// </summary>
		/// <param name="privateDataSet">Private Data Set.</param>
		public abstract void Read( IPrivateDataSet privateDataSet );

		/// <summary>
		/// Writes a Private Data Set.
		/// </summary>
		/// <param name="privateDataSet">Private Data Set</param>
		public abstract void Write( IPrivateDataSet privateDataSet );

        /// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="reader">XmlTextReader.</param>
		public XmlPrivateDataSetSerializer( XmlTextReader reader )
		{
			m_reader = reader;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="writer">XmlTextWriter.</param>
		public XmlPrivateDataSetSerializer( XmlTextWriter writer )
		{
			m_writer = writer;
		}

	}

	#region XmlPrivateDataSetSerializer_3_0
	//==============================================================================
	/// <summary>
	/// Serialize/Unserialize a Private Data Set to/from a XmlTextReader/XmlTextWriter.
	/// **** MUST BE BACKWARD COMPATIBLE ****
	/// </summary>
	internal class XmlPrivateDataSetSerializer_3_0 : XmlPrivateDataSetSerializer
	{
		#region Xml Tags Nested Class

		/// <summary>
		/// The PrivateDataSetNode node.
		/// </summary>
		internal class XmlTags
		{
            public class PrivateDataSetNode
			{
				public const string Name = "PrivateDataSet";
			}

		}	//-- End of XmlTags class

		#endregion	//----------------------- Xml Tags Nested Class ----------------------

		/// <summary>
		/// Default Constructor
		/// </summary>
		/// <param name="reader">XmlTextReader</param>
		public XmlPrivateDataSetSerializer_3_0( XmlTextReader reader ) : base( reader )
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="writer">XmlTextWriter</param>
		public XmlPrivateDataSetSerializer_3_0( XmlTextWriter writer ) : base( writer )
		{
		}

        #region data members
        protected IFormatProvider m_formatProvider = System.Globalization.CultureInfo.InvariantCulture;
        #endregion

		/// <summary>
		/// Reads an xml node and fills the given PrivateDataSet object.
		/// </summary>
		/// <param name="privateDataSet">The PrivateDataSet instance.</param>
		public override void Read( IPrivateDataSet privateDataSet )
		{
			Require.IsTrue( null != m_reader );
            // The set is emptied first, so reading replaces the contents instead of merging with
            // them.
            privateDataSet.Clear();

			bool continueReading = true;
			// An empty PrivateDataSet element leaves the set empty and the reader on the start
			// tag.
			if( !m_reader.IsEmptyElement )
			{
				// Reading stops at the closing PrivateDataSet tag or at the end of the stream,
				// whichever comes first.
				while( continueReading  &&  m_reader.Read() )
				{
					switch( m_reader.Name )
					{
						case( XmlPrivateDataSerializer_3_0.XmlTags.PrivateDataNode.Name ):
							// Only start tags begin an item; the closing PrivateData tag that the
							// item reader leaves behind is passed over here.
							if( m_reader.NodeType == XmlNodeType.Element )
							{
								// A new item serializer is made for each element; subclasses can
								// override this factory to read a later format.
								XmlPrivateDataSerializer reader = CreatePrivateDataReader();
								privateDataSet.Add( reader.Read() );
							};
							break;

						case( XmlTags.PrivateDataSetNode.Name ):
							// if it is an end node we are done.
							if(m_reader.NodeType == XmlNodeType.EndElement)
							{
								continueReading = false;
							}
							break;
					}	//-- End of switch
				}	//-- End of while
			}
		}	//-- End of Read

		protected virtual XmlPrivateDataSerializer CreatePrivateDataReader()
		{
			return new XmlPrivateDataSerializer_3_0( m_reader );
		}

		/// <summary>
		/// Writes a PrivateDataSet object to an xml file.
		/// </summary>
		/// <param name="privateDataSet">The PrivateDataSet instance.</param>
		public override void Write( IPrivateDataSet privateDataSet )
		{
			Require.IsTrue( null != m_writer );
			m_writer.WriteStartElement( XmlTags.PrivateDataSetNode.Name );
			// Each item is cast to the concrete PrivateData, so a set holding another IPrivateData
			// implementation throws here.
			foreach( PrivateData privateData in privateDataSet )
			{
				XmlPrivateDataSerializer writer = CreatePrivateDataWriter();
				writer.Write( privateData );
			}
			m_writer.WriteEndElement();
		}	//-- End of Write

		/// <summary>
		/// This is a hook so derived set serializers can write items in another version.
		/// </summary>
		protected virtual XmlPrivateDataSerializer CreatePrivateDataWriter()
		{
			return new XmlPrivateDataSerializer_3_0( m_writer );
		}
	}	//-- End of class XmlPrivateDataSetSerializer_3_0

	#endregion

}	//-- End of namespace
