using System;
using System.Runtime.Serialization;

namespace Calbelia.Pen.Ink.Download
{
	/// <summary>
    /// Exception raised when an area creation failure occurs.
	/// </summary>
	[Serializable()]
    public class AreaCreationFailureException :
        ApplicationException
	{
		#region Constructor

		/// <summary>
        /// AreaCreationFailureException constructor.
		/// </summary>
        public AreaCreationFailureException()
		{
        }

		/// <summary>
        /// AreaCreationFailureException constructor.
		/// </summary>
		/// <param name="message">The exception message.</param>
        public AreaCreationFailureException(string message)
			: base(message)
		{
		}

		/// <summary>
        /// AreaCreationFailureException constructor.
		/// </summary>
		/// <param name="message">The exception message.</param>
		/// <param name="innerException">The inner exception.</param>
        public AreaCreationFailureException(string message,
			Exception innerException) :
			base(message, innerException)
		{
		}

		/// <summary>
        /// AreaCreationFailureException constructor.
		/// </summary>
		/// <param name="info">A SerializationInfo variable.</param>
		/// <param name="context">A StreamingContext variable.</param>
        public AreaCreationFailureException(SerializationInfo info,
			StreamingContext context) : base(info, context)
		{
		}
		#endregion
	}
}
