using System.Collections;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Rules.Business
{
    /// <summary>
    /// Summary description for RuleTable.
    /// </summary>
    public class RuleTable : System.Collections.IEnumerable
    {
        // Internal table storing the rules
        private System.Collections.ArrayList m_rules = new System.Collections.ArrayList();

        // ============================================================
        //	Constructors
        // ============================================================
        /// <summary>
        /// Creates a new <see cref="RuleTable"/> instance.
        /// </summary>
        public RuleTable()
        {
            // No construction code at this time.
        }


        /// <summary>
        /// Clears the table of <see cref="Rule"/>s
        /// </summary>
        public void Clear()
        {
            // Rules are removed without being disposed or otherwise notified.
            m_rules.Clear();
        }


        /// <summary>
        /// Inserts a <see cref="Rule"/> a  certain index, shifting 
        /// following <see cref="Rule"/>s
        /// </summary>
        /// <param name="index">Index at which the <see cref="Rule"/> should be inserted</param>
        /// <param name="newRule">The <see cref="Rule"/> to insert</param>
        public void Insert(int index, Rule newRule)
        {
            // making sure a rule with the same name does not exist
            Require.IsTrue(!Exists(newRule.Description), "Rule with description \"" + newRule.Description + "\" already exists.");
            // test index range
            Require.IsTrue(index < m_rules.Count);

            // do insert
            m_rules.Insert(index, newRule);
        }

        /// <summary>
        /// Appends a new <see cref="Rule"/> to the end of the <see cref="RuleTable"/>
        /// </summary>
        /// <param name="newRule">The <see cref="Rule"/> to append</param>
        public void Append(Rule newRule)
        {
            // making sure a rule with the same name does not exist
            Require.IsTrue(!Exists(newRule.Description), "Rule with description \"" + newRule.Description + "\" already exists.");

            // do insert
            m_rules.Add(newRule);
        }

        /// <summary>
        /// Deletes the <see cref="Rule"/> at the specified index
        /// </summary>
        /// <param name="index">Index of rule to delete</param>
        public void RemoveAt(int index)
        {
            // test index range
            Require.IsTrue(index < m_rules.Count);

            // do remove
            m_rules.RemoveAt(index);
        }


        // ============================================================
        //	Properties
        // ============================================================

        /// <summary>
        /// Gets the number of <see cref="Rule"/>s in the <see cref="RuleTable"/>
        /// </summary>
        public int Count 
        {
            // This is the upper bound for the indexer and for RemoveAt.
            get { return m_rules.Count; }
        }


        /// <summary>
        /// Gets or sets the <see cref="Rule"/> located at the specified index
        /// </summary>
        public Rule this[int index]
        {
            // Out-of-range indices fail the Require contract instead of raising
            // ArgumentOutOfRangeException.
            get 
            {
                // validate index range
                Require.IsTrue(index >= 0 && index < Count);
                return (Rule) m_rules[index];
            }
            
            // The new rule may keep the description of the rule it replaces, because that slot is
            // excluded from the duplicate check.
            set 
            {
                // validate index range
                Require.IsTrue(index >= 0 && index < Count);
                // make sure the rule's description does not collide with any of the 
                // other rules (besides itself)
                Require.IsTrue(!Exists(index, value.Description), "Rule with description \"" + value.Description + "\" already exists.");
                m_rules[index] = value;
            }
        }


        #region IEnumerable Members

        /// <summary>
        /// Returns an enumerator that can iterate thru this <see cref="RuleTable"/>
        /// </summary>
        /// <returns></returns>
        public System.Collections.IEnumerator GetEnumerator()
        {
            // The live list is enumerated, so the table must not be changed during a foreach;
            // ArrayList's enumerator throws if it is.
            return m_rules.GetEnumerator();
        }

        #endregion


        /// <summary>
        ///	Determines if a certain <see cref="Rule"/> description already exists or not
        /// </summary>
        /// <param name="description">The <see cref="Rule"/>'s description to look up</param>
        /// <returns><see langword="true"/> if the description if found, <see langword="false"/> otherwise</returns>
        private bool Exists(string description)
        {
            bool exists = false;

            foreach (Rule rule in m_rules)
            {
                // The comparison is ordinal and case-sensitive, so "Rule" and "rule" count as
                // distinct descriptions. Null matches only another null.
                if (rule.Description == description)
                {
                    exists = true;
                    break;
                }
            }

            return exists;
        }


        /// <summary>
        ///	Determines if a certain <see cref="Rule"/> description already exists or not
        /// </summary>
        /// <param name="description">The <see cref="Rule"/>'s description to look up</param>
        /// /// <param name="exclusionIndex">Index which should be excluded from the search</param>
        /// <returns><see langword="true"/> if the description if found, <see langword="false"/> otherwise</returns>
        private bool Exists(int exclusionIndex, string description)
        {
            bool exists = false;
            int currentIdx = 0;
            foreach (Rule rule in m_rules)
            {
                // Skipping exclusionIndex lets a rule be replaced in place by one with the same
                // description.
                if (currentIdx != exclusionIndex && rule.Description == description)
                {
                    exists = true;
                    break;
                }
                currentIdx++;
            }

            return exists;
        }
    }
}
