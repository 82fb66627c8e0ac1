/*
 * Holds one named top-left point, read from the top, left and name attributes of a position
 * element. Layout keeps an array of these and looks them up by Name.
 */
using System.Xml.Serialization;
namespace Calbelia.Pen.Pad
{
	/// <summary>
	/// AreaPosition.
	/// </summary>
	[XmlRootAttribute(Namespace="", ElementName="position")] 
	public class AreaPosition
	{	
		protected int         m_top;
		protected int         m_left;
		protected string      m_name;
		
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
		
		/// <summary>
		/// Built fresh on each read, with Left as X and Top as Y; XmlIgnore keeps it out of the
		/// XML.
		/// </summary>
		[XmlIgnore()]
		public System.Drawing.Point Location
		{
			get { return new System.Drawing.Point(this.Left, this.Top); }
		}

		[XmlAttributeAttribute(AttributeName="name", DataType="string", Namespace="")] 
		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}
	}
}
