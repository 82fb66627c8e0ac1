/*
 * Holds a string name and value pair. The name is lower-cased with the invariant culture on
 * assignment, so names given in any case end up equal, while the value is stored exactly as given.
 * The static constructor registers CustomAttributeAdapterFactory for the class once, before first
 * use. Clone builds a new pair through the copy constructor.
 */
namespace Calbelia.Pen.Ink.HandwrittenData
{
	using System;
	using System.Resources;
	using System.Globalization;
	using Calbelia.Diagnostics;
    using Calbelia.Diagnostics.Assert;
	using Calbelia.Diagnostics.DesignByContract;
    using Calbelia.Diagnostics.Log;
    using Calbelia.Extensibility;
	using Calbelia.ExtensionInterface;

	[Serializable]
		internal sealed class CustomAttribute: AdaptableObject, ICustomAttribute
	{
		string m_name;
		string m_value;

		static private readonly Log t;
		static CustomAttribute()
		{
			t = new Log();

			IAdapterManager adapterManager = Platform.AdapterManager;
			IAdapterFactory factory = new Calbelia.Pen.Ink.HandwrittenData.CustomAttributeAdapterFactory();
			adapterManager.RegisterAdapters(factory, typeof(CustomAttribute));
		}

		CustomAttribute(){}

		public CustomAttribute(string name, string val): this() 
		{
			Name	= name;
			Value	= val;
		}

		public CustomAttribute(CustomAttribute attribute):
			this(attribute.Name, attribute.Value)
		{
		}

		public CustomAttribute Clone()
		{
			return (CustomAttribute)((ICloneable)this).Clone();
		}

		public override string ToString()
		{
			return string.Format("CustomAttribute[{0}] = '{1}'", Name, Value);
		}

		object ICloneable.Clone()
		{
			return new CustomAttribute(this);
		}

		#region Implementation of ICustomAttribute
		public string Value {
			get {
				return m_value;
			}
			set {
				m_value = value;
			}
		}

		public string Name {
			get {
				return m_name;
			}
			set {
				// For example, "Char-Width" is stored as "char-width"; a null name throws
				// NullReferenceException.
				m_name = value.ToLower(CultureInfo.InvariantCulture);
			}
		}
		#endregion
	}
}
