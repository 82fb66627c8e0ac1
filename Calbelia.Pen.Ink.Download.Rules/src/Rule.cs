#region Using Directives

using System.Collections;
using System.Xml.Serialization;

using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Log;
using Calbelia.ExtensionInterface;
using Calbelia.PlugIns.Core.Runtime;
using Calbelia.Pen.ApplicationsConfiguration.Export;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.PlugIns;
using Calbelia.Pen.Ink.PlugIns.Utilities;
using System;

#endregion

namespace Calbelia.Pen.Ink.Download
{
	/// <summary>
	/// Defines a single rule
	/// </summary>
	[XmlRoot( Namespace = "", ElementName = "Rule" )]
	public class Rule : ICloneable
	{
		/// <summary>
		/// Static field named Log shadows the Log type inside this class.
		/// </summary>
		private static Log Log = new Log();

		#region Fields

		protected IDocument m_document;
		private ActivityType m_activity;
		private string m_actionId;
		private object[] m_parameters;
		private string m_actionDescription;

		#endregion

		#region Constructors and destructors
		/// <summary>
		/// For the XmlSerializer (RuleCollectionSerializer), which sets the properties afterwards.
		/// </summary>
		public Rule()
		{
		}


		/// <summary>
		/// Build a rule with
		/// </summary>
		/// <param name="activity">Detected activity</param>
		/// <param name="actionId">Id of the action</param>
		/// <param name="parameters">Parameters</param>
		public Rule( ActivityType activity, string actionId, object[] parameters )
		{
			// "NoAction" passes this check; Execute rejects it later instead.
			Require.IsNotEmpty( actionId, "actionId" );
			Require.IsNotNull( parameters, "parameters" );

			Activity = activity;
			ActionId = actionId;
			// Description is not serialized and stays empty until Validate finds a matching
			// automation point.
			ActionDescription = string.Empty;
			Parameters = parameters;
		}

		#endregion

		#region Accessors
		/// <summary>
		/// Detected activity
		/// </summary>
		[XmlAttribute( AttributeName = "Activity", Namespace = "" )]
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
		/// Action Id
		/// </summary>
		[XmlAttribute( AttributeName = "ActionId", Namespace = "" )]
		public string ActionId
		{
			get
			{
				return m_actionId;
			}
			set
			{
				m_actionId = value;
			}
		}

		/// <summary>
		/// Parameters
		/// </summary>
		[XmlArray( ElementName = "Parameters", Namespace = "" )]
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
		/// Returns action description
		/// </summary>
		[XmlIgnore]
		public string ActionDescription
		{
			get
			{
				return m_actionDescription;
			}
			set
			{
				m_actionDescription = value;
			}
		}
		#endregion

		#region Methods
		public override string ToString()
		{
			string message = String.Empty;

			message = String.Format( "({0}, {1}, {2})", Activity, ActionId, ToString( Parameters ) );

			return message;
		}

		/// <summary>
		/// Equals override method
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals( Object obj )
		{
			// A null argument breaks the contract here instead of returning false.
			Require.IsNotNull( obj, "obj" );

			if( !( obj is Rule ) )
			{
				return false;
			}

			return Equals( obj as Rule );
		}

		/// <summary>
		/// Equality method
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public bool Equals( Rule obj )
		{
			Require.IsNotNull( obj, "obj" );

			// Equality looks only at Activity, so two rules with different actions for the same
			// activity are equal; collections rely on this to keep one rule per activity.
			return !Object.ReferenceEquals( obj, null ) && Activity.Equals( obj.Activity );
		}

		/// <summary>
		/// Calculates hash code
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Hash includes action and parameters while Equals uses only Activity, so equal rules
			// can hash differently.
			return ToString().GetHashCode();
		}

		/// <summary>
		/// Clones a rule
		/// </summary>
		/// <returns></returns>
		public Rule Clone()
		{
			return ( (ICloneable)this ).Clone() as Rule;
		}

		#endregion

		#region Clonable implementation
		object ICloneable.Clone()
		{
			// Parameters are copied into a new object array so the clone does not share the
			// original array.
			object[] parameters = new object[ Parameters.Length ];

			Parameters.CopyTo( parameters, 0 );

