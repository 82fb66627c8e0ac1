using System;
using System.Runtime.Serialization;

namespace Calbelia.Pen.Ink.Download
{
	/// <summary>
    /// Exception raised when a document update failure occurs.
	/// </summary>
	[Serializable()]
    public class DocumentUpdateFailureException :
        ApplicationException
	{
		/// <summary>
		/// Starts as an empty string, so readers see empty rather than null unless the
		/// message-and-backup-path constructor replaces it.
		/// </summary>
		public string BackupPath = string.Empty;
		#region Constructor

		/// <summary>
        /// DocumentUpdateFailureException constructor.
		/// </summary>
        public DocumentUpdateFailureException()
		{
        }

		/// <summary>
        /// DocumentUpdateFailureException constructor.
		/// </summary>
		/// <param name="message">The exception message.</param>
        public DocumentUpdateFailureException(string message)
			: base(message)
		{
		}

		/// <summary>
        /// DocumentUpdateFailureException constructor.
		/// </summary>
		/// <param name="message">The exception message.</param>
		/// <param name="backupPath">The backup path.</param>
		public DocumentUpdateFailureException(string message, string backupPath)
			: base(message)
		{
            // This is the only constructor that sets BackupPath; a null argument here overrides
            // the empty default with null.
            this.BackupPath = backupPath;
		}

		/// <summary>
        /// DocumentUpdateFailureException constructor.
		/// </summary>
		/// <param name="message">The exception message.</param>
		/// <param name="innerException">The inner exception.</param>
        public DocumentUpdateFailureException(string message,
			Exception innerException) :
			base(message, innerException)
		{
		}

		/// <summary>
        /// DocumentUpdateFailureException constructor.
		/// </summary>
		/// <param name="info">A SerializationInfo variable.</param>
		/// <param name="context">A StreamingContext variable.</param>
        public DocumentUpdateFailureException(SerializationInfo info,
			StreamingContext context) : base(info, context)
		{
			foreach (SerializationEntry entry in info)
			{
				if (entry.Name == "BackupPath")
				{
					this.BackupPath = (string)entry.Value;
				}
			}
		}

		/// <summary>
		/// Stores the exception data, including the backup path.
		/// </summary>
		/// <param name="info">A SerializationInfo variable.</param>
		/// <param name="context">A StreamingContext variable.</param>
		public override void GetObjectData(SerializationInfo info,
			StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("BackupPath", this.BackupPath);
		}
		#endregion
	}
}
