using System;
using System.Collections;

namespace Calbelia.Runtime
{
	/// <summary>
	/// A cache of at most MaxSize items that drops the least recently added or re-added item when
	/// full. Items are compared with Equals.
	/// </summary>
	public class Cache : ICache
	{
		public Cache(int maxSize)
		{
			m_maxSize = maxSize;
		}

		public event ItemHandler ItemRegistered;

		public event ItemHandler ItemUnregistered;

		public int MaxSize
		{
			get { return m_maxSize; }
			set
			{
				m_maxSize = value;
				Trim();
			}
		}

		public int Count
		{
			get
			{
				lock (m_items)
				{
					return m_items.Count;
				}
			}
		}

		/// <summary>
		/// The least recently used item, or null when the cache is not full.
		/// </summary>
		public object NextItemToBeRemoved
		{
			get
			{
				lock (m_items)
				{
					return m_items.Count >= m_maxSize && m_items.Count > 0 ? m_items[0] : null;
				}
			}
		}

		public bool Contains(object item)
		{
			lock (m_items)
			{
				return m_items.Contains(item);
			}
		}

		public void Clear()
		{
			lock (m_items)
			{
				m_items.Clear();
			}
		}

		/// <summary>
		/// A new item is registered and may push the oldest one out; an item already cached
		/// becomes the most recent.
		/// </summary>
		public void AddItem(object item)
		{
			bool added;
			lock (m_items)
			{
				int index = m_items.IndexOf(item);
				added = index < 0;
				if (!added)
				{
					m_items.RemoveAt(index);
				}
				m_items.Add(item);
			}

			if (added && ItemRegistered != null)
			{
				ItemRegistered(item);
			}
			Trim();
		}

		/// <summary>
		/// Handlers of ItemUnregistered receive the given object.
		/// </summary>
		public void RemoveItem(object item)
		{
			bool removed;
			lock (m_items)
			{
				int index = m_items.IndexOf(item);
				removed = index >= 0;
				if (removed)
				{
					m_items.RemoveAt(index);
				}
			}

			if (removed && ItemUnregistered != null)
			{
				ItemUnregistered(item);
			}
		}

		public void Dispose()
		{
			Clear();
		}

		private void Trim()
		{
			while (true)
			{
				object removed;
				lock (m_items)
				{
					if (m_items.Count <= Math.Max(m_maxSize, 0))
					{
						return;
					}
					removed = m_items[0];
					m_items.RemoveAt(0);
				}

				if (ItemUnregistered != null)
				{
					ItemUnregistered(removed);
				}
			}
		}

		private readonly ArrayList m_items = new ArrayList();
		private int m_maxSize;
	}
}
