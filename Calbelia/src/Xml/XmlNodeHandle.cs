using System;
using System.Xml;
using System.Globalization;

using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Xml
{
	/// <summary>
	/// A Sweeter XmlNode
	/// </summary>
	public struct XmlNodeHandle
	{
		/// <summary>
		/// A path starting with this marks an attribute rather than an element.
		/// </summary>
		private const string Arobas = "@";
		private const char XPathSeparator = '/';
		/// <summary>
		/// The node name the framework gives an XmlDocument; such a node has no OwnerDocument, so
		/// elements must be created from the document itself.
		/// </summary>
		private const string DocumentNodeName = "#document";

		/// <summary>
		/// Null when the handle wraps a missing node; the readers return their defaults for it,
		/// while the append and set methods dereference it.
		/// </summary>
		private XmlNode m_xmlNode;

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlNodeHandle"/> class.
		/// </summary>
		/// <param name="xmlNode">XmlNode.</param>
		public XmlNodeHandle(XmlNode xmlNode)
		{
			m_xmlNode = xmlNode;
		}

		#region Public API

		/// <summary>
		/// Converts the <see cref="XmlNodeHandle"/> to a <see cref="XmlNode"/>.
		/// </summary>
		/// <param name="xmlNodeHandle">XmlNodeHandle</param>
		/// <returns>Returns null if missing.</returns>
		public static implicit operator XmlNode(XmlNodeHandle xmlNodeHandle)
		{
			return xmlNodeHandle.XmlNode;
		}

		/// <summary>
		/// Returns the <see cref="XmlNode"/>.
		/// </summary>
		/// <returns>Returns null if missing.</returns>
		public XmlNode XmlNode
		{
			get { return m_xmlNode; }
		}

		/// <summary>
		/// Returns the string value for XmlNode.
		/// </summary>
		/// <returns>value</returns>
		public string GetString()
		{
			return GetString(String.Empty);
		}

		/// <summary>
		/// Returns the string value for XmlNode or returns default if missing.
		/// </summary>
		/// <param name="defaultValue">default</param>
		/// <returns>value</returns>
		public string GetString(string defaultValue)
		{
			if (XmlNode == null)
			{
				return defaultValue;
			}
			else
			{
				return XmlNode.InnerText;
			}
		}

		/// <summary>
		/// Returns the <see cref="Boolean"/> value for XmlNode.
		/// </summary>
		/// <returns>value</returns>
		public bool GetBoolean()
		{
			return GetBoolean(false);
		}

		/// <summary>
		/// Returns the <see cref="Boolean"/> value for XmlNode or returns default if missing.
		/// </summary>
		/// <param name="defaultValue">default</param>
		/// <returns>value</returns>
		public bool GetBoolean(bool defaultValue)
		{
			if (XmlNode == null)
			{
				return defaultValue;
			}
			else
			{
				// Expects "True" or "False" in any case; other text throws a FormatException.
				return Convert.ToBoolean(this.XmlNode.InnerText);
			}
		}

		/// <summary>
		/// Returns the <see cref="Int32" /> value for XmlNode.
		/// </summary>
		/// <returns>value</returns>
		public int GetInteger()
		{
			return GetInteger(0);
		}

		/// <summary>
		/// Returns the <see cref="Int32" /> value for XmlNode or returns default if missing.
		/// </summary>
		/// <param name="defaultValue">default</param>
		/// <returns>value</returns>
		public int GetInteger(int defaultValue)
		{
			if (XmlNode == null)
			{
				return defaultValue;
			}
			else
			{
				// Parses InnerXml rather than InnerText, so an element with child markup fails to
				// parse.
				return Convert.ToInt32(XmlNode.InnerXml, CultureInfo.InvariantCulture.NumberFormat);
			}
		}

		#region Add

		/// <summary>
		/// Appends the attribute with the specified name and value.
		/// </summary>
		/// <param name="name">name</param>
		/// <param name="value">value</param>
		/// <returns>attribute</returns>
		public XmlNode AppendAttribute(string name, string value)
		{
			Require.IsNotEmpty(name);
			Require.IsNotNull(value);

			// Attributes are created through OwnerDocument, so this handle must wrap an element,
			// not the document.
			XmlNode attribute = m_xmlNode.Attributes.Append(m_xmlNode.OwnerDocument.CreateAttribute(name));
			attribute.InnerText = value;
			
			return attribute;
		}

		/// <summary>
		/// Appends the attribute with the specified name and value.
		/// </summary>
		/// <param name="name">name</param>
		/// <param name="value">value</param>
		/// <returns>attribute</returns>
		public XmlNode AppendAttribute(string name, bool value)
		{
			return AppendAttribute(name, value.ToString());
		}

		/// <summary>
		/// Appends the attribute with the specified name and value.
		/// </summary>
		/// <param name="name">name</param>
		/// <param name="value">value</param>
		/// <returns>attribute</returns>
		public XmlNode AppendAttribute(string name, int value)
		{
			return AppendAttribute(name, value.ToString(CultureInfo.InvariantCulture.NumberFormat));
		}

		/// <summary>
		/// Appends the element with the specified name.
		/// </summary>
		/// <param name="name">name</param>
		/// <returns>element</returns>
		public XmlNode AppendElement(string name)
		{
			return AppendElement(name, String.Empty);
		}

		/// <summary>
		/// Appends the element with the specified name and value.
		/// </summary>
		/// <param name="name">name</param>
		/// <param name="value">value</param>
		/// <returns>element</returns>
		public XmlNode AppendElement(string name, string value)
		{
			Require.IsNotEmpty(name);
			Require.IsNotNull(value);

			// Elements must be created by the owning document, which for the document node is the
			// node itself.
			XmlDocument xmlDocument = (m_xmlNode.Name == DocumentNodeName) ? m_xmlNode as XmlDocument : m_xmlNode.OwnerDocument;
			
			XmlNode node = m_xmlNode.AppendChild(xmlDocument.CreateElement(name));
			node.InnerText = value;

			return node;
		}

		/// <summary>
		/// Appends the element with the specified name and value.
		/// </summary>
		/// <param name="name">name</param>
		/// <param name="value">value</param>
		/// <returns>element</returns>
		public XmlNode AppendElement(string name, bool value)
		{
			// bool.ToString writes "True" or "False", which GetBoolean reads back.
			return AppendElement(name, value.ToString());
		}

		/// <summary>
		/// Appends the element with the specified name and value.
		/// </summary>
		/// <param name="name">name</param>
		/// <param name="value">value</param>
		/// <returns>element</returns>
		public XmlNode AppendElement(string name, int value)
		{
			return AppendElement(name, value.ToString(CultureInfo.InvariantCulture.NumberFormat));
		}



		/// <summary>
		/// Prepends the attribute with the specified name and value.
		/// </summary>
		/// <param name="name">name</param>
		/// <param name="value">value</param>
		/// <returns>attribute</returns>
		public XmlNode PrependAttribute(string name, string value)
		{
			Require.IsNotEmpty(name);
			Require.IsNotNull(value);

			// Inserts the attribute first in the attribute collection instead of last.
			XmlNode attribute = m_xmlNode.Attributes.Prepend(m_xmlNode.OwnerDocument.CreateAttribute(name));
			attribute.InnerText = value;

			return attribute;
		}

		/// <summary>
		/// Prepends the attribute with the specified name and value.
		/// </summary>
		/// <param name="name">name</param>
		/// <param name="value">value</param>
		/// <returns>attribute</returns>
		public XmlNode PrependAttribute(string name, bool value)
		{
			return PrependAttribute(name, value.ToString());
		}

		/// <summary>
		/// Prepends the attribute with the specified name and value.
		/// </summary>
		/// <param name="name">name</param>
		/// <param name="value">value</param>
		/// <returns>attribute</returns>
		public XmlNode PrependAttribute(string name, int value)
		{
			return PrependAttribute(name, value.ToString(CultureInfo.InvariantCulture.NumberFormat));
		}

		/// <summary>
		/// Prepends the element with the specified name.
		/// </summary>
		/// <param name="name">name</param>
		/// <returns>element</returns>
		/// <remarks>Empty string and not null value</remarks>
		public XmlNode PrependElement(string name)
		{
			return PrependElement(name, String.Empty);
		}

		/// <summary>
		/// Prepends the element with the specified name and value.
		/// </summary>
		/// <param name="name">name</param>
		/// <param name="value">value</param>
		/// <returns>element</returns>
		/// <remarks>Empty string and not null value</remarks>
		public XmlNode PrependElement(string name, string value)
		{
			Require.IsNotEmpty(name);
			Require.IsNotNull(value);

			XmlDocument xmlDocument = (m_xmlNode.Name == DocumentNodeName) ? m_xmlNode as XmlDocument : m_xmlNode.OwnerDocument;

			// Inserts the element as the first child instead of the last.
			XmlNode node = m_xmlNode.PrependChild(xmlDocument.CreateElement(name));
			node.InnerText = value;

			return node;
		}

		/// <summary>
		/// Prepends the element with the specified name and int value.
		/// </summary>
		/// <param name="name">name</param>
		/// <param name="value">value</param>
		/// <returns>element</returns>
		public XmlNode PrependElement(string name, bool value)
		{
			return PrependElement(name, value.ToString());
		}

		/// <summary>
		/// Prepends the element with the specified name and int value.
		/// </summary>
		/// <param name="name">name</param>
		/// <param name="value">value</param>
		/// <returns>element</returns>
		public XmlNode PrependElement(string name, int value)
		{
			return PrependElement(name, value.ToString(CultureInfo.InvariantCulture.NumberFormat));
		}

		#endregion

		#region Set

		/// <summary>
		/// Sets the attribute or element value with the specified name and value, 
		/// the node is added if it does not exit.
		/// </summary>
		/// <param name="xPath">XPath</param>
		/// <param name="value">value</param>
		/// <remarks>Supports XPath only for node navigation</remarks>
		public void SetValue(string xPath, string value)
		{
			Require.IsNotEmpty(xPath);
			Require.IsNotNull(value);

			// The path is split on its first '/' and resolved one step at a time, creating missing
			// steps on the way.
			int separatorIndex = xPath.IndexOf(XPathSeparator);

			XmlNode node = null;

			//
			// Form: "/element"
			// Need to retrieve index of next separator
			//
			if (separatorIndex == 0)
			{
				// search for separator index without the initial '/'
				separatorIndex = xPath.Substring(1, xPath.Length - 1).IndexOf(XPathSeparator);
				// A leading '/' is skipped so "/a/b" splits after "a"; the increment maps the
				// index back to the full string.
				if (separatorIndex >= 0)
				{
					separatorIndex++;
				}
			}

			//
			// Form: "name"
			//
			if (separatorIndex == -1)
			{
				// A single step is looked up relative to this node; only when it is missing is it
				// created.
				node = XmlNode.SelectSingleNode(xPath);

				//
				// Form: "@name" => attribute
				//
				if (node == null)
				{
					// "@name" creates the attribute "name"; any other single step creates a child
					// element.
					if (xPath.StartsWith(Arobas))
					{
						AppendAttribute(xPath.Substring(1, xPath.Length - 1), value);
					}
					//
					// Form: "name" => element
					//
					else
					{
						AppendElement(xPath.TrimStart(XPathSeparator), value);
					}
				} 
				else
				{
					new XmlNodeHandle(node).XmlNode.InnerText = value;
				}
			}
			//
			// Form: "/some/path/to", "some/path/to or some/path/to/@name"
			//
			else if (separatorIndex != -1)
			{
				// For "a/b/@c" this takes "a" and recurses on "b/@c"; for "/a/b" it takes "/a".
				string name = xPath.Substring(0, separatorIndex);

				node = XmlNode.SelectSingleNode(name);

				//
				// Automatically create missing node path
				//
				if (node == null)
				{
					// An attribute can only end a path, so a missing attribute in the middle stops
					// with InvalidOperationException.
					Require.IsFalse(name.StartsWith(Arobas), "Invalid XPath", typeof(InvalidOperationException));

					node = AppendElement(name.TrimStart(XPathSeparator) /* trim because value comes with previous '/'*/);
				}
				// Recurses on the rest of the path relative to the found or created node.
				new XmlNodeHandle(node).SetValue(xPath.Substring(separatorIndex + 1, xPath.Length - separatorIndex - 1), value);
			}
		}

		/// <summary>
		/// Sets the attribute or element value with the specified name and value, 
		/// the node is added if it does not exit.
		/// </summary>
		/// <param name="xPath">XPath</param>
		/// <param name="value">value</param>
		/// <remarks>Supports XPath only for node navigation</remarks>
		public void SetValue(string xPath, bool value)
		{
			SetValue(xPath, value.ToString());
		}

		/// <summary>
		/// Sets the attribute or element value with the specified name and value, 
		/// the node is added if it does not exit.
		/// </summary>
		/// <param name="xPath">XPath</param>
		/// <param name="value">value</param>
		/// <remarks>Supports XPath only for node navigation</remarks>
		public void SetValue(string xPath, int value)
		{
			SetValue(xPath, value.ToString(CultureInfo.InvariantCulture.NumberFormat));
		}
		#endregion

		#endregion
	}
}
