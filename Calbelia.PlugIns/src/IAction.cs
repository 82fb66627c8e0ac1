namespace Calbelia.PlugIns
{
    /// <summary>
    /// Defines an interface to an application feature available to a plug-in.
    /// </summary>
    public interface IAction
    {
        /// <summary>
        /// Gets the Id of this action.
        /// </summary>
        string Id { get; }
    }
}
