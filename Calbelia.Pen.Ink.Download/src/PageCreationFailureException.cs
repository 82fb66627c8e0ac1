using System;
using System.Runtime.Serialization;

namespace Calbelia.Pen.Ink.Download
{
	/// <summary>
    /// Exception raised when a page creation failure occurs.
	/// </summary>
	[Serializable()]
    public class PageCreationFailureException :
        ApplicationException
	{
		#region Constructor

		/// <summary>
        /// PageCreationFailureException constructor.
		/// </summary>
        public PageCreationFailureException()
		{
        }

		/// <summary>
        /// PageCreationFailureException constructor.
		/// </summary>
		/// <param name="message">The exception message.</param>
        public PageCreationFailureException(string message)
			: base(message)
		{
		}

		/// <summary>
        /// PageCreationFailureException constructor.
		/// </summary>
		/// <param name="message">The exception message.</param>
		/// <param name="innerException">The inner exception.</param>
        public PageCreationFailureException(string message,
			Exception innerException) :
			base(message, innerException)
		{
		}

		/// <summary>
        /// PageCreationFailureException constructor.
		/// </summary>
		/// <param name="info">A SerializationInfo variable.</param>
		/// <param name="context">A StreamingContext variable.</param>
        public PageCreationFailureException(SerializationInfo info,
			StreamingContext context) : base(info, context)
		{
		}
		#endregion
	}
}
