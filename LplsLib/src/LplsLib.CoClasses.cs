// The coclass interfaces of the type library (each names its coclass's default interface), as
// tlbimp declares them; 'new X()' on one of them creates the registered coclass.
using System.Runtime.InteropServices;

namespace LplsLib {
    [ComImport]
    [Guid("1DDDA12C-CD63-45B1-B454-432381589368")]
    [CoClass(typeof(OutboxItemClass))]
    public interface OutboxItem : IOutboxItem {
    }

    [ComImport]
    [Guid("988F82C3-2E76-4492-9882-F7DBB57EAAB5")]
    [CoClass(typeof(AddressShortcutsClass))]
    public interface AddressShortcuts : IAddressShortcuts {
    }
}
