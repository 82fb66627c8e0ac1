/*
 * Describes a tabbed configuration dialog that hosts module views as tabs, raises Apply, Ok and
 * Cancel events, and closes with a chosen dialog result.
 */
namespace Calbelia.Pen.SoftwareConfiguration
{
    using Calbelia;
    using System;
    using System.Windows.Forms;

    public interface IConfigurationSoftware
    {
        event EventHandler Apply;
        event EventHandler Ok;
        event EventHandler Cancel;

        TabControl TabControl { get; }

        void AddTab(IConfigurationModuleView module);

        void RemoveTab(string name);

        bool EnableApply { get; set; }

        void CloseForm(DialogResult dr);
    }
}
