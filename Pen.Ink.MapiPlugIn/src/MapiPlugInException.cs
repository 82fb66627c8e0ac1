using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Calbelia.PlugIns;

namespace Calbelia.Pen.Ink.PlugIns.Mapi
{
	/// <summary>
	/// The exception thrown by the MAPI Plug-In.
	/// </summary>
	[Serializable]
    public class MapiPlugInException : PlugInException
	{
		/// <summary>
		/// Creates a new instance.
		/// </summary>
		public MapiPlugInException() : base()
		{
		}

		/// <summary>
		/// Creates a new instance.
		/// </summary>
		public MapiPlugInException(string message) : base(message)
		{
		}

		/// <summary>
		/// Creates a new instance.
		/// </summary>
		public MapiPlugInException(string message, Exception inner) : base(message, inner)
		{
		}
		
		/// <summary>
		/// Creates a new instance.
		/// </summary>
		public MapiPlugInException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
