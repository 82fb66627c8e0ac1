#region Using Directives

using System;

using System.Collections;
using System.Xml.Serialization;

using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.PlugIns.Core.Runtime;


#endregion

namespace Calbelia.Pen.Ink.Download
{
	/// <summary>
	/// Collection of rules
	/// </summary>
	[XmlRoot( "RuleCollection" )]
	public partial class RuleCollection
	{
		#region Fields
		/// <summary>
		/// Internal list is copied in and out, so callers never hold a reference to it.
		/// </summary>
		private ArrayList m_rules;
		#endregion

		#region Constructors
		public RuleCollection( Rule[] rules )
		{
			Require.IsNotNull( rules, "rules" );
			m_rules = new ArrayList( rules );
		}
		#endregion

		#region Accessors
		/// <summary>
		/// Returns an empty collection
		/// </summary>
		public static RuleCollection Empty
		{
			get
			{
				return new RuleCollection();
			}
		}

		/// <summary>
		/// Accessor to list of rules
		/// </summary>
		[XmlArrayItem( ElementName = "Rule", IsNullable = true, Type = typeof( Rule ) )]
		public Rule[] Rules
		{
			get
			{
				// Returns a new array each call; editing the array does not change the collection,
				// but the Rule objects themselves are shared.
				return (Rule[])m_rules.ToArray( typeof( Rule ) );
			}
			set
			{
				Require.IsNotNull( value, "value" );

				m_rules = new ArrayList( value );
			}
		}

		/// <summary>
		/// Determines if a rule is in the collection
		/// </summary>
		/// <param name="rule"></param>
		/// <returns></returns>
		public bool Contains( Rule rule )
		{
			Require.IsNotNull( rule, "rule" );

			// Uses Rule.Equals, so this tests whether any rule has the same activity.
			return m_rules.Contains( rule );
		}

		/// <summary>
		/// Accessor to rule count
		/// </summary>
		public int Count
		{
			get
			{
				return m_rules.Count;
			}
		}

		/// <summary>
		/// Accessor to rule held by an index
		/// </summary>
		/// <param name="index">Index of the rule</param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentOutOfRangeException">Thrown if index does not exist<BR/></exception>
		public Rule this[ int index ]
		{
			get
			{
				Require.IsTrue( index >= 0, String.Format( "index: '{0}'", index ), typeof( System.ArgumentOutOfRangeException ) );
				Require.IsTrue( index < Count, String.Format( "index: '{0}', count '{1}'", index, Count ), typeof( System.ArgumentOutOfRangeException ) );

				return (Rule)m_rules[ index ];
			}
		}

		/// <summary>
		/// Accessor to the rule held by an activity
		/// </summary>
		/// <param name="activity">Detected activity</param>
		/// <returns>Rule corresponding to activity, null if not found</returns>
		public Rule this[ ActivityType activity ]
		{
			get
			{
				// Iterates a copied array, so returns the first rule with the activity or null.
				foreach( Rule rule in Rules )
				{
					if( rule.Activity == activity )
					{
						return rule;
					}
				}

				return null;
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Returns a validated rule collection
		/// </summary>
		/// <param name="plugInRepository">Plug-in repository for validation</param>
		/// <returns>True if rule collection is valid<BR/>False if at least one rule isn't valid</returns>
		public bool Validate( PlugInRepository plugInRepository )
		{
			Require.IsNotNull( plugInRepository, "plugInRepository" );

			bool ruleWasModified = false;

			// We need to clone because we modify the collection itself
			Rule[] rules = this.Rules;

			foreach( Rule rule in rules )
			{
				if( !rule.Validate( plugInRepository ) )
				{
					// Remove the rule
					rule.ActionId = "NoAction";
					ruleWasModified = true;
				}
			}

			return ruleWasModified == false;
		}

		/// <summary>
		/// Add a rule to the collection
		/// </summary>
		/// <param name="rule">Rule to add</param>
		/// <exception cref="DuplicatedRuleException">Rule already exists in collection<BR/></exception>
		public void Add( Rule rule )
		{
			Require.IsNotNull( rule, "rule" );
			// Duplicate means same activity, since Contains uses Rule.Equals.
			Require.IsFalse( Contains( rule ), String.Format( "A rule with activity: '{0}' already in collection", rule.Activity ), typeof( DuplicatedRuleException ) );

			m_rules.Add( rule );
		}

		/// <summary>
		/// Remove a rule to the collection
		/// </summary>
		/// <param name="rule">Rule to remove</param>
		/// <exception cref="NoRuleException">Rule doesn't exist in collection<BR/></exception>
		public void Remove( Rule rule )
		{
			Require.IsNotNull( rule, "rule" );
			Require.IsTrue( Contains( rule ), String.Format( "No rule with activity: '{0}' in collection", rule.Activity ), typeof( NoRuleException ) );

			// ArrayList.Remove uses Equals, so this removes the rule with the same activity even
			// if it is a different instance.
			m_rules.Remove( rule );
		}

		public void Replace( Rule rule )
		{
			Require.IsNotNull( rule, "rule" );

			// Removes any rule with the same activity so the Add below cannot throw
			// DuplicatedRuleException.
			if( Contains( rule ) )
			{
				Remove( rule );
			}

			Add( rule );
		}

		#endregion
	}
}
