/*
 * Exception thrown by the Outlook plug-in, such as when Outlook is not installed; Run catches and
 * logs it.
 */
using System;
using System.Runtime.Serialization;
using Calbelia.PlugIns;

namespace Calbelia.Pen.Ink.PlugIns.Outlook
{
	[Serializable]
	public class OutlookPlugInException : PlugInException
	{
		#region Public Members

		public OutlookPlugInException() 
		{
		}

		public OutlookPlugInException(string message) 
			: base(message)
		{
		}

		public OutlookPlugInException(string message, Exception inner) 
			: base(message, inner)
		{
		}

		public OutlookPlugInException(SerializationInfo info, StreamingContext context) 
			: base(info, context)
		{
		}

		#endregion
	}
}
