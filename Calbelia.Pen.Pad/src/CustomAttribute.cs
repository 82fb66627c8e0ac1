/*
 * Carries one name/value pair from an application_info element. The GetAttributes methods of
 * UserArea, DrawingArea, Page and PageCollection gather these into Hashtables keyed by Name.
 */
using System.Drawing;
using System.Xml.Serialization;
namespace Calbelia.Pen.Pad
{
	[XmlRootAttribute(Namespace="", ElementName="application_info")] 
	public class CustomAttribute
	{
		protected string      m_value;
		protected string      m_name;
		[XmlAttributeAttribute(AttributeName="name", DataType="string", Namespace="")] 
		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}
		[XmlAttributeAttribute(AttributeName="value", DataType="string", Namespace="")] 
		public string Value
		{
			get { return m_value; }
			set { m_value = value; }
		}
	}
}
