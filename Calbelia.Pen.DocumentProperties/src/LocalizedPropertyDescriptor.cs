/*
 * Wraps a property descriptor and replaces its display name, description and category with
 * resource strings found under the keys of its localization attributes. Every value operation is
 * forwarded to the wrapped descriptor. The texts are worked out once, in the constructor, so later
 * changes to the resources are not picked up.
 */
using System;
using System.ComponentModel;

namespace Calbelia.Pen.DocumentProperties
{
	/// <summary>
	/// A property shown under the name, description and category that its Localized*Attribute
	/// keys give in the project's strings; a property without a key keeps its own. Values go to the
	/// wrapped property.
	/// </summary>
	public class LocalizedPropertyDescriptor : PropertyDescriptor
	{
		private PropertyDescriptor m_basePropertyDescriptor;
		private string m_displayName;
		private string m_description;
		private string m_category;

		public LocalizedPropertyDescriptor(PropertyDescriptor basePropertyDescriptor)
			: base(basePropertyDescriptor)
		{
			m_basePropertyDescriptor = basePropertyDescriptor;
			// The defaults are the wrapped descriptor's own texts. They stay when no attribute
			// applies or when a key has no string.
			m_displayName = basePropertyDescriptor.DisplayName;
			m_description = basePropertyDescriptor.Description;
			m_category = basePropertyDescriptor.Category;
			foreach (Attribute attribute in basePropertyDescriptor.Attributes)
			{
				if (attribute is LocalizedPropertyAttribute)
					m_displayName = Localize(((LocalizedPropertyAttribute)attribute).Key, m_displayName);
				else if (attribute is LocalizedDescriptionAttribute)
					m_description = Localize(((LocalizedDescriptionAttribute)attribute).Key, m_description);
				else if (attribute is LocalizedCategoryAttribute)
					m_category = Localize(((LocalizedCategoryAttribute)attribute).Key, m_category);
			}
			// For a form, the form category takes the place of the plain one.
			foreach (Attribute attribute in basePropertyDescriptor.Attributes)
			{
				// Runs as a separate pass after the first loop, so a form category overrides any
				// plain localized category whatever order the attributes come in.
				if (attribute is LocalizedFormCategoryAttribute)
					m_category = Localize(((LocalizedFormCategoryAttribute)attribute).Key, m_category);
			}
		}

		private static string Localize(string key, string fallback)
		{
			string text = Resources.Manager.GetString(key);
			// A missing or empty resource string keeps the fallback. For example, a key with no
			// entry leaves the earlier text instead of blanking it.
			return string.IsNullOrEmpty(text) ? fallback : text;
		}

		public override string DisplayName { get { return m_displayName; } }
		public override string Description { get { return m_description; } }
		public override string Category { get { return m_category; } }

		public override Type ComponentType { get { return m_basePropertyDescriptor.ComponentType; } }
		public override bool IsReadOnly { get { return m_basePropertyDescriptor.IsReadOnly; } }
		public override Type PropertyType { get { return m_basePropertyDescriptor.PropertyType; } }
		public override bool CanResetValue(object component) { return m_basePropertyDescriptor.CanResetValue(component); }
		/// <summary>
		/// Reads and writes go straight to the wrapped descriptor, so only the displayed texts
		/// differ from it.
		/// </summary>
		public override object GetValue(object component) { return m_basePropertyDescriptor.GetValue(component); }
		public override void ResetValue(object component) { m_basePropertyDescriptor.ResetValue(component); }
		public override void SetValue(object component, object value) { m_basePropertyDescriptor.SetValue(component, value); }
		public override bool ShouldSerializeValue(object component) { return m_basePropertyDescriptor.ShouldSerializeValue(component); }
	}
}
