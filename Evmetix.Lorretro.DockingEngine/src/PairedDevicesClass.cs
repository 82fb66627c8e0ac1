/*
 * Wraps a COM coclass, identified by its Guid, whose unmanaged Item method returns elements by
 * index.
 */
namespace Evmetix.Lorretro.DockingEngine
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [
        ClassInterface(ClassInterfaceType.None), 
        ComImport, 
        Guid("907D2D83-5B22-4877-865E-9CCCB39D354D"), 
        TypeLibType((short) 2)
    ]
    public class PairedDevicesClass : IPairedDevices, PairedDevices
    {
        /// <summary>
        /// The element arrives as a VARIANT converted to object, so callers cast it to the expected
        /// type.
        /// </summary>
        [
            MethodImpl(MethodImplOptions.InternalCall), 
            DispId(2)
        ]
        [
            return: MarshalAs(UnmanagedType.Struct)
        ]
        public virtual extern object Item([In] int index);
    }
}
