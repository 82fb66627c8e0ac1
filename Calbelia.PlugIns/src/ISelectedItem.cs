namespace Calbelia.PlugIns
{
    /// <summary>
    /// Defines an item selected in the current application.
    /// </summary>
    public interface ISelectedItem
    {
        /// <summary>
        /// Gets the content of the selected item.
        /// </summary>
        object Object { get; }

        /// <summary>
        /// Gets the parameters associated with the selected item.
        /// </summary>
        object[] Parameters { get; }
    }
}
