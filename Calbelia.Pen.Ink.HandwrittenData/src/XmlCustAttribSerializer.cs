/*
 * Base for custom-attribute serializers; it keeps the reader or the writer that its constructor
 * received, and its XmlTags hold the case-sensitive names CustAttribs, CustAttrib, name and value
 * that derived classes match.
 */
namespace Calbelia.Pen.Ink.HandwrittenData
{
    using System.Drawing;
	using System.Xml;

	internal abstract class XmlCustAttribSerializer
	{
		protected System.Xml.XmlTextReader m_reader;
		protected System.Xml.XmlTextWriter m_writer;

		/// <summary>
		/// A derived class has only the field its constructor set, so Read depends on m_reader and
		/// Write on m_writer.
		/// </summary>
		public abstract void Read(ICustomAttributeSet custAttribs);
		public abstract void Write(ICustomAttributeSet custAttribs);

		public XmlCustAttribSerializer(System.Xml.XmlTextReader reader)
		{
			m_reader = reader;
		}

		public XmlCustAttribSerializer(System.Xml.XmlTextWriter writer)
		{
			m_writer = writer;
		}

		#region Internal Xml Tags Functional Classes

		internal class XmlTags
		{
			public class CustAttribsNode   // CustomAttributes
			{
				public const string Name = "CustAttribs";

				public class CustAttribNode
				{
					public const string Name = "CustAttrib";

					public class NameAttribute
					{
						public const string Name = "name";
					}
					public class ValueAttribute
					{
						public const string Name = "value";
					}
				}
			}
		}

		#endregion

	}
}
