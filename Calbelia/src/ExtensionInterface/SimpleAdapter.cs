/*
 * Base class for simple adaptations: it stores the two types under which
 * AdapterManager.RegisterAdapter files the adaptation and leaves the Adapt conversion to
 * subclasses.
 */
using System;

namespace Calbelia.ExtensionInterface
{
	public abstract class SimpleAdapter : ISimpleAdaptation
	{
		private System.Type m_initialImplementationType;
		private System.Type m_adaptationType;

		/// <summary>
		/// Both types stay null until the properties set them, and they must be set before
		/// registration because they serve as Hashtable keys.
		/// </summary>
		public SimpleAdapter()
		{
		}

		public SimpleAdapter(System.Type initialImplementationType, System.Type adaptationType)
		{
			m_initialImplementationType = initialImplementationType;
			m_adaptationType = adaptationType;
		}

		#region ISimpleAdaptation members

		public System.Type InitialImplementationType
		{
			get
			{
				return m_initialImplementationType;
			}
			set
			{
				m_initialImplementationType = value;
			}
		}

		public System.Type AdaptationType
		{
			get
			{
				return m_adaptationType;
			}
			set
			{
				m_adaptationType = value;
			}
		}

		public abstract object Adapt(object obj);

		#endregion
	}
}
