/*
 * Marker interface: an export data dialog is an ISelectionDialog with no added members.
 */
using Calbelia.PlugIns;
using Calbelia.ExtensionInterface;
using Calbelia.Pen;
using Calbelia.Pen.Ink.Sdk;
using Calbelia.Pen.Ink.PlugIns.Utilities;

namespace Calbelia.Pen.Ink.PlugIns.LotusNotes
{
    public interface IExportDataDialog : ISelectionDialog
    {
    }
}
