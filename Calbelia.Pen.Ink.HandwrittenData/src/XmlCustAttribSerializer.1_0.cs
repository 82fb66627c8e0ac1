namespace Calbelia.Pen.Ink.HandwrittenData
{
    using System;
    using System.Drawing;
	using System.Xml;

	internal class XmlCustAttribSerializer_1_0 : XmlCustAttribSerializer
	{
		protected System.IFormatProvider m_formatProvider = System.Globalization.CultureInfo.InvariantCulture;

		#region Constructors

		public XmlCustAttribSerializer_1_0(System.Xml.XmlTextReader reader)
			: base(reader)
		{
			this.m_formatProvider = System.Globalization.CultureInfo.InvariantCulture;
		}

		public XmlCustAttribSerializer_1_0(System.Xml.XmlTextWriter writer)
			: base(writer)
		{
			this.m_formatProvider = System.Globalization.CultureInfo.InvariantCulture;
		}

		#endregion

		#region XmlCustAttribSerializer Overrides

		/// <summary>
		/// Clears the set, then adds one attribute per CustAttrib element. Nested CustAttribs
		/// elements are stepped into; the loop stops at the end tag of the outer CustAttribs.
		/// </summary>
		public override void Read(ICustomAttributeSet custAttribs)
		{
			bool bContinue = true;
			int depth = 0;

			custAttribs.Clear();

			// Check that current element is empty.
			if (m_reader.IsEmptyElement == false)
			{
				while (bContinue && m_reader.Read())
				{
					switch ( string.IsInterned(m_reader.Name) )
					{
						case XmlCustAttribSerializer_1_0.XmlTags.CustAttribsNode.CustAttribNode.Name:
							if ( XmlNodeType.Element == m_reader.NodeType )
							{
								custAttribs.Add(this.ReadCustAttribNode());
							}
							break;

						// A nested start tag is stepped into; only the outer end tag stops the loop.
						case XmlCustAttribSerializer_1_0.XmlTags.CustAttribsNode.Name:
							if ( XmlNodeType.Element == m_reader.NodeType )
							{
								if (m_reader.IsEmptyElement == false)
								{
									depth++;
								}
							}
							else if ( XmlNodeType.EndElement == m_reader.NodeType )
							{
								if (depth == 0)
								{
									bContinue	= false;
								}
								else
								{
									depth--;
								}
							}
							break;
					}
				}
			}
		}

		/// <summary>
		/// Reads the name and value attributes by index. A missing attribute stays as an empty
		/// string.
		/// </summary>
		protected ICustomAttribute ReadCustAttribNode()
		{
			string name 	  = string.Empty;
			string valueText  = string.Empty;

			for (int i = 0; i < 2; i++)
			{
				try
				{
					m_reader.MoveToAttribute(i);
					switch ( string.IsInterned(m_reader.Name) )
					{
						case XmlCustAttribSerializer_1_0.XmlTags.CustAttribsNode.CustAttribNode.NameAttribute.Name:
							name		= m_reader.Value;
							break;

						case XmlCustAttribSerializer_1_0.XmlTags.CustAttribsNode.CustAttribNode.ValueAttribute.Name:
							valueText	= m_reader.Value;
							break;
					}
					
				}
				catch (Exception ex)
				{
					t.ErrorId(string.Format("{0}.Attribute[{1}]",XmlCustAttribSerializer_1_0.XmlTags.CustAttribsNode.CustAttribNode.Name,i), ex);
				}
			}

			return new CustomAttribute(name, valueText);
		}

		/// <summary>
		/// WriteCustAttribsNode adds its own CustAttribs element when the set is non-empty, so the
		/// output nests CustAttribs inside CustAttribs. On read, the inner element is stepped into
		/// and its CustAttrib elements are read.
		/// </summary>
		public override void Write(ICustomAttributeSet custAttribs)
		{
			m_writer.WriteStartElement(XmlCustAttribSerializer_1_0.XmlTags.CustAttribsNode.Name);
			this.WriteCustAttribsNode(custAttribs);
			m_writer.WriteEndElement();
		}

		protected void WriteCustAttribsNode(ICustomAttributeSet custAttribs)
		{
			// An empty set writes nothing inside the outer element.
			if (custAttribs.Count > 0)
			{
				m_writer.WriteStartElement(XmlCustAttribSerializer_1_0.XmlTags.CustAttribsNode.Name);
	
				foreach (ICustomAttribute custAttrib in custAttribs)
				{
					m_writer.WriteStartElement(XmlCustAttribSerializer_1_0.XmlTags.CustAttribsNode.CustAttribNode.Name);
					m_writer.WriteAttributeString(XmlCustAttribSerializer_1_0.XmlTags.CustAttribsNode.CustAttribNode.NameAttribute.Name,  custAttrib.Name);
					m_writer.WriteAttributeString(XmlCustAttribSerializer_1_0.XmlTags.CustAttribsNode.CustAttribNode.ValueAttribute.Name, custAttrib.Value);
					m_writer.WriteEndElement();
				}
				m_writer.WriteEndElement();
			}
		}

		#endregion

		#region Static fields
		protected static Calbelia.Diagnostics.Log.Log t {
			get {
				if( null == m_t ) {
					m_t	= new Calbelia.Diagnostics.Log.Log();
				}
				return m_t;
			}
		}
		protected static Calbelia.Diagnostics.Log.Log m_t = null;
		#endregion
	}
}
