using System;
using Calbelia.Scripting.Business;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Rules.Business
{
	/// <summary>
	/// A generic rule. A rule has a condition and a set of associated 
	/// statements. A rule is executed by calling the <see cref="IVerifiable.IsSatisfied"/> method 
	/// on the rule's condition. If the condition returns true, then all the 
	/// rule's statements are executed.
	/// </summary>
	public sealed class Rule: ICloneable
	{
        // Rule description
        private string m_description;
		
        // Whether this rule is active or not
        private bool m_isActive;

        // Rule Condition
		private IVerifiable m_condition;

        // Statements table
		private StatementTable m_statements = new StatementTable();


		// ============================================================
		//	Constructors
		// ============================================================
		/// <summary>
		/// Initializes a new <see cref="Rule"/> with the specified 
		/// description, activation status, condition and statements
		/// </summary>
		/// <param name="description"><see cref="Rule"/> description</param>
		/// <param name="isActive"><see cref="Rule"/> activation status</param>
		/// <param name="condition">The <see cref="Rule"/>'s condition</param>
		/// <param name="statements">The <see cref="Rule"/>'s statements</param>
		public Rule(string description, bool isActive, IVerifiable condition, 
					Statement[] statements)
		{
			// Assigning through the properties means the condition passes through its cloning
			// setter.
			Description = description;
			IsActive = isActive;
			// The condition must implement ICloneable, and a null condition throws here.
			// Statements must not be null, or the loop below throws.
			Condition = condition;
			
			// Add all the statements into the table.
            foreach (Statement statement in statements)
                m_statements.Add(statement);
        }

        // ============================================================
        //	ICloneable implementation
        // ============================================================

        /// <summary>
        /// Creates a deep copy (everything but the description and activation status 
        /// is \"cloned\") of this <see cref="Rule"/> object and returns it
        /// </summary>
        /// <returns>A copy of this object</returns>
        object ICloneable.Clone() 
        {
            // clone condition
            IVerifiable propCondition = (IVerifiable) ((ICloneable) (this.Condition)).Clone();

            // clone statements
            Statement[] propStatements = new Statement[m_statements.Count];
            // The copies keep table order, so the clone runs its statements in the same sequence.
            int count = 0;
            
            foreach(Statement statement in m_statements) {
                // Every statement must implement ICloneable, or the cast throws.
                propStatements[count] = (Statement) ((ICloneable) statement).Clone();
                count++;
            }
            
            // return this new object
            return new Rule(Description, IsActive, propCondition, propStatements);
        }


		// ============================================================
		//	Properties
		// ============================================================
		
        /// <summary>
        /// Gets or sets the <see cref="Rule"/>'s condition
        /// </summary>
		public IVerifiable Condition 
		{
			// Always stores a clone to prevent the object to be 
			// hacked from the outside
			get { return m_condition; }
			// The rule keeps its own copy, so later changes to the caller's object do not affect
			// it. The getter, however, returns the stored instance itself.
			set { m_condition = (IVerifiable) ((ICloneable) value).Clone(); }
		}

		/// <summary>
		/// Gets the <see cref="Rule"/>'s <see cref="Statement"/>s
		/// </summary>
		public StatementTable Statements
		{
			// This returns the live table, so callers can add or remove statements directly.
			get { return m_statements; }
		}

		/// <summary>
		/// Gets or sets the <see cref="Rule"/>'s description
		/// </summary>
		public string Description 
		{
			get { return m_description; }
			// The setter does no uniqueness check. Renaming a rule already held in a RuleTable can
			// produce duplicate descriptions there.
			set { m_description = value; }
		}

        /// <summary>
        /// Sets a new description of the <see cref="Rule"/>
        /// </summary>
        /// <param name="newDescription">The new description for the <see cref="Rule"/></param>
        internal void SetDescription(string newDescription)
        {
            m_description = newDescription;
        }

        /// <summary>
		/// Gets or sets the <see cref="Rule"/>'s activation status
		/// </summary>
		public bool IsActive 
		{
			get { return m_isActive; }
			set { m_isActive = value; }
		}


		// ============================================================
		//	Methods
		// ============================================================
		/// <summary>
		/// Executes the <see cref="Rule"/> if its <see cref="Condition"/> 
		/// is satisfied
		/// </summary>
		internal bool Execute()
		{
            bool executed = false;

			// An inactive rule never evaluates its condition, so the condition's side effects are
			// skipped too.
			if (IsActive && m_condition.IsSatisfied())
			{
				foreach (Statement s in m_statements)
					s.Execute();
				
                // The result is true whenever the condition held, even if there were no
                // statements. RuleScript.Run relies on this to stop scanning.
                executed = true;
			}

            return executed;
		}
	}
}
