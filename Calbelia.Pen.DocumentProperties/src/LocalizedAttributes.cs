using System;

namespace Calbelia.Pen.DocumentProperties
{
	/// <summary>Key of the property's display name in the project's strings.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class LocalizedPropertyAttribute : Attribute
	{
		private readonly string m_key;
		public LocalizedPropertyAttribute(string key) { m_key = key; }
		public string Key { get { return m_key; } }
	}

	/// <summary>Key of the property's description in the project's strings.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class LocalizedDescriptionAttribute : Attribute
	{
		private readonly string m_key;
		public LocalizedDescriptionAttribute(string key) { m_key = key; }
		public string Key { get { return m_key; } }
	}

	/// <summary>Key of the property's category in the project's strings.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class LocalizedCategoryAttribute : Attribute
	{
		private readonly string m_key;
		public LocalizedCategoryAttribute(string key) { m_key = key; }
		public string Key { get { return m_key; } }
	}

	/// <summary>Key of the property's category when the document is a form.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class LocalizedFormCategoryAttribute : Attribute
	{
		private readonly string m_key;
		public LocalizedFormCategoryAttribute(string key) { m_key = key; }
		public string Key { get { return m_key; } }
	}
}
