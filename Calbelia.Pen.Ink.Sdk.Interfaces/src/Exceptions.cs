using System;
using System.Runtime.Serialization;
using System.IO;

namespace Calbelia.Pen.Ink.Sdk
{
	/// <summary>Base class for all InkSdk exceptions.</summary>
	[Serializable]
	public abstract class InkException : ApplicationException
	{
		#region constructors
		/// <summary>Default constructor.</summary>
		protected InkException()
		{}

		/// <summary>Constructor specifying an explicit exception message.</summary>
		/// <param name="message">Error message that explains the reason for the exception.</param>
		protected InkException(string message): base(message)
		{}

		/// <summary>Constructor specifying an explicit exception message and an inner exception object.</summary>
		/// <param name="message">Error message that explains the reason for the exception.</param>
		/// <param name="inner">Exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that handles the inner exception.</param>
		protected InkException(string message, Exception inner): base(message, inner )
		{}

		/// <summary>Constructor specifying an explicit serialization info and streaming context.</summary>
		/// <param name="info">The object that holds the serialized object data.</param>
		/// <param name="context">The contextual information about the source or destination.</param>
		protected InkException(SerializationInfo info, StreamingContext context): base(info, context)
		{}
		#endregion
	}



	/// <summary>Exception reporting an error that occurred when loading a .pen file.</summary>
    [Serializable]
	public class PenFileLoadException: FileLoadException
	{
		#region constructors
		/// <summary>Default constructor.</summary>
		public PenFileLoadException(): base()
		{}

		/// <summary>Constructor specifying an explicit exception message.</summary>
		/// <param name="message">Error message that explains the reason for the exception.</param>
		public PenFileLoadException(string message): base(message)
		{}

		/// <summary>Constructor specifying an explicit exception message and an inner exception object.</summary>
		/// <param name="message">Error message that explains the reason for the exception.</param>
		/// <param name="inner">Exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that handles the inner exception.</param>
		public PenFileLoadException(string message, Exception inner): base(message, inner)
		{}

		/// <summary>Constructor specifying an explicit exception message and .pen file full name.</summary>
		/// <param name="message">Error message that explains the reason for the exception.</param>
		/// <param name="filePath">Absolute path to the .pen file causing this exception.</param>
		public PenFileLoadException(string message, string filePath): base(message, filePath)
		{}

		/// <summary>Constructor specifying an explicit exception message, .pen file full name and an inner exception object.</summary>
		/// <param name="message">Error message that explains the reason for the exception.</param>
		/// <param name="filePath">Absolute path to the .pen file causing this exception.</param>
		/// <param name="inner">Exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that handles the inner exception.</param>
		public PenFileLoadException(string message, string filePath, Exception inner): base(message, filePath, inner)
		{}
		#endregion
	}

	/// <summary>Exception reporting an error that occurred when loading an invalid version .pen file.</summary>
    [Serializable]
	public class InvalidVersionPenFileLoadException: PenFileLoadException
	{
		#region non-public fields
		/// <summary>
		/// This starts as an empty string, but the only constructor always overwrites it with the
		/// version it is given, which can be null.
		/// </summary>
		private string m_version = string.Empty;
		#endregion

		#region constructors
		/// <summary>Constructor specifying .pen file full name and invalid version string.</summary>
		/// <param name="fileName">Name of the file containing the invalid version.</param>
		/// <param name="version">Invalid version corresponding to a .pen file.</param>
		public InvalidVersionPenFileLoadException(string fileName, string version): base("The version '" + version + "' of file \"" + fileName + "\" is not supported.", fileName)
		{
			// The file name goes to FileLoadException through base(message, filePath), so it is
			// read back from the inherited FileName property. Only the version needs a field of
			// its own. A null version still builds a message, because C# concatenation treats null
			// as an empty string.
			m_version = version;
		}
		#endregion

		#region non-public properties
		/// <summary>The invalid .pen file version.</summary>
		public string Version
		{
			// This is the version string exactly as it was passed in. It is the same text that
			// appears in the message between single quotes.
			get { return m_version; }
		}
		#endregion
	}

	/// <summary>Exception reporting an error that occurred when saving a pen.</summary>
	public class PenFileSaveException : InkException
	{
		/// <summary>
		/// Save errors derive from InkException rather than FileLoadException, so this class keeps
		/// its own path field. It stays an empty string, not null, when a constructor without a
		/// path is used.
		/// </summary>
		private string m_filePath = string.Empty;

