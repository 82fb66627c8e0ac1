/*
 * Keeps profile values in an XML document held by the XmlFileProfile base. Each call reads the
 * document through GetXmlDocument, finds the section element and then the entry element by their
 * name attribute, and writes changes back with Save. Lookups accept a null document or a missing
 * section and return null or an empty array. SetValue builds the declaration, root, section and
 * entry elements as it needs them. Create makes a profile for another ProfileId that keeps this
 * one's encoding.
 */
namespace Calbelia.Profile
{
using System;
using System.Collections;
using System.Xml;

/// <summary>
/// A profile stored in an XML file:
/// <code>&lt;profile&gt;&lt;section name="Product"&gt;&lt;entry name="Name"&gt;value&lt;/entry&gt;&lt;/section&gt;&lt;/profile&gt;</code>
/// A missing file reads as an empty profile; the first write creates it.
/// </summary>
public class XmlProfile : XmlFileProfile
{
	private const string RootElement = "profile";
	private const string SectionElement = "section";
	private const string EntryElement = "entry";
	private const string NameAttribute = "name";

	/// <summary>
	/// Wraps the product in an XmlProfileId for the LocalMachine principal.
	/// </summary>
	public static XmlProfile GetLocalMachine(ProductId productId)
	{
		return new XmlProfile(new XmlProfileId(Principal.LocalMachine, productId));
	}

	public XmlProfile(FileProfileId id) : base(id) {}
	public XmlProfile(FileProfileId id, System.Text.Encoding encoding) : base(id, encoding) {}

#region IProfile Members
	/// <summary>A null value removes the entry.</summary>
	public override void SetValue(string section, string entry, object value)
	{
		// A null value goes through RemoveEntry, so setting null on an absent entry leaves the
		// file untouched.
		if(value == null) {
			RemoveEntry(section, entry);
			return;
		}
		XmlDocument doc = GetXmlDocument();
		// GetXmlDocument can give null, as the null checks in the lookups show, so a fresh
		// document is started in that case.
		if(doc == null)
			doc = new XmlDocument();
		if(doc.DocumentElement == null) {
			// The declaration is added only when the document has no root, and it uses the WebName
			// of the current Encoding.
			doc.AppendChild(doc.CreateXmlDeclaration("1.0", Encoding.WebName, null));
			doc.AppendChild(doc.CreateElement(RootElement));
		}
		XmlElement sectionNode = FindChild(doc.DocumentElement, SectionElement, section);
		if(sectionNode == null)
			sectionNode = AppendChild(doc.DocumentElement, SectionElement, section);
		XmlElement entryNode = FindChild(sectionNode, EntryElement, entry);
		if(entryNode == null)
			entryNode = AppendChild(sectionNode, EntryElement, entry);
		// The value is stored as its ToString text, and GetValue returns that text rather than the
		// original type: 3 comes back as "3".
		entryNode.InnerText = value.ToString();
		// The whole document is saved on every write.
		Save(doc);
	}

	public override object GetValue(string section, string entry)
	{
		// FindChild accepts a null parent, so a missing file or section yields null here without a
		// separate check.
		XmlElement entryNode = FindChild(FindSection(GetXmlDocument(), section), EntryElement, entry);
		return (entryNode == null) ? null : entryNode.InnerText;
	}

	public override void RemoveEntry(string section, string entry)
	{
		XmlDocument doc = GetXmlDocument();
		XmlElement entryNode = FindChild(FindSection(doc, section), EntryElement, entry);
		// Save runs only when something was removed, so removing from an absent file does not
		// create it.
		if(entryNode != null) {
			entryNode.ParentNode.RemoveChild(entryNode);
			Save(doc);
		}
	}

	public override string[] GetEntries(string section)
	{
		return GetNames(FindSection(GetXmlDocument(), section), EntryElement);
	}

	public override void RemoveSection(string section)
	{
		XmlDocument doc = GetXmlDocument();
		XmlElement sectionNode = FindSection(doc, section);
		if(sectionNode != null) {
			sectionNode.ParentNode.RemoveChild(sectionNode);
			Save(doc);
		}
	}

	public override string[] GetSections()
	{
		XmlDocument doc = GetXmlDocument();
		return GetNames((doc == null) ? null : doc.DocumentElement, SectionElement);
	}
#endregion

	internal override IProfile Create(ProfileId id)
	{
		// The cast requires a FileProfileId; any other ProfileId throws InvalidCastException.
		return new XmlProfile((FileProfileId)id, Encoding);
	}

#region Private methods
	private static XmlElement FindSection(XmlDocument doc, string section)
	{
		return (doc == null) ? null : FindChild(doc.DocumentElement, SectionElement, section);
	}

	/// <summary>The child element of that kind and name, null if none (or no parent).</summary>
	private static XmlElement FindChild(XmlElement parent, string element, string name)
	{
		if(parent == null) return null;
		// A null name matches an empty name attribute, which is what AppendChild writes for null.
		// GetAttribute also returns an empty string for a missing attribute, so elements without
		// one match too.
		name = (name == null) ? string.Empty : name;
		foreach(XmlNode node in parent.ChildNodes) {
			XmlElement child = node as XmlElement;
			// The first match wins, and lookups ignore later elements that repeat the same name.
			if(child != null && child.Name == element && child.GetAttribute(NameAttribute) == name)
				return child;
		}
		return null;
	}

	private static XmlElement AppendChild(XmlElement parent, string element, string name)
	{
		XmlElement child = parent.OwnerDocument.CreateElement(element);
		child.SetAttribute(NameAttribute, (name == null) ? string.Empty : name);
		parent.AppendChild(child);
		return child;
	}

	private static string[] GetNames(XmlElement parent, string element)
	{
		ArrayList names = new ArrayList();
		if(parent != null) {
			foreach(XmlNode node in parent.ChildNodes) {
				XmlElement child = node as XmlElement;
				if(child != null && child.Name == element)
					names.Add(child.GetAttribute(NameAttribute));
			}
		}
		// Names come back in document order and can repeat if the file holds duplicates.
		return (string[])names.ToArray(typeof(string));
	}
#endregion
}
}
