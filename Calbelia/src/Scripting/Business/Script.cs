using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Scripting.Business
{
	/// <summary>
	/// A script is composed of rules which are composed of conditions and 
	/// statements. 
	/// </summary>
	public class Script
	{
        /// <summary>
        /// An object factory which can be used to create instances of any
        /// type defined in a rule file, used to reference value objects in
        /// variables.
        /// </summary>
        protected CustomTypeObjectFactory   m_objectFactory = new CustomTypeObjectFactory();

        /// <summary> The script's variable table</summary>
        private VariableTable               m_variables = new VariableTable();

        /// <summary> The script's function table</summary>
        private FunctionTable               m_functions = new FunctionTable();

		// ============================================================
		//	Constructors
		// ============================================================
		/// <summary>
		/// Initializes a new instance of the <see cref="Script"/> class
		/// </summary>
		public Script()
		{
		}

		// ============================================================
		//	Public Methods
		// ============================================================
		/// <summary>
		/// Clears the rule script definition, removing types, variables and functions
		/// </summary>
        public void Clear()
        {
            // The base part keeps no rule table of its own, so RuleScript clears its rules
            // separately.
            Variables.Clear();
            Functions.Clear();
            Types.Clear();
        }

        // ============================================================
        //	Properties
        // ============================================================

        /// <summary>
        /// Gets a reference to the <see cref="Types"/> factory
        /// </summary>
        public CustomTypeObjectFactory Types 
        {
            // Returns the shared factory instance, not a copy, so types registered through it
            // belong to this script.
            get { return m_objectFactory; }
        }

		/// <summary>
		/// Gets a reference to the <see cref="Variables"/> table
		/// </summary>
		public VariableTable Variables
		{
			// This returns the live table, so callers change the script's variables directly.
			get { return m_variables; }
		}

        /// <summary>
        /// Gets a reference to the <see cref="Functions"/> table
        /// </summary>
        public FunctionTable Functions
        {
            // This returns the live table, so callers change the script's functions directly.
            get { return m_functions; }
        }
	}
}
