/*
 * Exception raised for this plug-in's own failures, such as an empty selection, which Run catches
 * and logs. All constructors pass straight to PlugInException, including the serialization
 * constructor required by [Serializable].
 */
using System;
using System.Runtime.Serialization;

namespace Calbelia.Pen.Ink.PlugIns.TextConverter
{
    [Serializable]
    public class TextConverterPlugInException : Calbelia.PlugIns.PlugInException
    {
        public TextConverterPlugInException()
        {
        }

        public TextConverterPlugInException(string message)
            : base(message)
        {
        }

        public TextConverterPlugInException(string message, Exception inner)
            : base(message, inner)
        {
        }

        public TextConverterPlugInException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
