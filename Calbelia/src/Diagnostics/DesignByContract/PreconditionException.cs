/*
 * Exception type for failed preconditions. Both Require.Fail and Assert.Fail pass
 * typeof(PreconditionException) to Check, so forced failures from either class surface as this
 * type.
 */
using System;
using System.Runtime.Serialization;

namespace Calbelia.Diagnostics.DesignByContract
{
    /// <summary>
    /// Thrown when a method precondition (Require.xxx) fails.
    /// </summary>
    [Serializable]
    public class PreconditionException : DesignByContractException
    {
        public PreconditionException() : base()
        {
        }
        public PreconditionException(string message) : base(message)
        {
        }
        public PreconditionException (string message, Exception inner) : base (message, inner)
        {
        }
         /// <summary>
         /// Deserialization constructor, which [Serializable] exceptions need so that serialized
         /// instances can be rebuilt.
         /// </summary>
         protected PreconditionException(SerializationInfo info,
            StreamingContext context) : base(info, context)
        {
        }
    }
}
