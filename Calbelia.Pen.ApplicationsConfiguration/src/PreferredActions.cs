/*
 * Maps each ActivityType to an ordered StringCollection of action ids, kept in a Hashtable.
 * ExportPreferencesManager reads the marketing instance and copies into the result only the
 * actions the repository offers. Lists are created on the first Add, and the indexer returns a new
 * empty collection for an unknown activity without storing it.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.ApplicationsConfiguration.Export
{
	[Serializable]
	public class PreferredActions
	{
		public PreferredActions()
		{
			m_preferredActions = new Hashtable();
		}

		/// <summary>
		/// For an unknown activity the returned collection is not stored, so anything added to it
		/// is lost.
		/// </summary>
		public StringCollection this[ActivityType activity]
		{
			get
			{
				if (!m_preferredActions.Contains(activity))
				{
					return new StringCollection();
				}
				return (StringCollection)m_preferredActions[activity];
			}
		}

		public ICollection Activities
		{
			get
			{
				return m_preferredActions.Keys;
			}
		}

		public void Clear()
		{
			m_preferredActions.Clear();
		}

		public void Add(ActivityType activity, string actionId)
		{
			Require.IsNotEmpty(actionId, "actionId");
			// The duplicate check runs only once the activity has a list, and
			// StringCollection.Contains compares case-sensitively.
			Require.Implies(m_preferredActions.Contains(activity), !this[activity].Contains(actionId), "Action " + actionId + " already exists for activity " + activity, typeof(ArgumentException));

			if (!m_preferredActions.Contains(activity))
			{
				m_preferredActions.Add(activity, new StringCollection());
			}
			((StringCollection)m_preferredActions[activity]).Add(actionId);
		}

		public void Remove(ActivityType activity, string actionId)
		{
			Require.IsNotEmpty(actionId, "actionId");
			Require.IsTrue(m_preferredActions.Contains(activity), "Activity '" + activity + "' does not exists", typeof(ArgumentException));
			// Removing the last action leaves an empty list under the activity, so the activity
			// still appears in Activities.
			Require.IsTrue(((StringCollection)m_preferredActions[activity]).Contains(actionId), "Action '" + actionId + "' does not exists", typeof(ArgumentException));

			((StringCollection)m_preferredActions[activity]).Remove(actionId);
		}

		private Hashtable m_preferredActions;
	}
}
