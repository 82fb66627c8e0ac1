namespace Calbelia.PlugIns
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Interface for plug-in configuration components.
    /// </summary>
    public interface IConfigurer
    {
        /// <summary>
        /// The view of the user control created by this configurer.
        /// </summary>
        System.Windows.Forms.UserControl View { get; }

        /// <summary>
        /// Set configuration root.
        /// </summary>
        string ConfigurationRoot { set; }

        /// <summary>
        /// Called by the Platform when the configuration view wants to save the changes.
        /// </summary>
        /// <param name="forceSave">Perform Save operations regardless of contents of settings.</param>
        void ApplyChanges(bool forceSave);

        /// <summary>
        /// Event fires when the set of settings gets changed by the plug-in or the host.
        /// </summary>
        event EventHandler SettingsChanged;
    }
}
