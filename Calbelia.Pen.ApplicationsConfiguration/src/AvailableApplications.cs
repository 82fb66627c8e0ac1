/*
 * Maps each action id to an ordered ApplicationCollection, kept in a Hashtable, of the
 * applications that can perform that action. Add creates a list the first time an action is used.
 * The indexer returns a new empty collection for an unknown action, so reads never create entries.
 * ChangeIndex reorders entries so ExportPreferencesManager can move a chosen application to the
 * front, and RemoveGeneric prunes entries flagged Generic.
 */
using System;
using System.Collections;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.ApplicationsConfiguration.Export
{
	[Serializable]
	public class AvailableApplications
	{
		public AvailableApplications()
		{
			m_availableApplications = new Hashtable();
		}

		/// <summary>
		/// For an unknown action the returned collection is not stored, so anything added to it is
		/// lost; Add is what creates the stored list.
		/// </summary>
		public ApplicationCollection this[string actionId]
		{
			get
			{
				Require.IsNotEmpty(actionId, "actionId");
				if (!m_availableApplications.Contains(actionId))
				{
					return new ApplicationCollection();
				}
				return (ApplicationCollection)m_availableApplications[actionId];
			}
		}

		public bool Contains(string actionId, string applicationId, string plugInId)
		{
			Require.IsNotEmpty(actionId, "actionId");
			Require.IsNotEmpty(applicationId, "applicationId");
			Require.IsNotEmpty(plugInId, "plugInId");

			if (!m_availableApplications.Contains(actionId))
			{
				return false;
			}

			// The loop scans the whole list instead of stopping at the first match, with the same
			// result. Unlike Application.Equals, a match here also needs the plug-in id to agree.
			bool returnValue = false;
			foreach (Application application in this[actionId])
			{
				if (application.Id == applicationId && application.PlugInId == plugInId)
				{
					returnValue = true;
				}
			}
			return returnValue;
		}

		/// <summary>
		/// Walks the actions in Hashtable key order, which is unspecified, and returns the first
		/// application with this id under any action, or null if there is none.
		/// </summary>
		public Application ApplicationForId(string applicationId)
		{
			Require.IsNotEmpty(applicationId, "applicationId");

			foreach (string actionId in Actions)
			{
				foreach (Application application in this[actionId])
				{
					if (application.Id == applicationId)
					{
						return application;
					}
				}
			}
			return null;
		}


		public ICollection Actions
		{
			get
			{
				return m_availableApplications.Keys;
			}
		}

		public void Clear()
		{
			m_availableApplications.Clear();
		}

		public void Add(string actionId, Application application)
		{
			Require.IsNotEmpty(actionId, "actionId");
			Require.IsNotNull(application, "application");
			// The duplicate check applies only when the action already has a list; the
			// collection's own Add repeats the check by Id.
			Require.Implies(m_availableApplications.Contains(actionId), !this[actionId].Contains(application), "Application " + application.Id + " already exists for action " + actionId, typeof(ArgumentException));

			if (!m_availableApplications.Contains(actionId))
			{
				m_availableApplications.Add(actionId, new ApplicationCollection());
			}
			this[actionId].Add(application);
		}

		/// <summary>
		/// Moves an entry by removing it and inserting it again. Insert checks only that newIndex
		/// &gt;= 0, and after the removal the list is one shorter. For example, in a list of 3, a
		/// newIndex of 3 fails after the entry has already been removed.
		/// </summary>
		public void ChangeIndex(string actionId, Application application, int newIndex)
		{
			Require.IsNotEmpty(actionId, "actionId");
			Require.IsNotNull(application, "application");
			Require.IsTrue(m_availableApplications.Contains(actionId), "Action '" + actionId + "' does not exists", typeof(ArgumentException));
			Require.IsTrue(((ApplicationCollection)m_availableApplications[actionId]).Contains(application), "Application '" + application.Id + "' does not exists", typeof(ArgumentException));

			this[actionId].Remove(application);
			this[actionId].Insert(newIndex, application);
		}

		public void Remove(string actionId, Application application)
		{
			Require.IsNotEmpty(actionId, "actionId");
			Require.IsNotNull(application, "application");
			Require.IsTrue(m_availableApplications.Contains(actionId), "Action '" + actionId + "' does not exists", typeof(ArgumentException));
			Require.IsTrue(((ApplicationCollection)m_availableApplications[actionId]).Contains(application), "Application '" + application.Id + "' does not exists", typeof(ArgumentException));

			this[actionId].Remove(application);
		}

		public void RemoveGeneric()
		{
			// The first pass only collects generic entries, because removing from an ArrayList
			// while it is being enumerated makes the enumerator throw.
			ArrayList genericApplications = new ArrayList();

			foreach (string actionId in Actions)
			{
				foreach (Application application in this[actionId])
				{
					if (application.Generic)
					{
						genericApplications.Add(application);
					}
				}
			}

			// Each collected entry is removed from the first action, in key order, that lists the
			// same id and plug-in. An application that is generic under two actions is collected
			// twice, so the two passes over it clear both listings.
			foreach (Application application in genericApplications)
			{
				foreach (string actionId in Actions)
				{
					if (Contains(actionId, application.Id, application.PlugInId))
					{
						this[actionId].Remove(application);
						break;
					}
				}
			}
		}

		private Hashtable m_availableApplications;
	}
}
