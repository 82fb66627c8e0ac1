#region Using Directives

using System;
using System.IO;

using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.ApplicationsConfiguration.Export;
using Calbelia.PlugIns.Core.Runtime;
using Calbelia.Pen.Ink.HandwrittenData;

using System.Collections.Specialized;

#endregion

namespace Calbelia.Pen.Ink.Download
{
	/// <summary>
	/// Integrates download rules into software
	/// </summary>
	public class DownloadRulesComponent : IDownloadRules
	{
		#region Fields

		// Configuration
		private string m_rulesFilePath;
		/// <summary>
		/// Supplies both the default actions per activity and the applications that rules run
		/// against.
		/// </summary>
		private ExportPreferences m_exportPreferences;

		// Environment
		private PlugInRepository m_plugInRepository;

		// Ruleset
		private RuleCollection m_rules;
		#endregion

		#region Construction

		/// <summary>
		/// Protected constructor
		/// </summary>
		/// <param name="rulesFilePath"></param>
		/// <param name="exportPreferences"></param>
		/// <param name="plugInRepository"></param>
		protected DownloadRulesComponent( string rulesFilePath, ExportPreferences exportPreferences, PlugInRepository plugInRepository )
		{
			m_rulesFilePath = rulesFilePath;
			m_exportPreferences = exportPreferences;
			m_plugInRepository = plugInRepository;

			// Loads or creates the rule file during construction, so creation fails if the file
			// cannot be read or written.
			Initialize();
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Builds the component
		/// </summary>
		/// <param name="rulesFilePath"></param>
		/// <param name="exportPreferences"></param>
		/// <param name="plugInRepository"></param>
		/// <returns></returns>
		public static IDownloadRules Create( string rulesFilePath, ExportPreferences exportPreferences, PlugInRepository plugInRepository )
		{
			// Checks happen here because the protected constructor does none.
			Require.IsNotEmpty( rulesFilePath );
			Require.IsNotNull( exportPreferences, "exportPreferences" );
			Require.IsNotNull( plugInRepository, "plugInRepository" );

			return new DownloadRulesComponent( rulesFilePath, exportPreferences, plugInRepository );
		}
		#endregion

		#region IDownloadRules Members

		/// <summary>
		/// Accessor to default rules
		/// </summary>
		public RuleCollection DefaultRules
		{
			get
			{
				// Only the first action listed for each activity becomes a default rule, with no
				// parameters.
				RuleCollection ruleCollection = new RuleCollection();

				// Navigate through all activities
				foreach( ActivityType activity in m_exportPreferences.Actions.Activities)
				{
					StringCollection strings = m_exportPreferences.Actions[ activity ];

					if( strings.Count > 0 )
					{
						ruleCollection.Add( new Rule( activity, strings[ 0 ], new object[] { } ) );
					}
				}

				return ruleCollection;
			}
		}


		/// <summary>
		/// Accessor to candidate rules for validation
		/// </summary>
		public RuleCollection CandidateRules
		{
			set
			{
				// A null value fails in Validate, which happens when the rules file could not be
				// loaded.
				m_rules = value;

				// Validation marks unknown actions as "NoAction" on the stored collection; they
				// are dropped only when ValidatedRules is read.
				m_rules.Validate( m_plugInRepository );
			}
		}

		/// <summary>
		/// Accessor to validated rules collection
		/// </summary>
		public RuleCollection ValidatedRules
		{
			get
			{
				// Remove all the invalid rules
				foreach( Rule rule in m_rules.Rules )
				{
					if( rule.ActionId == "NoAction" )
					{
						m_rules.Remove( rule );
					}
				}

				// Returns the live collection, not a copy.
				return m_rules;
			}
		}

		/// <summary>
		/// Apply short cuts
		/// </summary>
		/// <param name="document"></param>
		public void ApplyShortCuts( IDocument document )
		{
			Require.IsNotNull( document, "document" );

			// A new interpreter each call rereads the shortcut preferences.
			ShortcutInterpreter interpreter = new ShortcutInterpreter();
			interpreter.Apply( document );
		}

		/// <summary>
		/// Apply download rules
		/// </summary>
		/// <param name="document"></param>
		/// <returns></returns>
		public bool ApplyRules( IDocument document )
		{
			Require.IsNotNull( document, "document" );

			// Perform interpretation only final documents
			RulesInterpreter interpreter = new RulesInterpreter( this.ValidatedRules );
			return interpreter.Apply( document, m_exportPreferences );
		}

		/// <summary>
		/// Save rules to file
		/// </summary>
		public void SaveRules()
		{
			// Saves only valid rules, so rules with unknown actions are dropped from the file.
			RuleCollectionSerializer.Save( this.ValidatedRules, m_rulesFilePath );
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Initialize the component
		/// </summary>
		private void Initialize()
		{
			// The default file must exist before Load, otherwise Load returns null.
			CreateDefaultRuleFileIfNeeded();

			CandidateRules = RuleCollectionSerializer.Load( m_rulesFilePath );
		}

		/// <summary>
		/// Creates a default rule file if it doesn't already exist
		/// </summary>
		private void CreateDefaultRuleFileIfNeeded()
		{
			// If file isn't loaded create a default RuleCollection
			if( !File.Exists( m_rulesFilePath ) )
			{
				CreateRuleFolderIfNeeded();

				// Default rules are validated before being saved, so unavailable default actions
				// never reach the file.
				CandidateRules = DefaultRules;

				SaveRules();
			}
		}

		/// <summary>
		/// Create Rule folder if it doesn't already exist
		/// </summary>
		private void CreateRuleFolderIfNeeded()
		{
			// Needs to create the folder
			DirectoryInfo ruleFolder = Directory.GetParent( m_rulesFilePath );

			// Directory.CreateDirectory also creates missing parent folders.
			if( !ruleFolder.Exists )
			{
				Directory.CreateDirectory( ruleFolder.FullName );
			}
		}
		#endregion

	}
}