		/// <summary>Default constructor.</summary>
		public PenFileSaveException()
		{}

		/// <summary>Constructor specifying an explicit exception message.</summary>
		/// <param name="message">Error message that explains the reason for the exception.</param>
		public PenFileSaveException(string message): base(message)
		{}

		/// <summary>Constructor specifying an explicit exception message and an inner exception object.</summary>
		/// <param name="message">Error message that explains the reason for the exception.</param>
		/// <param name="inner">Exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that handles the inner exception.</param>
		public PenFileSaveException(string message, Exception inner): base(message, inner)
		{}

		/// <summary>Constructor specifying an explicit exception message and .pen file full name.</summary>
		/// <param name="message">Error message that explains the reason for the exception.</param>
		/// <param name="filePath">Absolute path to the .pen file causing this exception.</param>
		public PenFileSaveException(string message, string filePath): base(message)
		{
			// The path is stored as given. A null argument replaces the empty default, so FilePath
			// can then return null.
			m_filePath = filePath;
		}

		/// <summary>Constructor specifying an explicit exception message, .pen file full name and an inner exception object.</summary>
		/// <param name="message">Error message that explains the reason for the exception.</param>
		/// <param name="filePath">Absolute path to the .pen file causing this exception.</param>
		/// <param name="inner">Exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that handles the inner exception.</param>
		public PenFileSaveException(string message, string filePath, Exception inner): base(message, inner)
		{
			// This works the same as the two-string constructor: the path is stored as given, and
			// the inner exception goes on to InkException.
			m_filePath = filePath;
		}

		/// <summary>The .pen file full name.</summary>
		public string FilePath
		{
			// This returns an empty string for exceptions built with the default, message-only or
			// message-and-inner constructors.
			get { return m_filePath; }
		}
	}

	/// <summary>Exception reporting an error that occurred when saving an invalid version pen.</summary>
    [Serializable]
	public class InvalidVersionPenFileSaveException : PenFileSaveException
	{
		#region non-public fields
		/// <summary>
		/// This starts as an empty string, but the only constructor always overwrites it with the
		/// version it is given, which can be null.
		/// </summary>
		private string m_version = string.Empty;
		#endregion

		#region constructors

		/// <summary>Constructor specifying .pen file full name and invalid version string.</summary>
		/// <param name="fileName">Name of the file containing the invalid version.</param>
		/// <param name="version">Invalid version corresponding to a .pen file.</param>
		public InvalidVersionPenFileSaveException(string fileName, string version): base("The version '" + version + "' of file \"" + fileName + "\" is not supported.", fileName)
		{
			// The file name reaches the base constructor as its filePath, so FilePath on this
			// exception returns that name. The version is kept here as a separate value so callers
			// can read it without parsing the message.
			m_version = version;
		}
		#endregion

		#region non-public properties
		/// <summary>The invalid .pen file version.</summary>
		public string Version
		{
			// This is the version string exactly as it was passed in. It is the same text that
			// appears in the message between single quotes.
			get { return m_version; }
		}
		#endregion
	}

	/// <summary>Exception reporting an error that occurred when the content of a live ink user data is not xml compliant.</summary>
	[Serializable]
	public class NotXmlCompliantPrivateDataException : InkException
	{
		/// <summary>Default constructor.</summary>
		public NotXmlCompliantPrivateDataException(): base()
		{}
		
		/// <summary>Constructor specifying an explicit exception message.</summary>
		/// <param name="message">Error message that explains the reason for the exception.</param>
		public NotXmlCompliantPrivateDataException(string message): base(message)
		{}
		
		/// <summary>Constructor specifying an explicit exception message and an inner exception object.</summary>
		/// <param name="message">Error message that explains the reason for the exception.</param>
		/// <param name="innerException">Exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that handles the inner exception.</param>
		public NotXmlCompliantPrivateDataException(string message, Exception innerException): base(message, innerException)
		{}

		/// <summary>Constructor specifying an explicit serialization info and streaming context.</summary>
		/// <param name="info">The object that holds the serialized object data.</param>
		/// <param name="context">The contextual information about the source or destination.</param>
		public NotXmlCompliantPrivateDataException(SerializationInfo info, StreamingContext context): base(info, context)
		{}
	}
}
