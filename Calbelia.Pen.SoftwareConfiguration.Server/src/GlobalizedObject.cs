/*
 * Lets a property grid show localized labels. GlobalizedObject implements ICustomTypeDescriptor:
 * it answers everything except properties with the default TypeDescriptor result, and it wraps
 * each default property descriptor in a GlobalizedPropertyDescriptor. The wrapper reads the
 * property's GlobalizedPropertyAttribute once, when it is built. It looks up the name in the
 * handwritten-data resource manager and the description in this project's resources, and it keeps
 * the default text when a lookup gives nothing. Values are still read and written through the
 * wrapped descriptor, so only the labels change.
 */
using System;
using System.ComponentModel;

namespace Calbelia.Pen.SoftwareConfiguration
{
	/// <summary>
	/// Names a property by resource keys: its display name (the activity names of
	/// Calbelia.Pen.Ink.HandwrittenData, so the shown name maps back to its activity) and its
	/// description (this project's strings).
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class GlobalizedPropertyAttribute : Attribute
	{
		private string m_name;
		/// <summary>
		/// Null means no description key, and the descriptor then keeps the default description.
		/// </summary>
		private string m_description = null;

		public GlobalizedPropertyAttribute(string name)
		{
			m_name = name;
		}

		public string Name
		{
			get { return m_name; }
		}

		public string Description
		{
			get { return m_description; }
			set { m_description = value; }
		}
	}

	/// <summary>
	/// An object shown in a property grid under the localized names and descriptions its
	/// properties' <see cref="GlobalizedPropertyAttribute"/> give; the rest of the type description
	/// is the default one.
	/// </summary>
	public class GlobalizedObject : ICustomTypeDescriptor
	{
		private PropertyDescriptorCollection m_globalizedProperties;

		/// <summary>
		/// The true argument makes TypeDescriptor ignore this class's own ICustomTypeDescriptor, so
		/// these pass-through calls do not recurse back into themselves.
		/// </summary>
		public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
		public string GetClassName() { return TypeDescriptor.GetClassName(this, true); }
		public string GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
		public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(this, true); }
		public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
		public PropertyDescriptor GetDefaultProperty() { return TypeDescriptor.GetDefaultProperty(this, true); }
		public object GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
		public EventDescriptorCollection GetEvents() { return TypeDescriptor.GetEvents(this, true); }
		public EventDescriptorCollection GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
		/// <summary>
		/// Returning this makes the grid call the wrapped descriptors' GetValue and SetValue on
		/// this same object.
		/// </summary>
		public object GetPropertyOwner(PropertyDescriptor pd) { return this; }

		public PropertyDescriptorCollection GetProperties()
		{
			return GetProperties(null);
		}

		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			// The collection is built on the first call and reused for every later call, whatever
			// attributes are passed then; a filter given on the first call therefore fixes the set
			// for the object's lifetime.
			if (m_globalizedProperties == null)
			{
				// A null filter, as passed by the parameterless overload, selects the unfiltered
				// property list.
				PropertyDescriptorCollection baseProperties = attributes == null
					? TypeDescriptor.GetProperties(this, true)
					: TypeDescriptor.GetProperties(this, attributes, true);
				PropertyDescriptor[] properties = new PropertyDescriptor[baseProperties.Count];
				for (int i = 0; i < baseProperties.Count; i++)
				{
					properties[i] = new GlobalizedPropertyDescriptor(baseProperties[i]);
				}
				// The wrappers keep the order of the default properties.
				m_globalizedProperties = new PropertyDescriptorCollection(properties);
			}
			return m_globalizedProperties;
		}

		/// <summary>
		/// A property seen under its localized name and description.
		/// </summary>
		private class GlobalizedPropertyDescriptor : PropertyDescriptor
		{
			private PropertyDescriptor m_basePropertyDescriptor;
			private string m_displayName;
			private string m_description;

			/// <summary>
			/// Passing the base descriptor to the base constructor copies its name and attributes,
			/// so attribute lookups on the wrapper match the wrapped property.
			/// </summary>
			public GlobalizedPropertyDescriptor(PropertyDescriptor basePropertyDescriptor) : base(basePropertyDescriptor)
			{
				m_basePropertyDescriptor = basePropertyDescriptor;
				m_displayName = basePropertyDescriptor.DisplayName;
				m_description = basePropertyDescriptor.Description;
				// The type indexer yields null when the property has no
				// GlobalizedPropertyAttribute, which leaves the default name and description in
				// place.
				GlobalizedPropertyAttribute attribute = (GlobalizedPropertyAttribute)basePropertyDescriptor.Attributes[typeof(GlobalizedPropertyAttribute)];
				if (attribute != null)
				{
					string displayName = Calbelia.Pen.Ink.HandwrittenData.Resources.Manager.GetString(attribute.Name);
					// A missing or empty resource string keeps the default display name, so an
					// unknown key never blanks a grid row.
					if (displayName != null && displayName.Length > 0)
					{
						m_displayName = displayName;
					}
					if (attribute.Description != null)
					{
						string description = Resources.Base.GetString(attribute.Description);
						// Unlike the name, an empty description string is accepted and replaces
						// the default.
						if (description != null)
						{
							m_description = description;
						}
					}
				}
			}

			/// <summary>
			/// Both labels are fixed at construction; a later change of UI culture does not refresh
			/// them.
			/// </summary>
			public override string DisplayName { get { return m_displayName; } }
			public override string Description { get { return m_description; } }
			public override Type ComponentType { get { return m_basePropertyDescriptor.ComponentType; } }
			public override bool IsReadOnly { get { return m_basePropertyDescriptor.IsReadOnly; } }
			public override Type PropertyType { get { return m_basePropertyDescriptor.PropertyType; } }
			public override bool CanResetValue(object component) { return m_basePropertyDescriptor.CanResetValue(component); }
			public override object GetValue(object component) { return m_basePropertyDescriptor.GetValue(component); }
			public override void ResetValue(object component) { m_basePropertyDescriptor.ResetValue(component); }
			public override void SetValue(object component, object value) { m_basePropertyDescriptor.SetValue(component, value); }
			public override bool ShouldSerializeValue(object component) { return m_basePropertyDescriptor.ShouldSerializeValue(component); }
		}
	}
}
