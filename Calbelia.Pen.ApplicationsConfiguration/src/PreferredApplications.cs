/*
 * Maps each action id to an ordered StringCollection of application ids. ExportPreferencesManager
 * walks it, so each listed application that the repository offers is placed in this order ahead of
 * the others. Only the action id is checked for emptiness, and application ids are compared
 * case-sensitively.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.ApplicationsConfiguration.Export
{
	[Serializable]
	public class PreferredApplications
	{
		public PreferredApplications()
		{
			m_preferredApplications = new Hashtable();
		}

		public StringCollection this[string actionId]
		{
			get
			{
				Require.IsNotEmpty(actionId, "actionId");
				// For an unknown action the returned collection is not stored, so anything added
				// to it is lost.
				if (!m_preferredApplications.Contains(actionId))
				{
					return new StringCollection();
				}
				return (StringCollection)m_preferredApplications[actionId];
			}
		}

		public ICollection Actions
		{
			get
			{
				return m_preferredApplications.Keys;
			}
		}

		public void Clear()
		{
			m_preferredApplications.Clear();
		}

		public void Add(string actionId, string applicationId)
		{
			Require.IsNotEmpty(actionId, "actionId");
			Require.IsNotEmpty(actionId, "actionId");
			// A null or empty applicationId is accepted; only a duplicate under an action that
			// already has a list is refused.
			Require.Implies(m_preferredApplications.Contains(actionId), !this[actionId].Contains(applicationId), "Application " + applicationId + " already exists for action " + actionId, typeof(ArgumentException));

			if (!m_preferredApplications.Contains(actionId))
			{
				m_preferredApplications.Add(actionId, new StringCollection());
			}
			((StringCollection)m_preferredApplications[actionId]).Add(applicationId);
		}

		public void Remove(string actionId, string applicationId)
		{
			Require.IsNotEmpty(actionId, "actionId");
			Require.IsNotEmpty(actionId, "actionId");
			Require.IsTrue(m_preferredApplications.Contains(actionId), "Action '" + actionId + "' does not exists", typeof(ArgumentException));
			// Removing the last id leaves the action key with an empty list, so the action stays
			// in Actions.
			Require.IsTrue(((StringCollection)m_preferredApplications[actionId]).Contains(applicationId), "Application '" + applicationId + "' does not exists", typeof(ArgumentException));

			((StringCollection)m_preferredApplications[actionId]).Remove(applicationId);
		}

		private Hashtable m_preferredApplications;
	}
}
