/*
 * Keeps one process-wide table mapping names to IFilter objects, reached through a lazily created
 * singleton and backed by a synchronized Hashtable.
 */
using System;
using System.Collections;

namespace Calbelia.Collections
{
	/// <summary>
	/// Registry for <see cref="IFilter"/> objects.
	/// </summary>
	public class FilterRepository
	{
		public static FilterRepository Instance
		{
			get
			{
				if (m_instance == null)
				{
					lock (typeof(FilterRepository))
					{
						if (m_instance == null)
						{
							m_instance = new FilterRepository();
						}
					}
				}
				return m_instance;
			}
		}

		public object SyncRoot { get { return m_filters; } }

		public bool Contains(object key)
		{
			return m_filters.Contains(key);
		}

		public IFilter this[string name]
		{
			set { m_filters[name] = value; }
			// Returns null for an unknown name or a stored value that is not an IFilter; setting
			// an existing name replaces it.
			get { return m_filters[name] as IFilter; }
		}

		private static FilterRepository m_instance = null;

		private Hashtable m_filters =
			Hashtable.Synchronized(new Hashtable());
	}
}
