using System;
using System.Collections;

using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.Ink.Download.RulesMigration
{
	/// <summary>
	/// Summary description for RulesConverter.
	/// </summary>
	public class RulesConverter
	{
		/// <summary>
		/// Matching between action type and plug-in actions
		/// </summary>
		private static Hashtable m_actionForActionType;

		static RulesConverter()
		{
			// Table from old action enum to new plug-in action id, built once per process.
			m_actionForActionType = new Hashtable();

			// Actions mapping
			m_actionForActionType.Add( Rule.ActionType.ConvertToText, "ConvertToText" );
			// Old NoAction rules become "NoAction" ids, which validation and execution treat as
			// invalid.
			m_actionForActionType.Add( Rule.ActionType.NoAction, "NoAction" );
			m_actionForActionType.Add( Rule.ActionType.OpenAsANewCalendarEntry, "CreateCalendarEntry" );
			m_actionForActionType.Add( Rule.ActionType.OpenAsANewEmail, "CreateEmail" );
			m_actionForActionType.Add( Rule.ActionType.OpenAsANewJournalDocument, "CreateJournalNote" );
			m_actionForActionType.Add( Rule.ActionType.OpenAsANewOneNoteDocument, "CreateOneNoteDocument" );
			m_actionForActionType.Add( Rule.ActionType.OpenAsANewPostItNote, "CreatePostIt" );
			m_actionForActionType.Add( Rule.ActionType.OpenAsANewToDoEntry, "CreateToDoEntry" );
			m_actionForActionType.Add( Rule.ActionType.SaveContentAsAImage, "CreateImage" );
			m_actionForActionType.Add( Rule.ActionType.SaveContentAsIoDocument, "SaveAsIoDocument" );
			m_actionForActionType.Add( Rule.ActionType.SaveContentAsWordDocument, "SaveAsWordDocument" );
		}

		/// <summary>
		/// Convert
		/// </summary>
		/// <param name="inputFilePath"></param>
		/// <param name="outputFilePath"></param>
		public void Convert( string inputFilePath, string outputFilePath )
		{
			Require.IsNotEmpty( inputFilePath, "inputFilePath" );
			Require.IsNotEmpty( outputFilePath, "outputFilePath" );

			// Load a ruleCollection
			RuleCollection ruleCollection = RuleCollectionSerializer.Load( inputFilePath );
			if( ruleCollection == null )
			{
				return;
			}

			// Converted rules go through Add, so two old rules with the same activity raise
			// DuplicatedRuleException.
			Pen.Ink.Download.RuleCollection newRuleCollection = new Pen.Ink.Download.RuleCollection();

			// Associate action type to action returns action type
			foreach( Rule rule in ruleCollection.Rules )
			{
				// An action missing from the table gives null, which the new Rule constructor
				// rejects.
				string plugInActionId = ConvertAction( rule.Action );

				// Matching rule with PlugInAction id
				Pen.Ink.Download.Rule newRule = new Pen.Ink.Download.Rule( rule.Activity, plugInActionId, rule.Parameters );

				newRuleCollection.Add( newRule );
			}

			// Saving rule collection
			Pen.Ink.Download.RuleCollectionSerializer.Save( newRuleCollection, outputFilePath );
		}

		/// <summary>
		/// Convert the action given as parameter to a matching plugin action
		/// </summary>
		/// <param name="initialActionType">Original action type</param>
		/// <returns>A plugin action matching the original action type</returns>
		private string ConvertAction( Rule.ActionType initialActionType )
		{
			return (string)m_actionForActionType[ initialActionType ];
		}
	}
}
