namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// Interface for search or filtering criterion.
	/// </summary>
	public interface ICriterion
	{
		/// <summary>
		/// Tests whether the given document is matching this criterion.
		/// </summary>
		bool IsSatisfiedBy(IDocument doc);
	}

	/// <summary>
	/// Enum for download status.
	/// </summary>
	public enum DownloadStatusType
	{
		/// <summary>The document is old enough not to be new (everything is the same, after a recopy for instance).</summary>
		Old,
		/// <summary>The downloaded pages are being created as a new document.</summary>
		Creating,
		/// <summary>The downloaded pages failed to be created as a new document.</summary>
		CreationFailed,
		/// <summary>The downloaded pages were successfully created as a new document.</summary>
		New,
		/// <summary>New pages are being inserted in the already existing document.</summary>
		Updating,
		/// <summary>Pages insertion into the already existing document failed.</summary>
		UpdateFailed,
		/// <summary>The already existing document was successfully updated.</summary>
		Updated,

		// Names other projects use for the same states.
		/// <summary>Same as <see cref="New"/>.</summary>
		CreationSucceeded = New,
		/// <summary>Same as <see cref="Updated"/>.</summary>
		UpdateSucceeded = Updated,
		/// <summary>Same as <see cref="Updated"/>.</summary>
		UPDATED = Updated,
		/// <summary>Same as <see cref="Old"/>.</summary>
		NOT_STARTED = Old,
		/// <summary>Same as <see cref="Creating"/>.</summary>
		Downloading = Creating,
		/// <summary>Same as <see cref="Creating"/>.</summary>
		underConstruction = Creating,
		/// <summary>Same as <see cref="Updating"/>.</summary>
		Synchronizing = Updating,
		/// <summary>Same as <see cref="Updating"/>.</summary>
		downloadQueued = Updating,
		/// <summary>Same as <see cref="CreationFailed"/>.</summary>
		downloadFailed = CreationFailed,
		/// <summary>Same as <see cref="UpdateFailed"/>.</summary>
		downloadSuspended = UpdateFailed
	}
}
