/*
 * Defines a serializable exception type for the Word plug-in, deriving from PlugInException; each
 * constructor with parameters passes its arguments unchanged to the matching base constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Calbelia.Pen.Ink.PlugIns.Word
{
    [Serializable]
    public class WordPlugInException : Calbelia.PlugIns.PlugInException
    {
        public WordPlugInException()
        {
        }

        public WordPlugInException(string message)
            : base(message)
        {
        }

        public WordPlugInException(string message, Exception inner)
            : base(message, inner)
        {
        }
    
        /// <summary>
        /// Deserialization uses this constructor to rebuild the exception from serialized data,
        /// alongside the Serializable attribute.
        /// </summary>
        public WordPlugInException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
