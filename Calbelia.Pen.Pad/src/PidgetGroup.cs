/*
 * Models a pidgetgroup element: a named rectangle that holds pidgets and is stored on a Page.
 * Unlike the user area arrays, its Pidgets setter writes no back link, so a Pidget cannot reach
 * its group.
 */
using System.Xml.Serialization;
using System.Drawing;
namespace Calbelia.Pen.Pad
{
	[XmlRootAttribute(Namespace="", ElementName="pidgetgroup")] 
	public class PidgetGroup
	{
		protected int             m_top;
		protected int             m_left;
		protected int             m_width;
		protected int             m_height;
		protected string          m_name;
		protected Pidget[]        m_pidgets;

		[XmlAttributeAttribute(AttributeName="name", DataType="string", Namespace="")] 
		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}
		
		[XmlAttributeAttribute(AttributeName="top", DataType="int", Namespace="")] 
		public int Top
		{
			get { return m_top; }
			set { m_top = value; }
		}
		
		[XmlAttributeAttribute(AttributeName="left", DataType="int", Namespace="")] 
		public int Left
		{
			get { return m_left; }
			set { m_left = value; }
		}
		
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

		[XmlElementAttribute("pidget", Namespace="")]
		public Pidget[] Pidgets
		{
			get
			{
				// A missing or null array reads as a new empty array, so callers can loop without
				// a null check. Anything written into that empty array is not kept.
				if (m_pidgets != null)
					return m_pidgets;
				else
					return new Pidget[0]; 
			}
			set { m_pidgets = value; }
		}
		
		[XmlIgnoreAttribute()]
		public Rectangle Bounds
		{
			get {return new Rectangle(this.Left, this.Top, this.Width, this.Height);}
		}

	}
}
