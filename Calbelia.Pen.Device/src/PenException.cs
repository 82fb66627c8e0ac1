using System;
using System.Runtime.Serialization;
using Calbelia.Pen.Lpls;

namespace Calbelia.Pen.Device
{
	/// <summary>
	/// PenException is an exception class that handles errors across the MDI layer.
	/// </summary>
	[Serializable]
	public class PenException : System.ApplicationException
	{
		/// <summary>
		/// Empty default constructor.
		/// </summary>
		public PenException() {}

		/// <summary>
		/// Constructor allowing a message string to be attached with the exception.
		/// </summary>
		public PenException(string message): base(message) {}

		/// <summary>
		/// Constructor 
		/// </summary>
		/// <param name="message"></param>
		/// <param name="innerException"></param>
		public PenException(string message, Exception innerException): base(message, innerException) {}
		
		/// <summary>
		/// This constructor is needed for serialization.
		/// </summary>
		public PenException(SerializationInfo info, StreamingContext context): base(info, context) {}
	}

	/// <summary>
	/// PenNotAvailableException is an exception class thrown in MDI layer when the
	/// pen is not docked or busy with a firmware update.
	/// </summary>
	[Serializable]
	public partial class PenNotAvailableException : System.ApplicationException
	{
		/// <summary>
		/// Empty default constructor.
		/// </summary>
		public PenNotAvailableException() {}

		/// <summary>
		/// Constructor allowing a message string to be attached with the exception.
		/// </summary>
		public PenNotAvailableException(string message): base (message) {}

		/// <summary>
		/// Constructor 
		/// </summary>
		/// <param name="message"></param>
		/// <param name="innerException"></param>
		public PenNotAvailableException(string message, Exception innerException): base(message, innerException) {}

		/// <summary>
		/// This constructor is needed for serialization.
		/// </summary>
		public PenNotAvailableException(SerializationInfo info, StreamingContext context): base(info, context) {}

		/// <summary>
		/// Convenience property to ascertain the reason why the pen is not
		/// available for the requested operation.
		/// </summary>
		public PenNotAvailableReason Reason
		{
			get
			{
				// LplsError is declared in PenNotAvailableException.LplsError.cs. Reason maps only its InactivePen and
				// PenLocked values.
				switch (LplsError)
				{
					// InactivePen is reported to callers as PenNotConnected.
					case ErrorCode.InactivePen:
						return PenNotAvailableReason.PenNotConnected;

					// PenLocked keeps the same name in PenNotAvailableReason.
					case ErrorCode.PenLocked:
						return PenNotAvailableReason.PenLocked;
                }
				// Any other error code, including the default one left by the parameterless
				// constructors, makes this getter throw. Callers reading Reason must be ready for
				// that exception.
				throw new NotImplementedException("unknown reason");
			}
		}
	}

	/// <summary>
	/// PasswordException is a base class for all exceptions thrown
	/// by <see cref="IPen.SetPassword(string,string)" /> and 
	/// <see cref="IPen.RemovePassword(string)"/> methods.
	/// </summary>
	[Serializable]
	public class PasswordException : System.ApplicationException
	{
		/// <summary>
		/// Empty default constructor.
		/// </summary>
		public PasswordException() {}

		/// <summary>
		/// Constructor allowing a message string to be attached with the exception.
		/// </summary>
		public PasswordException(string message): base (message) {}

		/// <summary>
		/// Constructor 
		/// </summary>
		/// <param name="message"></param>
		/// <param name="innerException"></param>
		public PasswordException(string message, Exception innerException): 
            base(message, innerException) {}

		/// <summary>
		/// This constructor is needed for serialization.
		/// </summary>
		public PasswordException(SerializationInfo info, StreamingContext context): 
            base(info, context) {}
	}
    
	/// <summary>
	/// InvalidPasswordException is an exception thrown
	/// by <see cref="IPen.SetPassword(string,string)" /> and 
	/// <see cref="IPen.RemovePassword(string)"/> when the password is 
	/// incorrect.
	/// </summary>
	[Serializable]
	public class InvalidPasswordException : PasswordException
	{
		/// <summary>
		/// Empty default constructor.
		/// </summary>
		public InvalidPasswordException() {}

		/// <summary>
		/// Constructor allowing a message string to be attached with the exception.
		/// </summary>
		public InvalidPasswordException(string message): base (message) {}

		/// <summary>
		/// Constructor 
		/// </summary>
		/// <param name="message"></param>
		/// <param name="innerException"></param>
		public InvalidPasswordException(string message, Exception innerException): 
			base(message, innerException) {}

		/// <summary>
		/// This constructor is needed for serialization.
		/// </summary>
		public InvalidPasswordException(SerializationInfo info, StreamingContext context): 
			base(info, context) {}
	}

	/// <summary>
	/// PasswordChangeException is an exception class thrown in MDIExpress layer 
    /// when the there is 
	/// an error while attempting to change the password.
	/// </summary>
	[Serializable]
	public class PasswordChangeException : System.ApplicationException
	{
		/// <summary>
		/// Empty default constructor.
		/// </summary>
		public PasswordChangeException() {}

		/// <summary>
		/// Constructor allowing a message string to be attached with the exception.
		/// </summary>
		public PasswordChangeException(string message): base (message) {}

		/// <summary>
		/// Constructor 
		/// </summary>
		/// <param name="message"></param>
		/// <param name="innerException"></param>
		public PasswordChangeException(string message, Exception innerException): 
            base(message, innerException) {}

		/// <summary>
		/// This constructor is needed for serialization.
		/// </summary>
		public PasswordChangeException(SerializationInfo info, StreamingContext context): 
            base(info, context) {}
	}

    /// <summary>
	/// PasswordRemoveException is an exception class thrown in MDIExpress layer 
	/// when the there is 
	/// an error while attempting to remove the password.
	/// </summary>
	[Serializable]
	public class PasswordRemoveException : System.ApplicationException
	{
		/// <summary>
		/// Empty default constructor.
		/// </summary>
		public PasswordRemoveException() {}

		/// <summary>
		/// Constructor allowing a message string to be attached with the exception.
		/// </summary>
		public PasswordRemoveException(string message): base (message) {}

		/// <summary>
		/// Constructor 
		/// </summary>
		/// <param name="message"></param>
		/// <param name="innerException"></param>
		public PasswordRemoveException(string message, Exception innerException): 
			base(message, innerException) {}

		/// <summary>
		/// This constructor is needed for serialization.
		/// </summary>
		public PasswordRemoveException(SerializationInfo info, StreamingContext context): 
			base(info, context) {}
	}

    /// <summary>
	/// PasswordCanceledException is an exception class thrown in MDIExpress layer 
	/// when the operation to remove password has been explicitly cancelled, either 
	/// by the user, or programmatically.
	/// </summary>
	[Serializable]
	public class PasswordCanceledException : System.ApplicationException
	{
		/// <summary>
		/// Empty default constructor.
		/// </summary>
		public PasswordCanceledException() {}

		/// <summary>
		/// Constructor allowing a message string to be attached with the exception.
		/// </summary>
		public PasswordCanceledException(string message): base (message) {}

		/// <summary>
		/// Constructor 
		/// </summary>
		/// <param name="message"></param>
		/// <param name="innerException"></param>
		public PasswordCanceledException(string message, Exception innerException): 
			base(message, innerException) {}

		/// <summary>
		/// This constructor is needed for serialization.
		/// </summary>
		public PasswordCanceledException(SerializationInfo info, StreamingContext context): 
			base(info, context) {}
	}
}