			return new Rule( Activity, ActionId, parameters );
		}
		#endregion

		/// <summary>
		/// Execute the rule
		/// </summary>
		/// <param name="document"></param>
		/// <param name="exportPreferences"></param>
		/// <returns></returns>
		/// <exception cref="InvalidRuleException">Thrown when no rule can be found to apply the specified action id.<BR/>
		///		Therefore the rule cannot be performed.
		/// </exception>
		public bool Execute( IDocument document, ExportPreferences exportPreferences )
		{
			Require.IsNotNull( document, "document" );
			Require.IsNotNull( exportPreferences, "exportPreferences" );
			// Rules marked "NoAction" by validation must be removed before execution; running one
			// throws InvalidRuleException.
			Require.IsTrue( ActionId != "NoAction", string.Format( "Action id cannot be '{0}'", "NoAction" ), typeof( InvalidRuleException ) );

			// A rule for another activity is skipped without touching the document or preferences.
			if( document.Properties.Activity != Activity )
			{
				return false;
			}

			// Stored for DoExecute, which reads the document from this field rather than from a
			// parameter.
			m_document = document;

			try
			{
				ApplicationCollection applications = exportPreferences.Applications[ ActionId ];
				Require.IsTrue( applications.Count > 0, string.Format( "No Application available for action : '{0}'", ActionId ), typeof( NoApplicationException ) );
				// The first application listed for the action is treated as the preferred one.
				Application preferredApplication = applications[ 0 ];
				Require.IsNotNull( preferredApplication, "preferredApplication", string.Format( "No plugin available for application : '{0}'", preferredApplication ), typeof( NoPlugInException ) );

				DoExecute( preferredApplication.PlugInId );
			}
			catch( NoPlugInException nppie )
			{
				Log.Error( string.Format( "Rule: '{0}' could not be run, reason: {1}", this.ToString(), nppie.Message ) );

				return false;
			}

			return true;
		}

		/// <summary>
		/// Execute the rule
		/// </summary>
		/// <param name="plugInId"></param>
		protected virtual void DoExecute( string plugInId )
		{
			// Document wrapper - not supposed to be null
			Sdk.IDocument document = (Sdk.IDocument)( (IAdaptable)m_document ).GetAdapter( typeof( Sdk.IDocument ) );

			// Build export context
			Sdk.IExportContext exportContext = new ExportContext( Configuration.Export.ExportAsText, null );

			// Build argument list
			ArrayList parametersList = new ArrayList( Parameters );
			// The export context always goes first, so plug-ins see it at index 0 followed by the
			// rule's own parameters.
			parametersList.Insert( 0, exportContext );

			// Execute command
			Calbelia.PlugIns.Core.Runtime.Platform.Instance.Run(
				plugInId,
				new Calbelia.PlugIns.Core.Runtime.Action( ActionId ),
				new Selection( new SelectedItem[] { new SelectedItem( document ) } ),
				(object[])parametersList.ToArray( typeof( object ) ) );
		}

		/// <summary>
		/// Validate the rule
		/// </summary>
		/// <param name="plugInRepository"></param>
		/// <returns></returns>
		public bool Validate(PlugInRepository plugInRepository )
		{
			Require.IsNotNull( plugInRepository, "plugInRepository" );

			// Try to find an automation point matching the specified action id
			foreach( AutomationPoint point in plugInRepository.AllAutomationPoints )
			{
				if( point.ActionId == ActionId )
				{
					// Stores action description for further use (appear to be more consistent than external action id)
					ActionDescription = point.ActionDescription;

					// Found one so the rule is valid
					return true;
				}
			}

			// No matching automation point has been found
			// So the rule cannot be executed and is therefore invalid
			return false;
		}

		/// <summary>
		/// Converts an array of object to a string
		/// </summary>
		/// <param name="parameters"></param>
		/// <returns></returns>
		protected string ToString( object[] parameters )
		{
			string message = "(";

			int index = 0;

			foreach( object parameter in parameters )
			{
				// The separator is omitted after the last item, so {"a","b"} gives "(a, b)" and an
				// empty array gives "()".
				message += parameter.ToString() + ( index == parameters.Length - 1 ? "" : ", " );

				index++;
			}

			message += ")";

			return message;
		}
	}
}
