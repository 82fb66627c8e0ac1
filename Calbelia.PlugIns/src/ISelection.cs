namespace Calbelia.PlugIns
{
    /// <summary>
    /// Defines what is currently selected in the current application.
    /// </summary>
    public interface ISelection
    {
        /// <summary>
        /// Gets the currently selected items.
        /// </summary>
        ISelectedItem[] SelectedItems { get; }
    }
}
