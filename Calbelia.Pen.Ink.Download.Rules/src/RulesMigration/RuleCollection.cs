/*
 * Holds migration rules as an XML-serializable list, which RulesMigration.RuleCollectionSerializer
 * loads and RulesConverter reads through Rules.
 */
#region Using Directives

using System.Collections;
using System.Xml.Serialization;

using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Log;

#endregion

namespace Calbelia.Pen.Ink.Download.RulesMigration
{
	/// <summary>
	/// Collection of rules
	/// </summary>
	[XmlRoot( "RuleCollection" )]
	public class RuleCollection
	{
		#region Fields
		private ArrayList m_rules;
		#endregion

		/// <summary>
		/// Accessor to list of rules
		/// </summary>
		[ XmlArray]
		[ XmlArrayItem( ElementName = "Rule", IsNullable = true, Type = typeof(Rule) ) ]
		public Rule[] Rules
		{
			get
			{
				// Builds a new array on each call, so editing the returned array leaves the
				// collection unchanged.
				return (Rule[])m_rules.ToArray( typeof( Rule ) );
			}
			set
			{
				// Copies the given array into a fresh list, so later changes to that array do not
				// reach the collection.
				m_rules = new ArrayList( value );
			}
		}

		public RuleCollection()
		{
			// Starts empty; XmlSerializer also needs this parameterless constructor.
			m_rules = new ArrayList();
		}

		public void Add( Rule rule )
		{
			Require.IsNotNull( rule, "rule" );

			// Duplicates are not checked, so the same rule can be added twice.
			m_rules.Add( rule );
		}
	}
}
