namespace Calbelia.PlugIns
{
    using System;
    using System.Reflection;

    /// <summary>
    /// Provides access to the host platform on which a plug-in is running.
    /// </summary>
    public interface IPlatform
    {
        /// <summary>
        /// Gets the application controller associated with the PlugIns host.
        /// </summary>
        object ApplicationController { get; }

        /// <summary>
        /// Gets the path to the currently active configuration root directory.
        /// </summary>
        string ConfigurationRoot { get; }

        /// <summary>
        /// Gets the assembly that contains the 'model' of the application associated with the plug-in host.
        /// </summary>
        Assembly ApplicationModelAssembly { get; }

        /// <summary>
        /// Gets the current selection in the application.
        /// </summary>
        /// <remarks>
        /// This is a snapshot of the selection at the point the property is accessed.  No dynamic binding
        /// to the selection in the application should be assumed across different property accesses.
        /// </remarks>
        ISelection Selection { get; }

        /// <summary>
        /// Instructs the plug-in host to run a specified plug-in with the provided action and selection.
        /// </summary>
        /// <param name="plugInId">The id of the plug-in to run.</param>
        /// <param name="action">Action to perform.</param>
        /// <param name="selection">The selection to be acted upon.</param> 
        /// <returns>Return value of the action; type is override-dependant.</returns>
        object Run(
            string plugInId,
            IAction action,
            ISelection selection
            );

        /// <summary>
        /// Logs a message.
        /// </summary>
        /// <param name="error">Message is a non-fatal error intended for the user.</param>
        /// <param name="message">The message to be logged.</param>
        void LogMessage(
            bool error,
            string message
            );
    }
}
