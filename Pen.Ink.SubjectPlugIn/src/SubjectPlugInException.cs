/*
 * Exception raised when the Subject plugin fails to create a document from a selected item; it
 * carries the cause, and the plugin's Run method catches it and logs its message.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Calbelia.PlugIns;

namespace Calbelia.Pen.Ink.PlugIns.Subject
{
	[Serializable]
	public class SubjectPlugInException : PlugInException
	{
		#region Ctor.
		public SubjectPlugInException()
			: base()
		{}

		public SubjectPlugInException(String message)
			: base(message)
		{}

		public SubjectPlugInException(String message, Exception inner)
			: base(message, inner)
		{}

		/// <summary>
		/// Needed with the Serializable attribute so the exception can be rebuilt from serialized
		/// data.
		/// </summary>
		public SubjectPlugInException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{}
		#endregion
	}
}
