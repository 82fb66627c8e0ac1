/*
 * Reads and writes one comment as a Comment XML element with Text, Font, Orientation, Color and
 * BoundingRectangle children. Read walks forward from the Comment start tag to its end tag and
 * sends each child, chosen by element name, to a helper that parses it. It then builds the Comment
 * from what it found and keeps defaults for anything absent. Write emits the same children, and
 * both directions use the XmlTags name constants and the invariant-culture provider, so text
 * written under one locale parses back under another. Attribute parse failures are logged through
 * the static log, and the value keeps its default.
 */
namespace Calbelia.Pen.Ink.HandwrittenData
{
    using System;
    using System.Drawing;
	using System.Xml;

	using Valid = Calbelia.Diagnostics.DesignByContract.Valid;
	using Require = Calbelia.Diagnostics.DesignByContract.Require;
	using Ensure = Calbelia.Diagnostics.DesignByContract.Ensure;

    internal class XmlCommentSerializer_2_0 : XmlCommentSerializer
	{
		/// <summary>
		/// Invariant culture fixes '.' as the decimal separator: an orientation of 1.5 writes "1.5"
		/// and parses back as 1.5 even where the current culture uses a comma.
		/// </summary>
		protected System.IFormatProvider m_formatProvider = System.Globalization.CultureInfo.InvariantCulture;

		#region Constructors

		public XmlCommentSerializer_2_0(System.Xml.XmlTextReader reader)
			: base(reader)
		{
		}

		public XmlCommentSerializer_2_0(System.Xml.XmlTextWriter writer)
			: base(writer)
		{
		}

		#endregion

		#region XmlCommentSerializer Overrides

