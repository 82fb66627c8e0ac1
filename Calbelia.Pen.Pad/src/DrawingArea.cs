/*
 * Models a drawing_area element: a named rectangle that holds user areas and its own name/value
 * attributes, linked to the Page that owns it. Page's DrawingAreas setter fills Parent, and this
 * UserAreas setter makes each UserArea point back here. After deserialization, attribute lookups
 * can then climb from UserArea to DrawingArea to Page to PageCollection, with nearer levels
 * winning.
 */
using System.Xml.Serialization;
using System.Drawing;
using System.Collections;
namespace Calbelia.Pen.Pad
{
	[XmlRootAttribute(Namespace="", ElementName="drawing_area")] 
	public class DrawingArea
	{
		protected int             m_top;
		protected int             m_left;
		protected int             m_width;
		protected int             m_height;
		protected string          m_name;
		private CustomAttribute[] m_customAttributes;
		protected UserArea[]      m_userAreas;
		/// <summary>
		/// Set by Page.DrawingAreas. It stays null for an area that was not assigned through that
		/// setter, and then GetAttributes returns only this area's own values.
		/// </summary>
		private Page              m_parent;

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
		
		[XmlElementAttribute("user_area", Namespace="")]
		public UserArea[] UserAreas
		{
			get
			{
				if (m_userAreas != null)
					return m_userAreas;
				else
					return new UserArea[0]; 
			}
			set
			{
				// XmlSerializer hands over the finished array through this setter, so each child
				// gets its back link here. A null value links nothing, because the getter then
				// yields an empty array.
				m_userAreas = value;
				// after Deserialize we need link userareas with their DrawingArea parent
				foreach (UserArea ua in UserAreas)
				{
					ua.Parent = this;
				}
			}
		}
		
		[XmlElementAttribute("application_info", Namespace="")]
		public CustomAttribute[] CustomAttributes
		{
			get
			{
				if (m_customAttributes != null)
					return m_customAttributes;
				else
					return new CustomAttribute[0]; 
			}
			set{m_customAttributes = value;}
		}
		
		[XmlIgnoreAttribute()]
		public Rectangle Bounds
		{
			get { return new Rectangle(this.Left, this.Top, this.Width, this.Height);}
		}

		[XmlIgnoreAttribute()]
		public Page Parent
		{
			get { return m_parent; }
			set { m_parent = value; }
		}

		/// <summary>
		/// Matches on UntypedName, the part after the first ::, and returns the first hit in array
		/// order or null.
		/// </summary>
		public UserArea GetUserArea(string untypedName)
		{
			foreach (UserArea ua in this.UserAreas)
			{
				if (ua.UntypedName == untypedName)
					return ua;
			}
			return null;
		}

		public Hashtable GetAttributes()
		{
			Hashtable a = new Hashtable(this.CustomAttributes.Length);
			foreach (CustomAttribute attr in this.CustomAttributes)
			{
				// Hashtable.Add throws on a repeated or null Name, so duplicate application_info
				// names at this level make the call fail.
				a.Add(attr.Name, attr.Value);
			}
			if (this.Parent != null)
			{
				Hashtable h = Parent.GetAttributes();
				foreach (string s in h.Keys)
				{
					if (!a.ContainsKey(s)) // custom attribs have priority over inherited attribs
						a.Add(s, h[s]);
				}
			}
			return a;
		}

		public Hashtable GetInheritedAttributes()
		{
			Hashtable a = new Hashtable();
			if (this.Parent != null)
			{
				Hashtable h = Parent.GetAttributes();
				foreach (string s in h.Keys)
				{
					a.Add(s, h[s]);
				}
			}
			return a;
		}
	}
}
