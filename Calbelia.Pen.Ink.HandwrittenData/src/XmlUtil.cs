using System.Xml;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// Reads values out of a criterion's settings, given as an XML fragment such as
	/// <c>&lt;DateCriterion&gt;&lt;Type&gt;1&lt;/Type&gt;&lt;Range&gt;64&lt;/Range&gt;...&lt;/DateCriterion&gt;</c>.
	/// A value is the text of an element found by name anywhere in the fragment.
	/// </summary>
	internal sealed class XmlUtil
	{
		private XmlUtil()
		{
		}

		/// <summary>
		/// Gets the text of the first element with the given name.
		/// </summary>
		public static string GetValue(string xmlNode, string name)
		{
			return GetValue(xmlNode, name, 0);
		}

		/// <summary>
		/// Gets the text of the index-th element (from 0) with the given name; an index beyond the
		/// elements found throws.
		/// </summary>
		public static string GetValue(string xmlNode, string name, int index)
		{
			XmlNodeList nodes = GetNodes(xmlNode, name);
			if (index < 0 || index >= nodes.Count)
			{
				throw new XmlException("Element '" + name + "' (" + index + ") not found in criterion settings.");
			}
			return nodes[index].InnerText;
		}

		/// <summary>
		/// Counts the elements with the given name.
		/// </summary>
		public static int GetCount(string xmlNode, string name)
		{
			return GetNodes(xmlNode, name).Count;
		}

		private static XmlNodeList GetNodes(string xmlNode, string name)
		{
			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;
			document.LoadXml(xmlNode);
			return document.GetElementsByTagName(name);
		}
	}

	/// <summary>
	/// Names of the settings elements read by the criteria (see <see cref="DateCriterion"/>).
	/// </summary>
	internal sealed class PropertyNames
	{
		private PropertyNames()
		{
		}

		/// <summary>Which date is compared (<see cref="DateCriterion.DateTypeType"/> as a number).</summary>
		public const string Type = "Type";

		/// <summary>The chosen range (<see cref="DateCriterion.DateRangeType"/> as a number).</summary>
		public const string Range = "Range";

		/// <summary>The reference date of the range.</summary>
		public const string Date = "Date";

		/// <summary>The first date that matches.</summary>
		public const string MinDate = "MinDate";

		/// <summary>The last date that matches.</summary>
		public const string MaxDate = "MaxDate";
	}
}
