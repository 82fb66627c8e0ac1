namespace Calbelia.PlugIns
{
    using System;

    /// <summary>
    /// Interface for plug-in implementations.
    /// </summary>
    /// <remarks>
    /// A plug-in is loaded when some module in the application loads plug-ins.  The general steps controlling the initalization of a plug-in are:
    ///     1) The plug-in is instantiated.
    ///     2) The <b>Init</b> method is called.  The plug-in should perform any startup operations at this point.
    ///     3) As the state of the application changes, the plug-in will get notified via <b>SelectionChanged</b>.
    /// </remarks>
    public interface IPlugIn: IDisposable
    {
        /// <summary>
        /// Gets the platform on which this plug-in is running.
        /// </summary>
        IPlatform Platform { get; }

        /// <summary>
        /// Called by Platform when the plug-in should initialize itself.
        /// </summary>
        void Init();

        /// <summary>
        /// Called by Platform when the selection in the application has changed.
        /// </summary>
        void SelectionChanged();

        /// <summary>
        /// Executes the specified action.
        /// </summary>
        /// <param name="action">The action to be executed.</param>
        /// <param name="selection">The current selection.</param> 
        /// <param name="parameters">The parameters to the action.</param> 
        /// <returns>The return value of the action. The actual meaning of this value is specific to the platform.</returns>
        object Run(
            IAction action,
            ISelection selection,
            object[] parameters
            );
    }
}
