/*
 * Models a pidget element: a named rectangle with an id, given by top, left, width and height
 * attributes and listed inside a PidgetGroup. It keeps no link to its group.
 */
using System.Xml.Serialization;
using System.Drawing;
namespace Calbelia.Pen.Pad
{
	[XmlRootAttribute(Namespace="", ElementName="pidget")] 
	public class Pidget
	{
		protected int             m_top;
		protected int             m_left;
		protected int             m_width;
		protected int             m_height;
		protected string          m_name;
		protected string          m_id;	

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
		
		[XmlAttributeAttribute(AttributeName="id", DataType="string", Namespace="")] 
		public string Id
		{
			get { return m_id; }
			set { m_id = value; }
		}
		
		/// <summary>
		/// Computed on each read and left out of the XML. For left 10, top 20, width 30 and height
		/// 5, it spans x 10 to 40 and y 20 to 25.
		/// </summary>
		[XmlIgnoreAttribute()]
		public Rectangle Bounds
		{
			get {return new Rectangle(this.Left, this.Top, this.Width, this.Height);}
		}

	}
}
