namespace Calbelia.Pen.Ink.HandwrittenData
{
    using System;

    using Calbelia.Pen.Ink.Sdk;

    /// <summary>
    /// Exception for ink exceptions
    /// </summary>
    [Serializable]
    public class BusinessRuleException : InkException
    {
        /// <summary>
        /// Constructor for a new instance of the BusinessRuleException class with default properties.
        /// </summary>
        public BusinessRuleException() : base() {}

        /// <summary>
        /// Initializes a new instance of the BusinessRuleException class with a specified error message.
        /// </summary>
        /// <param name="message"></param> 
        public BusinessRuleException(string message) : base(message) {}

        /// <summary>
        /// Initializes a new instance of the BusinessRuleException class with a specified error message.
        /// </summary>
        /// <param name="message"></param> 
        /// <param name="inner"></param>
        public BusinessRuleException(string message, Exception inner) : base(message, inner) {}
    }
}
