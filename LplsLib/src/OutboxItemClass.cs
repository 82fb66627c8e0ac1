/*
 * Proxies a creatable COM outbox-item object. Process and Remove take no arguments, return nothing
 * and forward straight to the native object, so a failure shows only as an exception from a
 * failing HRESULT.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LplsLib {
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("942ABA88-00E4-46F1-A0F4-341754429B04")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class OutboxItemClass : IOutboxItem, OutboxItem {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void Process();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void Remove();

    }
}
