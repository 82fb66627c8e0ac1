/*
 * Reads and writes a comment list as a Comments element, and each Comment child is handled by a
 * new XmlCommentSerializer_2_0 that shares this object's reader or writer. Read clears the list,
 * passes each Comment start tag to the per-comment reader and numbers the comments in document
 * order; Write wraps the output for all comments in one Comments element.
 */
namespace Calbelia.Pen.Ink.HandwrittenData
{
    using System;
    using System.Drawing;
	using System.Xml;

	using Valid = Calbelia.Diagnostics.DesignByContract.Valid;
	using Require = Calbelia.Diagnostics.DesignByContract.Require;
	using Ensure = Calbelia.Diagnostics.DesignByContract.Ensure;

	internal class XmlCommentsSerializer_2_0 : XmlCommentsSerializer
	{
		protected System.IFormatProvider m_formatProvider = System.Globalization.CultureInfo.InvariantCulture;

		#region Constructors

		public XmlCommentsSerializer_2_0(System.Xml.XmlTextReader reader)
			: base(reader)
		{
		}

		public XmlCommentsSerializer_2_0(System.Xml.XmlTextWriter writer)
			: base(writer)
		{
		}

		#endregion

		#region XmlCommentSerializer Overrides

		public override void Read(ICommentList comments)
		{
			Require.IsTrue(null != m_reader);

			// Because of this Clear, a list that arrives with entries holds only the read comments
			// afterwards.
			comments.Clear();

			int id = 0;

			bool bContinue = true;

			// Check that current element is empty.
			if (m_reader.IsEmptyElement == false)
			{
				while (bContinue && m_reader.Read())
				{
					switch ( string.IsInterned(m_reader.Name) )
					{
						case XmlCommentSerializer_2_0.XmlTags.CommentNode.Name:
							if ( XmlNodeType.Element == m_reader.NodeType )
							{
								XmlCommentSerializer reader = this.CreateCommentReader();

								IComment comment		= reader.Read();
								// Ids run 0, 1, 2 in document order and replace whatever id the
								// comment came back with.
								comment.Id				= id++;

								comments.Add(comment);
							}
							break;

						// Only the Comments end tag stops the loop; the per-comment reader stops
						// on each Comment end tag, which matches the Comment case but is skipped
						// because it is not an Element.
						case XmlCommentsSerializer_2_0.XmlTags.CommentsNode.Name:
							// End node reached - stop!
							if ( XmlNodeType.EndElement == m_reader.NodeType )
							{
								bContinue = false;
							}
							break;
					}
				}
			}
		}

		protected virtual XmlCommentSerializer CreateCommentReader()
		{
			return new XmlCommentSerializer_2_0(m_reader);
		}

		public override void Write(ICommentList comments)
		{
			Require.IsTrue(null != this.m_writer);

			m_writer.WriteStartElement(XmlCommentsSerializer_2_0.XmlTags.CommentsNode.Name);
			foreach (IComment comment in comments)
			{
				XmlCommentSerializer writer = this.CreateCommentWriter();
				writer.Write(comment);
			}
			m_writer.WriteEndElement();
		}

		protected virtual XmlCommentSerializer CreateCommentWriter()
		{
			return new XmlCommentSerializer_2_0(m_writer);
		}

		#endregion

		#region Internal Xml Tags Functional Classes

		internal class XmlTags
		{
			public class CommentsNode
			{
				public const string Name = "Comments";

			}
		}

		#endregion
	}
}
