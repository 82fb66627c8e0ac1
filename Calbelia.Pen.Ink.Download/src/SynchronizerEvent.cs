namespace Calbelia.Pen.Ink.Download
{
	/// <summary>
	/// Repesents the set of SynchronizerProxy events.
	/// </summary>
    public enum SynchronizerEvent
	{
		/// <summary>
        /// Indicates when the new document set is available.
		/// </summary>
		NewDocumentSet
    }

    /// <summary>
    /// The document set event,
    /// </summary>
    public enum DocumentSetEvent
	{
		/// <summary>
		/// Indicates when the document set has been updated with new
		/// information.
		/// </summary>
		Updated,

		/// <summary>
		/// Indicates when an individual document in the document set
		/// is complete.
		/// </summary>
		DocumentCompleted,

		/// <summary>
		/// Indicates when to whole document set is complete.
		/// </summary>
		Completed
    }
}
