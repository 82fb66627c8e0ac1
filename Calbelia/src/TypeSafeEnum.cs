using System;
using System.Collections;
using System.Reflection;

namespace Calbelia
{
	/// <summary>
	/// Base of enumerations whose values are objects: each value is one instance of the derived
	/// type per name, created on first request through the type's (protected) constructor taking
	/// the name. Values are therefore compared by reference.
	/// </summary>
	[Serializable]
	public abstract class TypeSafeEnum
	{
		protected TypeSafeEnum(string name)
		{
			m_name = name;
		}

		/// <summary>
		/// The single instance of type for name.
		/// </summary>
		public static TypeSafeEnum GetValue(string name, Type type)
		{
			string key = type.AssemblyQualifiedName + "|" + name;
			lock (m_values.SyncRoot)
			{
				TypeSafeEnum value = (TypeSafeEnum)m_values[key];
				if (value == null)
				{
					value = (TypeSafeEnum)Activator.CreateInstance(type,
						BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
						null, new object[] {name}, null);
					m_values[key] = value;
				}
				return value;
			}
		}

		public override string ToString()
		{
			return m_name;
		}

		private static readonly Hashtable m_values = new Hashtable();

		private readonly string m_name;
	}
}
