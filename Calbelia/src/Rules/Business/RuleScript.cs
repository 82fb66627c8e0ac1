using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Scripting.Business;

namespace Calbelia.Rules.Business
{
	/// <summary>
	/// A scrip is a table of rules, each with a condition and statements to execute.
	/// </summary>
	public class RuleScript: Script
	{
        // Contains all the rules
		private RuleTable m_rules = new RuleTable();


		// ============================================================
		//	Constructors
		// ============================================================
		/// <summary>
		/// Initializes a new instance of the <see cref="RuleScript"/> class
		/// </summary>
		public RuleScript()
		{
		}

		// ============================================================
		//	Public Methods
		// ============================================================
		/// <summary>
		/// Clears the rule script definition, removing types, variables, functions
        /// and rules.
		/// </summary>
        public void Clear()
        {
            // clear what our base object has
            base.Clear();
            // Rules are cleared after the base tables. Because Clear is not virtual, a caller
            // holding this object as a Script only clears the base part.
            m_rules.Clear();
        }


		// ============================================================
		//	Properties
		// ============================================================

        /// <summary>
        /// Gets a reference to the <see cref="Rules"/> table
        /// </summary>
        public RuleTable Rules
        {
            get { return m_rules; }
        }


        // ============================================================
        //	Methods
        // ============================================================
		/// <summary>
		/// Scans the <see cref="RuleScript"/>'s <see cref="RuleTable"/> and executes
		/// the first <see cref="Rule"/> which is active and whose condition is satisified.
		/// Only 1 <see cref="Rule"/> is ever executed.  Any other <see cref="Rule"/>s whose 
		/// conditions are satisfied are ignored.
		/// </summary>
		public int Run()
		{
            // The index of the Rule which was executed.
            // Will return -1 if no Rule was executed
            int executedIdx = -1;
            // id tracks the table position, because RuleTable enumerates without indices.
            int id = 0;

            foreach (Rule rule in Rules)
            {
                if (rule.Execute())
                {
                    executedIdx = id;
                    // Evaluation stops at the first rule that ran, so rule order sets priority and
                    // later conditions are never evaluated.
                    break;
                }
                id++;
            }

            // Returns -1 when the table is empty or no active rule's condition held.
            return executedIdx;
		}
	}
}
