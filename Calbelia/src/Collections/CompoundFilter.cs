/*
 * Decides whether an item is rejected by combining two sets of IFilter objects. An item is kept
 * only if some include filter matches it or the include set is empty, and no exclude filter
 * matches it. Both sets are created on first access, so an untouched side counts as empty.
 */
using System;
using Calbelia.Collections.Generic;

namespace Calbelia.Collections
{
	[Serializable]
	public class CompoundFilter
	{
		public Set Include
		{
			get
			{
				if (m_include == null)
				{
					m_include = new Set();
				}
				return m_include;
			}
		}

		public Set Exclude
		{
			get
			{
				if (m_exclude == null)
				{
					m_exclude = new Set();
				}
				return m_exclude;
			}
		}

		public bool Filter(object item)
		{
			// True means reject: with no includes and one matching exclude, !true || true gives
			// true.
			return !ShouldInclude(item) || ShouldExclude(item);
		}

		private bool ShouldInclude(object item)
		{
			if (m_include == null || m_include.Count == 0)
			{
				return true;
			}
			foreach (IFilter filter in m_include)
			{
				if (filter.Filter(item))
				{
					return true;
				}
			}
			return false;
		}

		private bool ShouldExclude(object item)
		{
			if (m_exclude == null || m_exclude.Count == 0)
			{
				return false;
			}
			foreach (IFilter filter in m_exclude)
			{
				if (filter.Filter(item))
				{
					return true;
				}
			}
			return false;
		}

		Set m_include	= null; // never null outside the object
		Set m_exclude	= null; // never null outside the object
	}
}
