/*
 * Defines an abstract, serializable base exception for contract failures, plus AssertionException,
 * a concrete subclass that adds no data and passes its constructor arguments to the base.
 */
using System;
using System.Runtime.Serialization;

namespace Calbelia.Diagnostics.DesignByContract
{
    /// <summary>
    /// Summary description for DesignByContractException.
    /// </summary>
    [Serializable]
    public abstract class DesignByContractException : ApplicationException
    {
        protected DesignByContractException()
        {
        }

        protected DesignByContractException( string message ) : base( message )
        {
        }

        protected DesignByContractException( string message, Exception inner ) : base( message, inner )
        {
        }

        /// <summary>
        /// Lets a serialized exception be rebuilt; each serializable subclass, such as
        /// AssertionException, needs its own constructor that chains here.
        /// </summary>
        protected DesignByContractException( SerializationInfo info, StreamingContext context ) : base( info, context )
        {
        }

    }
        	

    /// <summary>
    /// Summary description for AssertionException.
    /// </summary>
    [Serializable]
    public class AssertionException : DesignByContractException
    {

        #region Constructors and Destructor
        public AssertionException()
        {
        }

        public AssertionException( string message ) : base( message )
        {
        }

        public AssertionException( string message, Exception inner ) : base( message, inner )
        {
        }

        protected AssertionException( SerializationInfo info, StreamingContext context ) : base( info, context )
        {
        }
        #endregion

    }
}
