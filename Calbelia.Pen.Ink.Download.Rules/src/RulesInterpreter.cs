#region Using Directives


using Log = Calbelia.Diagnostics.Log.Log;

using Calbelia.Diagnostics.DesignByContract;

using Calbelia.Pen.ApplicationsConfiguration.Export;
using Calbelia.Pen.Ink.HandwrittenData;

#endregion

namespace Calbelia.Pen.Ink.Download
{
	/// <summary>
	/// Applies a collection of rules onto a document
	/// </summary>
	public class RulesInterpreter
	{
		#region Fields
		/// <summary>
		/// Snapshot of the rules taken at construction; later changes to the collection do not
		/// reach this interpreter.
		/// </summary>
		private Rule[] m_rules;
		#endregion

		#region public
		/// <summary>
		/// Builds an accessor
		/// </summary>
		/// <param name="ruleCollection"></param>
		public RulesInterpreter( RuleCollection ruleCollection )
		{
			Require.IsNotNull( ruleCollection, "ruleCollection" );

			m_rules = ruleCollection.Rules;
		}

		/// <summary>
		/// Apply a collection of rules to a document
		/// </summary>
		/// <param name="document"></param>
		/// <param name="exportPreferences"></param>
		/// <returns></returns>
		/// <exception cref="DocumentNotDoneException">Thrown when the LSS is not final.<BR/></exception>
		/// <exception cref="DocumentNotSinglePageException">Thrown when more than one page is in the document<BR/></exception>
		public bool Apply( IDocument document, ExportPreferences exportPreferences )
		{
			Require.IsNotNull( document, "document" );
			Require.IsNotNull( exportPreferences, "exportPreferences" );

			bool ruleApplied = false;

			// Both checks run before any rule is tried, so an unfinished or multi-page document
			// throws even when no rule would match.
			if( !document.Properties.Lss.IsDone )
			{
				throw new DocumentNotDoneException( document.FullName );
			}

			if( document.Pages.Count != 1 )
			{
				throw new DocumentNotSinglePageException( document.FullName );
			}

			// Rules are tried in collection order and the first that reports success ends the
			// loop; an empty rule set returns false.
			foreach( Rule rule in m_rules )
			{
				// Execute returns false both when the activity differs and when the rule's plug-in
				// could not be found.
				ruleApplied = rule.Execute( document, exportPreferences );

				if( ruleApplied )
				{
					break;
				}
			}

			return ruleApplied;
		}
		#endregion
	}
}
