#region Using Directives

using System;
using System.Runtime.Serialization;

#endregion

namespace Calbelia.Pen.Ink.PlugIns.Lfpa
{
    /// <summary>
    /// Exceptions thrown by <see cref="PlugIn"/>
    /// </summary>
    [Serializable]
    public class LfpaPlugInException : Calbelia.PlugIns.PlugInException
    {
        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        public LfpaPlugInException()
        { }

        /// <summary>
        /// Constructor
        /// </summary>
        public LfpaPlugInException(string message)
            : base(message)
        { }

        /// <summary>
        /// Constructor
        /// </summary>
        public LfpaPlugInException(string message, Exception inner)
            : base(message, inner)
        { }

        /// <summary>
        /// Constructor
        /// </summary>
        public LfpaPlugInException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        #endregion
    }
}
