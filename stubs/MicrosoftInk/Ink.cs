// Stand-in for the Tablet PC ink interop (Microsoft.Ink: InkCollector, Renderer, Ink, Strokes, Stroke,
// PersistenceFormat): only the members the Journal plug-in (Pen.Ink.JournalPlugIn) and the Journal stand-in call. Ink
// coordinates are HIMETRIC (0.01 mm) as in the real library; Save writes a plain text form of the
// ink (one stroke a line, "x,y x,y ...") in place of the binary Ink Serialized Format, and Load reads it.
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;

namespace Microsoft.Ink
{
	/// <summary>The formats Ink.Save writes (only the serialized ink is written by the stand-in).</summary>
	public enum PersistenceFormat
	{
		InkSerializedFormat = 0,
		Base64InkSerializedFormat = 1,
		Gif = 2,
		Base64Gif = 3
	}

	/// <summary>Collects ink; here it only holds the Ink and its Renderer.</summary>
	public class InkCollector : IDisposable
	{
		private Ink m_ink = new Ink();
		private Renderer m_renderer = new Renderer();

		public Ink Ink
		{
			get { return m_ink; }
			set { m_ink = value; }
		}

		public Renderer Renderer
		{
			get { return m_renderer; }
			set { m_renderer = value; }
		}

		public void Dispose()
		{
		}
	}

	/// <summary>Converts between pixels of a device and ink space (HIMETRIC).</summary>
	public class Renderer
	{
		private const float HimetricPerInch = 2540f;

		public void PixelToInkSpace(Graphics g, ref Point[] pts)
		{
			for (int i = 0; i < pts.Length; i++)
			{
				pts[i] = new Point((int)Math.Round(pts[i].X * HimetricPerInch / g.DpiX),
					(int)Math.Round(pts[i].Y * HimetricPerInch / g.DpiY));
			}
		}
	}

	/// <summary>One stroke of ink: its points in ink space.</summary>
	public class Stroke
	{
		private readonly Point[] m_points;

		internal Stroke(Point[] points)
		{
			m_points = (Point[])points.Clone();
		}

		public Point[] GetPoints()
		{
			return (Point[])m_points.Clone();
		}
	}

	/// <summary>The strokes of an Ink.</summary>
	public class Strokes : IEnumerable
	{
		internal readonly ArrayList m_list = new ArrayList();

		public int Count
		{
			get { return m_list.Count; }
		}

		public Stroke this[int index]
		{
			get { return (Stroke)m_list[index]; }
		}

		public IEnumerator GetEnumerator()
		{
			return m_list.GetEnumerator();
		}
	}

	/// <summary>A set of strokes that can be saved and loaded.</summary>
	public class Ink
	{
		private readonly Strokes m_strokes = new Strokes();

		public Strokes Strokes
		{
			get { return m_strokes; }
		}

		public Stroke CreateStroke(Point[] points)
		{
			Stroke stroke = new Stroke(points);
			m_strokes.m_list.Add(stroke);
			return stroke;
		}

		public void DeleteStrokes()
		{
			m_strokes.m_list.Clear();
		}

		public byte[] Save(PersistenceFormat format)
		{
			if (format != PersistenceFormat.InkSerializedFormat && format != PersistenceFormat.Base64InkSerializedFormat)
			{
				throw new NotSupportedException("The ink stand-in saves only serialized ink.");
			}
			StringBuilder text = new StringBuilder();
			foreach (Stroke stroke in m_strokes)
			{
				Point[] points = stroke.GetPoints();
				for (int i = 0; i < points.Length; i++)
				{
					if (i > 0)
					{
						text.Append(' ');
					}
					text.Append(points[i].X.ToString(CultureInfo.InvariantCulture)).Append(',')
						.Append(points[i].Y.ToString(CultureInfo.InvariantCulture));
				}
				text.Append('\n');
			}
			byte[] data = Encoding.ASCII.GetBytes(text.ToString());
			return format == PersistenceFormat.Base64InkSerializedFormat ? Encoding.ASCII.GetBytes(Convert.ToBase64String(data)) : data;
		}

		public void Load(byte[] data)
		{
			DeleteStrokes();
			StringReader reader = new StringReader(Encoding.ASCII.GetString(data));
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				if (line.Length == 0)
				{
					continue;
				}
				string[] pairs = line.Split(' ');
				Point[] points = new Point[pairs.Length];
				for (int i = 0; i < pairs.Length; i++)
				{
					string[] xy = pairs[i].Split(',');
					points[i] = new Point(int.Parse(xy[0], CultureInfo.InvariantCulture), int.Parse(xy[1], CultureInfo.InvariantCulture));
				}
				CreateStroke(points);
			}
		}
	}
}
