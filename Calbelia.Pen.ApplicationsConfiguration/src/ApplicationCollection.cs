/*
 * Keeps an ordered list of Application objects in an ArrayList, and the position of an entry
 * matters, because ExportPreferencesManager treats index 0 as the chosen entry. Add refuses an
 * application that is already present, and because ArrayList.Contains uses Application.Equals,
 * duplicates are judged by Id. Remove followed by Insert is how AvailableApplications.ChangeIndex
 * moves an entry.
 */
using System;
using System.Collections;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.ApplicationsConfiguration.Export
{
	public class ApplicationCollection : IEnumerable
	{
		public ApplicationCollection()
		{
			m_applications = new ArrayList();
		}

		/// <summary>
		/// Returns a new instance on each read, so callers that keep and fill the result never
		/// share a list.
		/// </summary>
		public static ApplicationCollection Empty
		{
			get
			{
				return new ApplicationCollection();
			}
		}

		#region IEnumerable
		public IEnumerator GetEnumerator()
		{
			return m_applications.GetEnumerator();
		}
		#endregion IEnumerable

		public Application this[int index]
		{
			get
			{
				// Both bounds are checked, and the precondition names ArgumentOutOfRangeException
				// and puts the count in its message.
				Require.IsTrue(index >= 0, "index: '" + index + "'", typeof(ArgumentOutOfRangeException));
				Require.IsTrue(index < Count, "index: '" + index + "', count '" + Count + "'", typeof(ArgumentOutOfRangeException));
				return (Application)m_applications[index];
			}
			set
			{
				// Unlike Add, this makes no null or duplicate check.
				m_applications[index] = value;
			}
		}

		public int IndexOf(Application application)
		{
			Require.IsNotNull(application, "application");

			return m_applications.IndexOf(application);
		}

		public bool Contains(Application application)
		{
			Require.IsNotNull(application, "application");

			return m_applications.Contains(application);
		}

		/// <summary>
		/// Matches the id with ==, an ordinal comparison, and returns false for an empty
		/// collection.
		/// </summary>
		public bool Contains(string applicationId)
		{
			Require.IsNotEmpty(applicationId, "applicationId");

			foreach (Application application in m_applications)
			{
				if (application.Id == applicationId)
				{
					return true;
				}
			}
			return false;
		}

		public int Count
		{
			get
			{
				return m_applications.Count;
			}
		}

		public void Clear()
		{
			m_applications.Clear();
		}

		public void Remove(Application application)
		{
			Require.IsNotNull(application, "application");
			// ArrayList.Remove deletes the first entry that is equal by Id, which may be a
			// different instance from the one passed in.
			Require.IsTrue(Contains(application), "Item '" + application + "' not in collection", typeof(ArgumentException));

			m_applications.Remove(application);
		}

		public void Add(Application application)
		{
			Require.IsNotNull(application, "application");
			Require.IsFalse(Contains(application), "Item '" + application + "' already in collection", typeof(ArgumentException));

			m_applications.Add(application);
		}

		public void Insert(int index, Application application)
		{
			Require.IsNotNull(application, "application");
			// Only the lower bound is checked here, and ArrayList.Insert rejects an index above
			// Count. Inserting at Count appends. No duplicate check is made.
			Require.IsTrue(index >= 0, "index: " + index, typeof(ArgumentOutOfRangeException));

			m_applications.Insert(index, application);
		}

		private ArrayList m_applications;
	}
}
