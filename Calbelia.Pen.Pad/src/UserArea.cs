/*
 * Models a user_area element: a named rectangle inside a DrawingArea, with its own
 * application_info values. The name may carry a prefix before the first ::, which Type and
 * UntypedName split apart, and DrawingArea and Page find user areas by the untyped part. Parent is
 * set by DrawingArea's UserAreas setter and lets GetAttributes fold in values from the drawing
 * area, page and collection above.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;
using System.Collections;
namespace Calbelia.Pen.Pad
{
	[XmlRootAttribute(Namespace="", ElementName="user_area")] 
	public class UserArea
	{
		protected int               m_top;
		protected int               m_left;
		protected int               m_width;
		protected int               m_height;
		protected string            m_name;
		private CustomAttribute[]   m_customAttributes;
		private DrawingArea         m_parent;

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
			get {return new Rectangle(this.Left, this.Top, this.Width, this.Height);}
		}

		[XmlIgnoreAttribute()]
		public string Type
		{
			get
			{
				// Name "ink::box" gives "ink", and a name without :: gives an empty string. A null
				// Name throws.
				int pos = this.Name.IndexOf("::");
				if (pos != -1)
					return this.Name.Substring(0 , pos);
				else
					return "";
			}
		}

		[XmlIgnoreAttribute()]
		public string UntypedName
		{
			get
			{
				// Only the first :: splits the name: "a::b::c" gives "b::c", "a::" gives an empty
				// string, and a name without :: is returned whole.
				int pos = this.Name.IndexOf("::");
				if (pos != -1)
				{
					try
					{
						return this.Name.Substring(pos + 2);
					}
					catch
					{
						return String.Empty;
					}
				}
				else
				{
					return this.Name;
				}
			}
		}
		[XmlIgnoreAttribute()]
		public DrawingArea Parent
		{
			get { return m_parent; }
			set { m_parent = value; }
		}

		public Hashtable GetAttributes()
		{
			Hashtable a = new Hashtable(this.CustomAttributes.Length);
			foreach (CustomAttribute attr in this.CustomAttributes)
			{
				a.Add(attr.Name, attr.Value);
			}
			if (this.Parent != null)
			{
				// Own values are added first, so a key set here hides the same key from the
				// drawing area, page or collection. The parent's result already merges the levels
				// above it.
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
