/*
 * Reads a pad XML file into an object tree: PAD holds a PageCollection, which holds Pages, each
 * with a Layout, drawing areas and pidget groups. PADSerializer.Load opens the file named at
 * construction, deserializes it and returns null on failure. While deserialization sets the
 * arrays, the Pages and DrawingAreas setters write Parent back links, so a Page can reach its
 * PageCollection. Page and PageCollection follow the same GetAttributes pattern as DrawingArea and
 * UserArea: own application_info values first, then any parent values not already present.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Xml;
using System.Xml.Serialization;
using Calbelia.Diagnostics.Log;
namespace Calbelia.Pen.Pad
{
	/// <summary>
	/// Dynamic representation of a pad document.
	/// </summary>
	[XmlRootAttribute(Namespace="", ElementName="pad")] 
	public class PAD
	{
		private PageCollection        m_pageCollection;
		[XmlElementAttribute("pages", Namespace="")]
		public PageCollection PageCollection
		{
			get { return m_pageCollection; }
			set { m_pageCollection = value;}
		}
	}

	public class PADSerializer
	{
		/// <summary>
		/// Static, so one logger serves every PADSerializer.
		/// </summary>
		private static Log log = new Log();
		private string m_padFileName;
		
		public PADSerializer(string path)
		{
			m_padFileName = path;
		}

		/// <summary>
		/// Returns null when the file cannot be opened, when the root element is not pad, or when
		/// deserialization throws. Only exceptions are logged, with the path and message; a wrong
		/// root returns null without a log entry.
		/// </summary>
		public PAD Load()
		{
			XmlSerializer serial = new XmlSerializer(typeof(PAD));
			FileStream fs = null;
			XmlReader r = null;
			PAD pad = null;
			try
			{
				fs = new FileStream(m_padFileName, FileMode.Open, FileAccess.Read);
				// A null XmlResolver means external resources referenced by the document are not
				// fetched.
				r = new XmlTextReader(fs) { XmlResolver = null };
				if (serial.CanDeserialize(r))
				{
					// The handlers are attached only after the root check and do nothing, so
					// unknown attributes, elements and nodes are passed over.
					serial.UnknownAttribute += new XmlAttributeEventHandler(OnSerializerUnknownAttribute);
					serial.UnknownElement += new XmlElementEventHandler(OnSerializerUnknownElement);
					serial.UnknownNode += new XmlNodeEventHandler(OnSerializerUnknownNode);
					pad = (PAD)serial.Deserialize(r);
				}
				// Closing the reader also closes the FileStream it was built on.
				r.Close();
			}
			catch (Exception e)
			{
				log.Error("pad file not found or corrupted : {0} ; Exception : {1}", m_padFileName, e.Message);
				if (r != null)
					r.Close();
			}
			return pad;
		}

		private void OnSerializerUnknownAttribute(object sender, System.Xml.Serialization.XmlAttributeEventArgs e)
		{
		}

		private void OnSerializerUnknownElement(object sender, System.Xml.Serialization.XmlElementEventArgs e)
		{
		}

		private void OnSerializerUnknownNode(object sender, System.Xml.Serialization.XmlNodeEventArgs e)
		{
		}
	}

	[XmlRootAttribute(Namespace="", ElementName="page")] 
	public class Page
	{
		private string               m_address;
		private Layout               m_layout;
		private DrawingArea[]        m_drawingAreas;
		private PidgetGroup[]        m_pidgetGroups;
		private CustomAttribute[]    m_customAttributes;
		private PageCollection       m_parent;
		
		[XmlAttributeAttribute("address", DataType="string")] 
		public string Address
		{
			get { return m_address; }
			set { m_address = value; }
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

		[XmlElementAttribute("layout", Namespace="")]
		public Layout Layout
		{
			get { return m_layout; }
			set { m_layout = value; }
		}

		[XmlElementAttribute("pidgetgroup", Namespace="")]
		public PidgetGroup[] PidgetGroups
		{
			get
			{
				if (m_pidgetGroups != null)
					return m_pidgetGroups;
				else
					return new PidgetGroup[0];
			}
			set { m_pidgetGroups = value; }
		}

		[XmlElementAttribute("drawing_area", Namespace="")]
		public DrawingArea[] DrawingAreas
		{
			get
			{
				if (m_drawingAreas != null)
					return m_drawingAreas;
				else
					return new DrawingArea[0];
			}
			set 
			{
				// Back links are set here because XmlSerializer assigns the whole array through
				// this setter. Pidget groups get no such link.
				m_drawingAreas = value;
				// after Deserialize we need link drawing area with their Page parent
				foreach (DrawingArea da in DrawingAreas)
				{
					da.Parent = this;
				}
			}
		}

		[XmlIgnoreAttribute()]
		public PageCollection Parent
		{
			get { return m_parent; }
			set { m_parent = value; }
		}

		/// <summary>
		/// Searches the drawing areas in array order and returns the first user area whose
		/// UntypedName matches, or null.
		/// </summary>
		public UserArea GetUserArea(string untypedName)
		{
			foreach (DrawingArea da in this.DrawingAreas)
			{
				UserArea ua = da.GetUserArea(untypedName);
				if (ua != null)
					return ua;
			}
			return null;
		}

		public Hashtable GetAttributes()
		{
			// Example: the collection has color=red and size=2, and the page has color=blue; the
			// result is color=blue, size=2.
			Hashtable a = new Hashtable(this.CustomAttributes.Length);
			foreach (CustomAttribute attr in this.CustomAttributes)
			{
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
			// Returns the parent's attributes only, so the page's own application_info values
			// neither appear here nor mask inherited ones. The result is empty when Parent is
			// null.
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

	[XmlRootAttribute(Namespace="", ElementName="pages")] 
	public class PageCollection
	{
		private Page[]           m_pages;
		private CustomAttribute[] m_customAttributes;
		
		[XmlElementAttribute("page", Namespace="")]
		public Page[] Pages
		{
			get
			{
				if (m_pages != null)
					return m_pages;
				else
					return new Page[0];
			}
			set
			{
				m_pages = value;
				// after Deserialize we need link pages with their parent container
				foreach (Page p in Pages)
				{
					p.Parent = this;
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

		/// <summary>
		/// This is the top of the chain, so it returns only its own values; a repeated or null Name
		/// makes Hashtable.Add throw.
		/// </summary>
		public Hashtable GetAttributes()
		{
			Hashtable a = new Hashtable(this.CustomAttributes.Length);
			foreach (CustomAttribute attr in this.CustomAttributes)
			{
				a.Add(attr.Name, attr.Value);
			}
			return a;
		}

		/// <summary>
		/// Compares Address with ordinal string equality and returns the first match or null.
		/// </summary>
		public Page GetPage(string address)
		{
			foreach (Page page in this.Pages)
			{
				if (page.Address == address)
					return page;
			}
			return null;
		}
	}
}
