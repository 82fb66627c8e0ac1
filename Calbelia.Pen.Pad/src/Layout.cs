/*
 * Describes a layout element: an overall width and height plus a list of named positions. Its
 * helpers look up a position by name or find the smallest left and top over all positions.
 */
using System.Xml.Serialization;
using System.Drawing;

namespace Calbelia.Pen.Pad
{
	[XmlRootAttribute(Namespace="", ElementName="layout")] 
	public class Layout
	{	
		protected int                    m_width;
		protected int                    m_height;
		private AreaPosition[]           m_areaPositions;

		[XmlAttributeAttribute(AttributeName="width", DataType="int", Namespace="")] 
		public int Width
		{
			get { return m_width; }
			set { m_width = value; }
		}
		
		[XmlAttributeAttribute(AttributeName="height", DataType="int", Namespace="")] 
		public int Height
		{
			get { return m_height; }
			set { m_height = value; }
		}

		[XmlElementAttribute("position", Namespace="")]
		public AreaPosition[] AreaPositions
		{
			get 
			{
				if (m_areaPositions != null)
					return m_areaPositions;
				else
					return new AreaPosition[0];
			}
			set{m_areaPositions = value; }
		}

		public Size Size
		{
			get
			{
				return new Size(this.Width, this.Height);
			}
		}

		[XmlIgnoreAttribute()]
		public Point AreasUpperLeftCorner
		{
			get 
			{
				// With no positions the result stays Point.Empty (0,0). The left and top minima
				// are taken separately, so positions (10,30) and (5,40) give (5,30), which need
				// not match any single position.
				Point p = Point.Empty;
				bool b = true;
				foreach (AreaPosition addr in this.AreaPositions)
				{
					if (b)
					{
						p = addr.Location;
						b = false;
					}
					if (addr.Left < p.X)
						p.X = addr.Left;
					if (addr.Top < p.Y)
						p.Y = addr.Top;
				}
				return p;
			}
		}
		
		public Point GetLocation(string name)
		{
			foreach (AreaPosition addr in this.AreaPositions)
			{
				if (addr.Name == name)
					return new Point(addr.Left, addr.Top);
			}
			// A miss returns (0,0), the same as a position placed there; GetPosition returns null
			// instead when the caller must tell the two apart.
			return Point.Empty;
		}

		public AreaPosition GetPosition(string name)
		{
			foreach (AreaPosition addr in this.AreaPositions)
			{
				if (addr.Name == name)
					return addr;
			}
			return null;
		}
	}
}