		public override IComment Read()
		{
			Require.IsTrue(null != m_reader);
			// Precondition: the reader sits on the Comment start tag, as
			// XmlCommentsSerializer_2_0.Read leaves it; a self-closing <Comment/> skips the loop
			// and returns empty text, empty bounds, color 0, no font and orientation 0.
			Require.AreEqual(XmlCommentSerializer_2_0.XmlTags.CommentNode.Name, m_reader.Name);
			Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

			string text = string.Empty;
			RectangleF bounds = RectangleF.Empty;
			int color = 0;
			System.Drawing.Font font = null;
			float orientation = 0.0f;

			bool bContinue = true;

			if (m_reader.IsEmptyElement == false)
			{
				while (bContinue && m_reader.Read())
				{
					// string.IsInterned gives null for a name that no literal shares, which
					// matches no case; the labels compare by value and are case-sensitive, so an
					// element named "text" is ignored.
					switch ( string.IsInterned(m_reader.Name) )
					{
						case XmlCommentSerializer_2_0.XmlTags.CommentNode.TextNode.Name:
							text = m_reader.ReadString();
							break;

						case XmlCommentSerializer_2_0.XmlTags.CommentNode.OrientationNode.Name:
							// This parse has no try block, so unparsable orientation text leaves
							// Read through the exception instead of defaulting to 0.
							orientation = Convert.ToSingle(m_reader.ReadString(), this.m_formatProvider);
							break;

						case XmlCommentSerializer_2_0.XmlTags.CommentNode.FontNode.Name:
							font = this.ReadFontNode();
							break;

						case XmlCommentSerializer_2_0.XmlTags.CommentNode.ColorNode.Name:
							color = this.ReadColorNode();
							break;

						case XmlCommentSerializer_2_0.XmlTags.CommentNode.BoundingRectangle.Name:
							bounds = this.ReadBoundingRectangleNode();
							break;

						// Only the Comment end tag stops the loop, and the reader is left on it,
						// so the caller's next Read moves past this comment.
						case XmlCommentSerializer_2_0.XmlTags.CommentNode.Name:
							if ( XmlNodeType.EndElement == m_reader.NodeType )
							{
								bContinue = false;
							}
							break;
					}
				}
			}

			return new Calbelia.Pen.Ink.HandwrittenData.Comment(text, bounds, font, color, orientation);
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Visits attribute indexes 0 to 2 and matches each by name, so attribute order doesn't
		/// matter; when there are fewer attributes, MoveToAttribute throws for the missing index,
		/// the outer catch logs it, and the loop goes on; attributes past the third are never read.
		/// </summary>
		protected System.Drawing.Font ReadFontNode()
		{
			string name			= string.Empty;
			float emSize		= 0.0f;
			System.Drawing.FontStyle fontStyle	= System.Drawing.FontStyle.Regular;
			
			for (int i = 0; i < 3; i++)
			{
				try
				{
					m_reader.MoveToAttribute(i);
					switch ( string.IsInterned(m_reader.Name) )
					{
						case XmlCommentSerializer_2_0.XmlTags.CommentNode.FontNode.NameAttribute.Name:
							name		= m_reader.Value;
							break;

						case XmlCommentSerializer_2_0.XmlTags.CommentNode.FontNode.SizeAttribute.Name:
							try
							{
								emSize		= Convert.ToSingle(m_reader.Value, this.m_formatProvider);
							}
							catch (Exception ex)
							{
								t.ErrorId(m_reader.Name, ex);
							}
							break;

						case XmlCommentSerializer_2_0.XmlTags.CommentNode.FontNode.StyleAttribute.Name:
							try
							{
								// Enum.Parse accepts the comma list that WriteFontNode writes:
								// "Bold, Italic" parses back to Bold | Italic, while an unknown
								// name is logged and leaves Regular.
								fontStyle	= (FontStyle)Enum.Parse(typeof(FontStyle), m_reader.Value);
							}
							catch (Exception ex)
							{
								t.ErrorId(m_reader.Name, ex);
							}
							break;
					}
				}
				catch (Exception ex)
				{
					t.ErrorId(string.Format("{0}.Attribute[{1}]", XmlCommentSerializer_2_0.XmlTags.CommentNode.FontNode.Name, i), ex);
				}
			}

			// The Font constructor rejects a size of 0, so a missing or unreadable size attribute
			// yields no font, as a missing Font element does.
			if (!(emSize > 0.0f))
			{
				return null;
			}
			return new System.Drawing.Font(name, emSize, fontStyle);
		}

		/// <summary>
		/// Returns 0 when the value attribute is absent, because MoveToAttribute returns false, or
		/// when it is unparsable, which is logged as a warning; value="255" gives 255.
		/// </summary>
		protected int ReadColorNode()
		{
			int color		= 0;
			
			if ( m_reader.MoveToAttribute(XmlCommentSerializer_2_0.XmlTags.CommentNode.ColorNode.ValueAttribute.Name) )
			{
				try
				{
					color	= Convert.ToInt32(m_reader.Value, this.m_formatProvider);
				}
				catch (Exception ex)
				{
					t.Warning(ex);
				}
			}

			return color;
		}

		/// <summary>
		/// Uses the same scan by index as ReadFontNode over four attributes, and each failed parse
		/// is logged and stays 0: left="2.5" top="x" gives a rectangle at (2.5, 0) with the parsed
		/// width and height.
		/// </summary>
		protected RectangleF ReadBoundingRectangleNode()
		{
			float left		= 0.0f;
			float top		= 0.0f;
			float width		= 0.0f;
			float height	= 0.0f;
			
			for (int i = 0; i < 4; i++)
			{
				try
				{
					m_reader.MoveToAttribute(i);
					switch ( string.IsInterned(m_reader.Name) )
					{
						case XmlCommentSerializer_2_0.XmlTags.CommentNode.BoundingRectangle.LeftAttribute.Name:
							try
							{
								left	= Convert.ToSingle(m_reader.Value, this.m_formatProvider);
							}
							catch (Exception ex)
							{
								t.ErrorId(m_reader.Name, ex);
							}
							break;

						case XmlCommentSerializer_2_0.XmlTags.CommentNode.BoundingRectangle.TopAttribute.Name:
							try
							{
								top		= Convert.ToSingle(m_reader.Value, this.m_formatProvider);
							}
							catch (Exception ex)
							{
								t.ErrorId(m_reader.Name, ex);
							}
							break;

						case XmlCommentSerializer_2_0.XmlTags.CommentNode.BoundingRectangle.WidthAttribute.Name:
							try
							{
								width	= Convert.ToSingle(m_reader.Value, this.m_formatProvider);
							}
							catch (Exception ex)
							{
								t.ErrorId(m_reader.Name, ex);
							}
							break;

						case XmlCommentSerializer_2_0.XmlTags.CommentNode.BoundingRectangle.HeightAttribute.Name:
							try
							{
								height	= Convert.ToSingle(m_reader.Value, this.m_formatProvider);
							}
							catch (Exception ex)
							{
								t.ErrorId(m_reader.Name, ex);
							}
							break;
					}
				}
				catch (Exception ex)
				{
					t.ErrorId(string.Format("{0}.Attribute[{1}]", XmlCommentSerializer_2_0.XmlTags.CommentNode.BoundingRectangle.Name, i), ex);
				}
			}

			return new RectangleF(left, top, width, height);
		}

		/// <summary>
		/// Children are written in the order Text, Font, Orientation, Color, BoundingRectangle, but
		/// Read dispatches by name and doesn't depend on that order; a null comment throws when its
		/// properties are read.
		/// </summary>
		public override void Write(IComment comment)
		{
			Require.IsTrue(null != m_writer);

			m_writer.WriteStartElement(XmlCommentSerializer_2_0.XmlTags.CommentNode.Name);

			this.WriteTextNode(comment.Text);
			// A null font writes no Font element, which Read turns back into a null font.
			this.WriteFontNode(comment.Font);
			this.WriteOrientationNode(comment.Orientation);
			this.WriteColorNode(comment.Color);
			this.WriteBoundingRectangleNode(comment.Bounds);

			m_writer.WriteEndElement();
		}

		protected virtual void WriteTextNode(string text)
		{
			m_writer.WriteStartElement(XmlCommentSerializer_2_0.XmlTags.CommentNode.TextNode.Name);
			m_writer.WriteString(text);
			m_writer.WriteEndElement();
		}

		protected virtual void WriteOrientationNode(float orientation)
		{
			m_writer.WriteStartElement(XmlCommentSerializer_2_0.XmlTags.CommentNode.OrientationNode.Name);
			m_writer.WriteString(System.Convert.ToString(orientation, this.m_formatProvider));
			m_writer.WriteEndElement();
		}

		protected virtual void WriteFontNode(System.Drawing.Font font)
		{
			if (null == font)
			{
				return;
			}
			m_writer.WriteStartElement(XmlCommentSerializer_2_0.XmlTags.CommentNode.FontNode.Name);
			m_writer.WriteAttributeString(XmlCommentSerializer_2_0.XmlTags.CommentNode.FontNode.NameAttribute.Name,  font.Name);
			// Font.Size is in the font's own unit, but ReadFontNode rebuilds the font with a
			// constructor that assumes points, so a font in another unit comes back in points with
			// the same number.
			m_writer.WriteAttributeString(XmlCommentSerializer_2_0.XmlTags.CommentNode.FontNode.SizeAttribute.Name,  font.Size.ToString(this.m_formatProvider));
			m_writer.WriteAttributeString(XmlCommentSerializer_2_0.XmlTags.CommentNode.FontNode.StyleAttribute.Name, font.Style.ToString(this.m_formatProvider));
			m_writer.WriteEndElement();
		}

		protected virtual void WriteBoundingRectangleNode(System.Drawing.RectangleF rect)
		{
			m_writer.WriteStartElement(XmlCommentSerializer_2_0.XmlTags.CommentNode.BoundingRectangle.Name);
			m_writer.WriteAttributeString(XmlCommentSerializer_2_0.XmlTags.CommentNode.BoundingRectangle.LeftAttribute.Name,   rect.Left.ToString(this.m_formatProvider));
			m_writer.WriteAttributeString(XmlCommentSerializer_2_0.XmlTags.CommentNode.BoundingRectangle.TopAttribute.Name,    rect.Top.ToString(this.m_formatProvider));
			m_writer.WriteAttributeString(XmlCommentSerializer_2_0.XmlTags.CommentNode.BoundingRectangle.WidthAttribute.Name,  rect.Width.ToString(this.m_formatProvider));
			m_writer.WriteAttributeString(XmlCommentSerializer_2_0.XmlTags.CommentNode.BoundingRectangle.HeightAttribute.Name, rect.Height.ToString(this.m_formatProvider));
			m_writer.WriteEndElement();
		}

		protected virtual void WriteColorNode(int color)
		{
			m_writer.WriteStartElement(XmlCommentSerializer_2_0.XmlTags.CommentNode.ColorNode.Name);
			m_writer.WriteAttributeString(XmlCommentSerializer_2_0.XmlTags.CommentNode.ColorNode.ValueAttribute.Name,  System.Convert.ToString(color, this.m_formatProvider));
			m_writer.WriteEndElement();
		}

		#endregion

		#region Static fields
		/// <summary>
		/// Creates one Log on first use and shares it, through the static m_t, across all instances
		/// of this class.
		/// </summary>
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
		
		#region Internal Xml Tags Functional Classes

		/// <summary>
		/// Reading and writing both use these names, so renaming one changes the format in both
		/// directions; XmlCommentsSerializer_2_0 also matches CommentNode.Name to find each
		/// comment.
		/// </summary>
		internal class XmlTags
		{
			public class CommentNode
			{
				public const string Name = "Comment";

				public class TextNode
				{
					public const string Name = "Text";
				}

				public class FontNode
				{
					public const string Name = "Font";

					public class NameAttribute
					{
						public const string Name = "name";
					}
					public class SizeAttribute
					{
						public const string Name = "size";
					}
					public class StyleAttribute
					{
						public const string Name = "style";
					}
				}

				public class OrientationNode
				{
					public const string Name = "Orientation";
				}

				public class ColorNode
				{
					public const string Name = "Color";

					public class ValueAttribute
					{
						public const string Name = "value";
					}
				}

				public class BoundingRectangle
				{
					public const string Name = "BoundingRectangle";

					public class TopAttribute
					{
						public const string Name = "top";
					}
					public class LeftAttribute
					{
						public const string Name = "left";
					}
					public class WidthAttribute
					{
						public const string Name = "width";
					}
					public class HeightAttribute
					{
						public const string Name = "height";
					}
				}
			}
		}

		#endregion
	}
}
