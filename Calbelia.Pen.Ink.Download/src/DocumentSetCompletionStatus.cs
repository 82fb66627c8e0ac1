namespace Calbelia.Pen.Ink.Download
{
    /// <summary>
    /// The document set completion status.
    /// </summary>
    public enum DocumentSetCompletionStatus
    {
        /// <summary>
        /// The document set completed successfully.
        /// </summary>
        Success,

        /// <summary>
        /// The document set completed, but users canceled.
        /// </summary>
        Canceled
    }
}
