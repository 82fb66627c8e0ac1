/*
 * Exception type for failures in this plug-in, derived from the general plug-in exception and
 * offering the usual four constructors.
 */
namespace Calbelia.Pen.Ink.PlugIns.MyScriptNotes
{
    using System;
    using System.Runtime.Serialization;
    using Calbelia.PlugIns;

    [Serializable]
    public class MyScriptNotesPlugInException : PlugInException
    {
        public MyScriptNotesPlugInException()
        {
        }

        public MyScriptNotesPlugInException(string message)
            : base(message)
        {
        }

        public MyScriptNotesPlugInException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Needed for deserialization of this [Serializable] type; it passes the stored state to
        /// the base constructor.
        /// </summary>
        public MyScriptNotesPlugInException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
