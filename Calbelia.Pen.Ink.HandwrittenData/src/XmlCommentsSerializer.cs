/*
 * Base for comment-list serializers: one constructor stores a reader for Read and the other stores
 * a writer for Write, and the field that the chosen constructor skips stays null.
 */
namespace Calbelia.Pen.Ink.HandwrittenData
{
    using System.Drawing;
	using System.Xml;

	internal abstract class XmlCommentsSerializer
	{
		protected System.Xml.XmlTextReader m_reader;
		protected System.Xml.XmlTextWriter m_writer;

		public abstract void Read(ICommentList comments);
		public abstract void Write(ICommentList comments);

		public XmlCommentsSerializer(System.Xml.XmlTextReader reader)
		{
			m_reader = reader;
		}

		public XmlCommentsSerializer(System.Xml.XmlTextWriter writer)
		{
			m_writer = writer;
		}
	}
}
