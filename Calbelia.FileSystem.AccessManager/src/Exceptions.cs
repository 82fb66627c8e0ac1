/*
 * Declares four exception types that are alike apart from their names. Each derives from
 * ApplicationException and is marked Serializable. Each also repeats the usual four constructors:
 * no arguments, a message, a message with an inner exception, and serialization data. None of them
 * adds fields or behaviour, so callers tell them apart only by their type.
 */
using System;
using System.Runtime.Serialization;

namespace Calbelia.FileSystem.AccessManager
{
	[Serializable()]
	public class NoBaseRepositoryException : ApplicationException 
	{
		public NoBaseRepositoryException() : base() {}
		public NoBaseRepositoryException(string message) : base(message) {}
		public NoBaseRepositoryException(string message, Exception innerException) : base(message, innerException) {}
		/// <summary>
		/// Deserialization calls this constructor. Without it, a Serializable exception passed
		/// across a remoting boundary could not be rebuilt on the other side.
		/// </summary>
		public NoBaseRepositoryException(SerializationInfo info, StreamingContext context) : base(info, context) {}
	}

	[Serializable()]
	public class FolderLockException : ApplicationException 
	{
		public FolderLockException() : base() {}
		public FolderLockException(string message) : base(message) {}
		public FolderLockException(string message, Exception innerException) : base(message, innerException) {}
		public FolderLockException(SerializationInfo info, StreamingContext context) : base(info, context) {}
	}

	[Serializable()]
	public class FileLockException : ApplicationException 
	{
		public FileLockException() : base() {}
		public FileLockException(string message) : base(message) {}
		public FileLockException(string message, Exception innerException) : base(message, innerException) {}
		public FileLockException(SerializationInfo info, StreamingContext context) : base(info, context) {}
	}

	[Serializable()]
	public class BadUsageException : ApplicationException 
	{
		public BadUsageException() : base() {}
		public BadUsageException(string message) : base(message) {}
		public BadUsageException(string message, Exception innerException) : base(message, innerException) {}
		public BadUsageException(SerializationInfo info, StreamingContext context) : base(info, context) {}
	}
}
