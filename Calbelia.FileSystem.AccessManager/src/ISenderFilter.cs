namespace Calbelia.FileSystem.AccessManager
{
	/// <summary>
    /// Interface for filtering some unwanted clients<br/>
	/// </summary>
    public interface ISenderFilter
    {
        /// <summary>
        /// Returns true to keep notices caused by this sender, false to drop them.
        /// </summary>
        bool Accept(SenderId senderId);
    }
}
