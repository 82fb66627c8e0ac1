using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Xml;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// Reads or writes one Stroke element of an area's Strokes list. A serializer is built on the
	/// reader or on the writer of its area serializer; Read starts on the Stroke start tag and
	/// leaves the reader on its end tag (or on the element itself when it is empty), so the area
	/// serializer goes on with the next sibling.
	/// </summary>
	/// <seealso cref="XmlStrokeSerializer_1_0"/>
	/// <seealso cref="XmlStrokeSerializer_2_0"/>
	internal abstract class XmlStrokeSerializer
	{
		/// <summary>
		/// The reader this serializer was built on.
		/// </summary>
		protected XmlTextReader m_reader = null;

		/// <summary>
		/// The writer this serializer was built on.
		/// </summary>
		protected XmlTextWriter m_writer = null;

		public XmlStrokeSerializer(XmlTextReader reader)
		{
			m_reader = reader;
		}

		public XmlStrokeSerializer(XmlTextWriter writer)
		{
			m_writer = writer;
		}

		/// <summary>
		/// Reads the stroke the reader stands on. Its id is left unset (-1): the area serializer
		/// numbers the strokes as it adds them to the page.
		/// </summary>
		public abstract IStroke Read();

		/// <summary>
		/// Writes the given stroke as one Stroke element.
		/// </summary>
		public abstract void Write(Stroke stroke);

		/// <summary>
		/// The element and attribute names shared by both versions.
		/// </summary>
		internal class XmlTags
		{
			public class StrokeNode
			{
				public const string Name = "Stroke";

				public class StartSAttribute
				{
					public const string Name = "startS";
				}
				public class StartMsAttribute
				{
					public const string Name = "startMs";
				}
				public class DurationAttribute
				{
					public const string Name = "duration";
				}
				public class ColorAttribute
				{
					public const string Name = "color";
				}
				public class WidthAttribute
				{
					public const string Name = "width";
				}
				/// <summary>Version 1.0 only: one element per point.</summary>
				public class PointNode
				{
					public const string Name = "Point";

					public class XAttribute
					{
						public const string Name = "x";
					}
					public class YAttribute
					{
						public const string Name = "y";
					}
					public class ForceAttribute
					{
						public const string Name = "force";
					}
				}
			}
		}
	}

	/// <summary>
	/// Version 1.0 stroke format, numbers in the fr-CH culture:
	/// <code>&lt;Stroke startS="" startMs="" duration="" color="" width=""&gt;&lt;Point x="" y="" force=""/&gt;...&lt;/Stroke&gt;</code>
	/// </summary>
	internal class XmlStrokeSerializer_1_0 : XmlStrokeSerializer
	{
		/// <summary>
		/// fr-CH without user overrides, as every other 1.0 serializer.
		/// </summary>
		protected IFormatProvider m_formatProvider = new CultureInfo("fr-CH", false);

		public XmlStrokeSerializer_1_0(XmlTextReader reader) : base(reader)
		{
		}

		public XmlStrokeSerializer_1_0(XmlTextWriter writer) : base(writer)
		{
		}

		public override IStroke Read()
		{
			Require.IsTrue(m_reader != null);
			Require.AreEqual(XmlTags.StrokeNode.Name, m_reader.Name);
			Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

			bool isEmpty = m_reader.IsEmptyElement;
			int startS = ReadInt(XmlTags.StrokeNode.StartSAttribute.Name);
			int startMs = ReadInt(XmlTags.StrokeNode.StartMsAttribute.Name);
			int duration = ReadInt(XmlTags.StrokeNode.DurationAttribute.Name);
			int color = ReadInt(XmlTags.StrokeNode.ColorAttribute.Name);
			float width = ReadFloat(XmlTags.StrokeNode.WidthAttribute.Name);
			m_reader.MoveToElement();

			ArrayList points = new ArrayList();
			ArrayList forces = new ArrayList();
			if (!isEmpty)
			{
				bool inStroke = true;
				while (inStroke && m_reader.Read())
				{
					if (m_reader.Name == XmlTags.StrokeNode.PointNode.Name && m_reader.NodeType == XmlNodeType.Element)
					{
						float x = ReadFloat(XmlTags.StrokeNode.PointNode.XAttribute.Name);
						float y = ReadFloat(XmlTags.StrokeNode.PointNode.YAttribute.Name);
						byte force = (byte)ReadInt(XmlTags.StrokeNode.PointNode.ForceAttribute.Name);
						m_reader.MoveToElement();
						points.Add(new PointF(x, y));
						forces.Add(force);
					}
					else if (m_reader.Name == XmlTags.StrokeNode.Name && m_reader.NodeType == XmlNodeType.EndElement)
					{
						// The reader stays on </Stroke>; the area serializer reads on from there.
						inStroke = false;
					}
				}
			}
			return new Stroke((PointF[])points.ToArray(typeof(PointF)), (byte[])forces.ToArray(typeof(byte)), startS, startMs, duration, color, width);
		}

		public override void Write(Stroke stroke)
		{
			Require.IsTrue(m_writer != null);
			m_writer.WriteStartElement(XmlTags.StrokeNode.Name);
			WriteStrokeAttributes(stroke);
			for (int i = 0; i < stroke.Points.Length; i++)
			{
				m_writer.WriteStartElement(XmlTags.StrokeNode.PointNode.Name);
				m_writer.WriteAttributeString(XmlTags.StrokeNode.PointNode.XAttribute.Name, stroke.Points[i].X.ToString("R", m_formatProvider));
				m_writer.WriteAttributeString(XmlTags.StrokeNode.PointNode.YAttribute.Name, stroke.Points[i].Y.ToString("R", m_formatProvider));
				m_writer.WriteAttributeString(XmlTags.StrokeNode.PointNode.ForceAttribute.Name, GetForce(stroke, i).ToString(m_formatProvider));
				m_writer.WriteEndElement();
			}
			m_writer.WriteEndElement();
		}

		/// <summary>
		/// Writes the timing and pen attributes common to both versions.
		/// </summary>
		protected void WriteStrokeAttributes(Stroke stroke)
		{
			m_writer.WriteAttributeString(XmlTags.StrokeNode.StartSAttribute.Name, stroke.StartS.ToString(m_formatProvider));
			m_writer.WriteAttributeString(XmlTags.StrokeNode.StartMsAttribute.Name, stroke.StartMs.ToString(m_formatProvider));
			m_writer.WriteAttributeString(XmlTags.StrokeNode.DurationAttribute.Name, stroke.Duration.ToString(m_formatProvider));
			m_writer.WriteAttributeString(XmlTags.StrokeNode.ColorAttribute.Name, stroke.Color.ToString(m_formatProvider));
			m_writer.WriteAttributeString(XmlTags.StrokeNode.WidthAttribute.Name, stroke.Width.ToString("R", m_formatProvider));
		}

		/// <summary>
		/// A stroke may hold fewer forces than points; the missing ones are written as 0.
		/// </summary>
		protected static byte GetForce(Stroke stroke, int index)
		{
			return (stroke.Forces != null && index < stroke.Forces.Length) ? stroke.Forces[index] : (byte)0;
		}

		/// <summary>
		/// Reads an integer attribute of the current element; a missing attribute gives 0.
		/// </summary>
		protected int ReadInt(string name)
		{
			return m_reader.MoveToAttribute(name) ? Convert.ToInt32(m_reader.Value, m_formatProvider) : 0;
		}

		/// <summary>
		/// Reads a float attribute of the current element; a missing attribute gives 0.
		/// </summary>
		protected float ReadFloat(string name)
		{
			return m_reader.MoveToAttribute(name) ? Convert.ToSingle(m_reader.Value, m_formatProvider) : 0f;
		}
	}

	/// <summary>
	/// Version 2.0 stroke format (also used by 3.0), invariant culture, the points as text so the
	/// layers compress well: each point is "x,y,force", points are separated by one space.
	/// <code>&lt;Stroke startS="" startMs="" duration="" color="" width=""&gt;10.5,20,128 11,21.25,130&lt;/Stroke&gt;</code>
	/// </summary>
	internal class XmlStrokeSerializer_2_0 : XmlStrokeSerializer_1_0
	{
		private static readonly char[] PointSeparators = new char[] { ' ', '\t', '\r', '\n' };

		public XmlStrokeSerializer_2_0(XmlTextReader reader) : base(reader)
		{
			m_formatProvider = CultureInfo.InvariantCulture;
		}

		public XmlStrokeSerializer_2_0(XmlTextWriter writer) : base(writer)
		{
			m_formatProvider = CultureInfo.InvariantCulture;
		}

		public override IStroke Read()
		{
			Require.IsTrue(m_reader != null);
			Require.AreEqual(XmlTags.StrokeNode.Name, m_reader.Name);
			Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

			bool isEmpty = m_reader.IsEmptyElement;
			int startS = ReadInt(XmlTags.StrokeNode.StartSAttribute.Name);
			int startMs = ReadInt(XmlTags.StrokeNode.StartMsAttribute.Name);
			int duration = ReadInt(XmlTags.StrokeNode.DurationAttribute.Name);
			int color = ReadInt(XmlTags.StrokeNode.ColorAttribute.Name);
			float width = ReadFloat(XmlTags.StrokeNode.WidthAttribute.Name);
			m_reader.MoveToElement();

			StringBuilder text = new StringBuilder();
			if (!isEmpty)
			{
				bool inStroke = true;
				while (inStroke && m_reader.Read())
				{
					if (m_reader.NodeType == XmlNodeType.Text || m_reader.NodeType == XmlNodeType.CDATA)
					{
						text.Append(m_reader.Value);
					}
					else if (m_reader.Name == XmlTags.StrokeNode.Name && m_reader.NodeType == XmlNodeType.EndElement)
					{
						// The reader stays on </Stroke>; the area serializer reads on from there.
						inStroke = false;
					}
				}
			}

			string[] triples = text.ToString().Split(PointSeparators, StringSplitOptions.RemoveEmptyEntries);
			PointF[] points = new PointF[triples.Length];
			byte[] forces = new byte[triples.Length];
			for (int i = 0; i < triples.Length; i++)
			{
				string[] values = triples[i].Split(',');
				points[i] = new PointF(Convert.ToSingle(values[0], m_formatProvider), Convert.ToSingle(values[1], m_formatProvider));
				forces[i] = values.Length > 2 ? Convert.ToByte(values[2], m_formatProvider) : (byte)0;
			}
			return new Stroke(points, forces, startS, startMs, duration, color, width);
		}

		public override void Write(Stroke stroke)
		{
			Require.IsTrue(m_writer != null);
			m_writer.WriteStartElement(XmlTags.StrokeNode.Name);
			WriteStrokeAttributes(stroke);
			StringBuilder text = new StringBuilder();
			for (int i = 0; i < stroke.Points.Length; i++)
			{
				if (i > 0)
				{
					text.Append(' ');
				}
				text.Append(stroke.Points[i].X.ToString("R", m_formatProvider));
				text.Append(',');
				text.Append(stroke.Points[i].Y.ToString("R", m_formatProvider));
				text.Append(',');
				text.Append(GetForce(stroke, i).ToString(m_formatProvider));
			}
			m_writer.WriteString(text.ToString());
			m_writer.WriteEndElement();
		}
	}
}
