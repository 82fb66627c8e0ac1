using System;
using System.Runtime.Serialization;
using Calbelia.PlugIns;

namespace Calbelia.Pen.Ink.PlugIns.PostIt
{
	/// <summary>
	/// Exception raised by the PostIt plug-in.
	/// </summary>
	[Serializable]
	public class PostItPlugInException : PlugInException
	{
		/// <summary />
		public PostItPlugInException()
		{
		}

		/// <summary />
    	public PostItPlugInException(string message) : base(message)
      	{
		}

		/// <summary />
		public PostItPlugInException(string message, Exception inner) : base(message, inner)
		{
		}

		/// <summary />
		public PostItPlugInException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
