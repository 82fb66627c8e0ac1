/*
 * Stores named string attributes in a Hashtable keyed by attribute name, handing out values by
 * name and attribute objects on enumeration. The indexer, Contains and Remove lower-case the name
 * with the invariant culture before looking it up, while Add keys by the attribute's Name as it
 * stands, so those lookups reach an entry only when its Name is already lower-case. A static
 * constructor registers one adapter factory for this type and for the Sdk CustomAttributeSet
 * before first use.
 */
namespace Calbelia.Pen.Ink.HandwrittenData
{
	using System;
	using System.Resources;
	using System.Collections;
	using System.Drawing;
	using System.Globalization;
	using Calbelia.Extensibility;
	using Calbelia.Diagnostics.DesignByContract;
	using Calbelia.ExtensionInterface;

	/// <summary>
	/// Attributes keyed by lower-cased name, so lookups ignore case and one name holds one value.
	/// </summary>
	[Serializable]
		internal sealed class CustomAttributeSet: AdaptableObject, ICustomAttributeSet
	{
		const int InitialCapacity = 5;

		Hashtable m_customAttributeSet;

		static CustomAttributeSet()
		{
			IAdapterManager adapterManager = Platform.AdapterManager;
			IAdapterFactory factory = new Calbelia.Pen.Ink.HandwrittenData.CustomAttributeSetAdapterFactory();
			adapterManager.RegisterAdapters(factory, typeof(CustomAttributeSet));
			adapterManager.RegisterAdapters(factory, typeof(Calbelia.Pen.Ink.Sdk.CustomAttributeSet));
		}

		public CustomAttributeSet()
		{
			m_customAttributeSet = new Hashtable(InitialCapacity);
		}

		public CustomAttributeSet Clone()
		{
			return (CustomAttributeSet)((ICloneable)this).Clone();
		}
		object ICloneable.Clone()
		{
			CustomAttributeSet clone = new CustomAttributeSet();
			// The table is sized to the current count, and each cloned attribute goes through Add,
			// so it is keyed by the clone's Name.
			clone.m_customAttributeSet = new Hashtable(Count);

			foreach (string name in CustomAttributes.Keys)
				clone.Add(((CustomAttribute)CustomAttributes[name]).Clone());

			return clone;
		}

		#region Implementation of ICustomAttributeSet
		public int Count {
			get {
				return CustomAttributes.Count;
			}
		}

		public string this[string name] {
			get {
				// Reading a name that is absent throws, since the table returns null; check
				// Contains first.
				return ((ICustomAttribute)CustomAttributes[name.ToLower(CultureInfo.InvariantCulture)]).Value;
			}
			set {
				// Setting replaces any existing entry, unlike Add.
				CustomAttributes[name.ToLower(CultureInfo.InvariantCulture)] = new CustomAttribute(name.ToLower(CultureInfo.InvariantCulture), value);
			}
		}

		/// <summary>
		/// Matches by name only, so an attribute with the same name but a different value still
		/// counts as contained.
		/// </summary>
		public bool Contains(ICustomAttribute attribute) 
		{
			return Contains(attribute.Name);
		}

		public bool Contains(string name) 
		{
			return CustomAttributes.Contains(name.ToLower(CultureInfo.InvariantCulture));
		}

		public void Add(ICustomAttribute attribute)
		{
			// Throws when the name is already present.
			CustomAttributes.Add(attribute.Name, attribute);
		}

		public void Add(string name, string val)
		{
			Add(new CustomAttribute(name, val));
		}

		public void Remove(ICustomAttribute attribute)
		{
			// Removes whatever entry has this name, even if it is a different object; a name that
			// is absent is ignored.
			Remove(attribute.Name);
		}

		public void Remove(string name)
		{
			CustomAttributes.Remove(name.ToLower(CultureInfo.InvariantCulture));
		}

		public void Clear()
		{
			CustomAttributes.Clear();
		}
		#endregion

		#region Implementation of IEnumerable
		/// <summary>
		/// Yields the attribute objects, not names or plain values, in the Hashtable's own order,
		/// which need not match the order of insertion.
		/// </summary>
		public IEnumerator GetEnumerator() 
		{
			return CustomAttributes.Values.GetEnumerator();
		}
		#endregion

		private Hashtable CustomAttributes {
			get {
				return m_customAttributeSet;
			}
		}
	}
}
