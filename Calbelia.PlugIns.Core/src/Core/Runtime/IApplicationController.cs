using Calbelia.PlugIns.Core.Runtime.Metadata;

namespace Calbelia.PlugIns.Core.Runtime
{
    /// <summary>
    /// Common interface for application controllers to be used in the Platform mechanism.
    /// </summary>
    public interface IApplicationController
    {
        /// <summary>
        /// Register a component to the controller.
        /// </summary>
        void Register(IConfigurer configurer);

        /// <summary>
        /// Current selection.
        /// </summary>
        ISelection Selection { get; }

        /// <summary>
        /// Returns the parameters associated with specified action.
        /// </summary>
        /// <param name="action">Action whose parameters are requested.</param>
        /// <returns>The requested parameter array.</returns>
        object[] GetParameters(IAction action);
    }
}
