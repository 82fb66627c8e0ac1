using System;
using System.Collections;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.PlugIns.Core.Runtime
{
	/// <summary>
	/// Represents the collection of automation points.
	/// </summary>
	public class AutomationPointCollection : IEnumerable
	{
		/// <summary>
		/// Elements are AutomationPoint instances; ArrayList lookups use AutomationPoint.Equals, so
		/// two points differing only in Enabled count as distinct.
		/// </summary>
		private ArrayList m_points;

		/// <summary>
		/// Returns an empty collection.
		/// </summary>
		/// <returns><see cref="AutomationPointCollection"/> class.</returns>
		public static AutomationPointCollection Empty
		{
			get
			{
				// Each call yields a new instance, so callers may add to it without affecting
				// others.
				return new AutomationPointCollection();
			}
		}

		/// <summary>
		/// Contructs a new collection.
		/// </summary>
		protected AutomationPointCollection()
		{
			m_points = new ArrayList();
		}

		/// <summary>
		/// Contructs a new collection from a collection.
		/// </summary>
		public AutomationPointCollection(ICollection collection)
		{
			// Copies the references from the source collection; later changes to the source do not
			// affect this list.
			m_points = new ArrayList(collection);
		}

		/// <summary>
		/// Gets the enumerator.
		/// </summary>
		/// <returns>The enumerator.</returns>
		public IEnumerator GetEnumerator()
		{
			return m_points.GetEnumerator();
		}

		/// <summary>
		/// Gets the number of automation points in the collection.
		/// </summary>
		/// <value>
		/// A <see cref="System.Int32"/> representing the collection size.
		/// </value>
		public int Count
		{
			get
			{
				return m_points.Count;
			}
		}

		/// <summary>
		/// Returns the index of the automation point, if the automation point is not in the collection, returns -1.
		/// </summary>
		/// <param name="point">Automation point.</param>
		/// <returns>The index of the automation point.</returns>
		public int IndexOf(AutomationPoint point)
		{
			return m_points.IndexOf(point);
		}

		/// <summary>
		/// Returns a value indicating if the specified automation point is in the collection.
		/// </summary>
		/// <param name="point">Automation point to look for.</param>
		/// <returns>Automation point is contained in the collection.</returns>
		public bool Contains(AutomationPoint point)
		{
			return m_points.Contains(point);
		}

		/// <summary>
		/// Gets an automation point by index.
		/// </summary>
		public AutomationPoint this[int index]
		{
			get
			{
				return (AutomationPoint) m_points[index];
			}
			set
			{
				m_points[index] = value;
			}
		}

		/// <summary>
		/// Gets an automation point by id.
		/// </summary>
		/// <param name="actionId">actionId.</param>
		/// <returns>Automation point. If not found returns <see langword="null"/>.</returns>
		public AutomationPoint this[string actionId]
		{
			get
			{
				// Linear scan returning the first match only; several points can share an action
				// id when they come from different plug-ins.
				foreach (AutomationPoint ap in m_points)
				{
					if (ap.ActionId == actionId)
					{
						return ap;
					}
				}
				
				return null;
			}
		}

		/// <summary>
		/// Clears the points in the collection.
		/// </summary>
		public void Clear()
		{
			m_points.Clear();
		}

		/// <summary>
		/// Removes the specified automation point form the collection.
		/// </summary>
		/// <param name="point">Automation point.</param>
		public void Remove(AutomationPoint point)
		{
			// Removing an absent point fails the contract with BadUsageException instead of being
			// a silent no-op.
			Require.IsTrue(this.Contains(point), string.Format("Item '{0}' not in collection", point), typeof(BadUsageException));
			m_points.Remove(point);
		}
		
		/// <summary>
		/// Adds a new automation point.
		/// </summary>
		/// <param name="point">Automation point.</param>
		public void Add(AutomationPoint point)
		{
			// Duplicates by value equality are rejected with BadUsageException.
			Require.IsTrue(!Contains(point), string.Format("Item '{0}' already in collection", point), typeof(BadUsageException));
			m_points.Add(point);
		}

		/// <summary>
		/// Sorts the automation point collection by index.
		/// </summary>
		public void SortByIndex()
		{
			m_points.Sort(
				new AutomationPointIndexComparer()
				);
		}
	}

	/// <summary>
	/// Orders by Index, then by ActionDescription for ties; e.g. indexes 2 and 5 sort 2 first,
	/// while two points with index 3 sort alphabetically by description.
	/// </summary>
	public class AutomationPointIndexComparer : IComparer
	{
		// compare two AutomationPoints by Index (and description if necessary)
		public int Compare(object automationPoint1, object automationPoint2) 
		{
			if( ((AutomationPoint)automationPoint1).Index < ((AutomationPoint)automationPoint2).Index )
				return -1;

			if( ((AutomationPoint)automationPoint1).Index == ((AutomationPoint)automationPoint2).Index )
				return( ((AutomationPoint)automationPoint1).ActionDescription.CompareTo(((AutomationPoint)automationPoint2).ActionDescription));

			return 1;
		}
	}
}
