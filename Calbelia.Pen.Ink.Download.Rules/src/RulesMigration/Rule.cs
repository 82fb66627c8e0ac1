using System;

using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Ink.Download.RulesMigration
{
	/// <summary>
	/// Defines a single rule
	/// </summary>
	public class Rule
	{
		#region enum
		/// <summary>
		/// Old-format types, kept for reading rule files before conversion.
		/// </summary>
		public enum OwnerEnum
		{
			User,
			System
		}

		/// <summary>
		/// Define available actions to perfom
		/// </summary>
		public enum ActionType
		{
			/// <summary>
			/// Each value is mapped to a plug-in action id in RulesConverter; adding one without a
			/// mapping converts it to a null id.
			/// </summary>
			OpenAsANewEmail,
			OpenAsANewCalendarEntry,
			OpenAsANewToDoEntry,
			OpenAsANewPostItNote,
			OpenAsANewOneNoteDocument,
			OpenAsANewJournalDocument,
			SaveContentAsIoDocument,
			SaveContentAsAImage,
			SaveContentAsWordDocument,
			ConvertToText,
			NoAction
		};
		#endregion

		#region Fields

		private ActionType m_action;
		private ActivityType m_activity;
		private object[] m_parameters;
		private OwnerEnum m_owner;
		#endregion

		#region Accessors

		/// <summary>
		/// Accessor to action
		/// </summary>
		public ActionType Action
		{
			get
			{
				return m_action;
			}
			set
			{
				m_action = value;
			}
		}

		/// <summary>
		/// Accessor to activity
		/// </summary>
		public ActivityType Activity
		{
			get
			{
				return m_activity;
			}
			set
			{
				m_activity = value;
			}
		}

		/// <summary>
		/// Accessor to parameters
		/// </summary>
		public object[] Parameters
		{
			get
			{
				return m_parameters;
			}
			set
			{
				m_parameters = value;
			}
		}

		/// <summary>
		/// Accessor to owner
		/// </summary>
		public OwnerEnum Owner
		{
			get
			{
				return m_owner;
			}
			set
			{
				m_owner = value;
			}
		}


		#endregion

		#region Constructors and destructors

		/// <summary>
		/// Build a rule with
		/// </summary>
		/// <param name="activity">Detected activity</param>
		/// <param name="action">Action to perform</param>
		/// <param name="parameters">Parameters</param>
		/// <param name="owner">Owner</param>
		public Rule( ActivityType activity, ActionType action, object[] parameters, OwnerEnum owner )
		{
			Require.IsNotNull( parameters, "parameters" );

			m_action = action;
			m_activity = activity;
			m_parameters = parameters;
			m_owner = owner;
		}

		#endregion
	}
}
