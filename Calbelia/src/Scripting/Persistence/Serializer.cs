using Calbelia.Persistence;
using Calbelia.Scripting.Business;

namespace Calbelia.Scripting.Persistence
{
    /// <summary>
    /// Defines a number of methods that encapsulate the action needed to
    /// serialize a certain abstract rule object
    /// </summary>
    public abstract class Serializer
    {
        // The validator being used for this serialization process
        private IValidate m_validator = null;

        // ============================================================
        //	Public methods 
        // ============================================================
	
        ///<summary>
        /// Loads a rule script from a persistent source.
        ///</summary>
        ///<param name="path">Path to the file being loaded</param>
        ///<param name="script">The script to use for loading data</param>
        public abstract void Load(string path, Script script);
	
        ///<summary>
        /// Saves a rule set to a persistent source.
        ///</summary>
        ///<param name="path">Path to the file being saved</param>
        ///<param name="script">The rule script to save</param>
        public abstract void Save(string path, Script script);

        #region Getters & Setters
        /// <summary>
        /// Sets the <see cref="IValidate"/> object used when deserializing
        /// a resource. NOTE: The <see cref="Serializer"/> class does not take 
        /// ownership of the validator. If a <c>null</c> validator is used no
        /// validation will take place.
        /// </summary>
        public IValidate Validator
        {
            // Setting null turns validation off, and Validate then returns true.
            set { m_validator = value; }
        }
        #endregion

        // ============================================================
        //	Protected methods 
        // ============================================================
	
        /// <summary>
        /// Attempts to validate the resource pointed by <paramref name="path"/>
        /// using the <see cref="IValidate"/> implementation of this object, if set.
        /// If no <see cref="IValidate"/> is set then validation will
        /// be assumed successful.
        /// </summary>
        /// <param name="path">The path of the resource to be validated</param>
        /// <returns><c>true</c> if validation succeeded, <c>false</c> otherwise.</returns>
        protected bool Validate(string path)
        {
            // The default is true, so with no validator every path counts as valid.
            bool valid = true;
            if (m_validator != null)
                valid = m_validator.Validate(path);

            return valid;
        }
    }
}
