/*
 * Describes one configuration page: a titled WinForms user control that raises events when
 * settings change or configuration should load.
 */
namespace Calbelia.Pen.SoftwareConfiguration
{
    using Calbelia;
    using System;
    using System.Windows.Forms;

    public interface IConfigurationModuleView
    {
        event EventHandler SettingsChanged;
        event EventHandler LoadConfig;

        string Title { get; set; }

        UserControl Control { get; }
    }
}
