namespace Calbelia.Pen.Organizer
{
  using System;
  using System.Runtime.Serialization;

  /// <summary>
  /// The Organizer exception is not a specific type of exception, only it defines the
  /// family the other belongs.
  /// Nobody should use this exception directly.
  /// </summary>
  [Serializable]
    public abstract class OrganizerException: ApplicationException
  {
    /// <summary>OrganizerException Empty Constructor.</summary>
    protected OrganizerException() : base() {}
    /// <summary>OrganizerException Constructor with message.</summary>
    protected OrganizerException(string message) : base(message) {}
    /// <summary>OrganizerException Constructor with message and inner exception.</summary>
    protected OrganizerException(string message, Exception inner) : base(message, inner) {}
    /// <summary>OrganizerException serialization constructor.</summary>
    protected OrganizerException(SerializationInfo info, StreamingContext context) : base(info, context) {}
  }

  /// <summary>Exception to be thrown when any problem is encountered with the repository</summary>
  [Serializable]
    public class RepositoryUnavailableException : OrganizerException
  {
    /// <summary>RepositoryUnavailableException Empty Constructor.</summary>
    public RepositoryUnavailableException() : base() {}
    /// <summary>RepositoryUnavailableException Constructor with message.</summary>
    public RepositoryUnavailableException(string message) : base(message) {}
    /// <summary>RepositoryUnavailableException Constructor with message and inner exception.</summary>
    public RepositoryUnavailableException(string message, Exception inner) : base(message, inner) {}
    /// <summary>RepositoryUnavailableException serialization constructor.</summary>
    protected RepositoryUnavailableException(SerializationInfo info, StreamingContext context) : base(info, context) {}
  }

  /// <summary>Exception to be thrown when a document name is rejected</summary>
  [Serializable]
    public class InvalidDocumentNameException : OrganizerException
  {
    /// <summary>InvalidDocumentNameException Empty Constructor.</summary>
    public InvalidDocumentNameException() : base() {}
    /// <summary>InvalidDocumentNameException Constructor with message.</summary>
    public InvalidDocumentNameException(string message) : base(message) {}
    /// <summary>InvalidDocumentNameException Constructor with message and inner exception.</summary>
    public InvalidDocumentNameException(string message, Exception inner) : base(message, inner) {}
    /// <summary>InvalidDocumentNameException serialization constructor.</summary>
    protected InvalidDocumentNameException(SerializationInfo info, StreamingContext context) : base(info, context) {}
  }
}
