/*
 * Declares the managed views of shell COM interfaces that the extension classes implement, plus
 * two HRESULT constants. Each interface is imported by its GUID with IUnknown layout and
 * PreserveSig, so methods return the raw HRESULT int instead of throwing. The pointer parameters
 * stay unmanaged, which is why implementers mark them unsafe. The order of methods in each
 * declaration sets the vtable slots, so they must not be reordered.
 */
using System;
using System.Runtime.InteropServices;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.ShellExtension
{
    internal static class ComErrors
    {
        /// <summary>
        /// unchecked lets these high-bit HRESULT values be stored in a signed int.
        /// </summary>
        public const int E_NOTIMPL = unchecked((int)0x80004001);
        public const int E_FAIL = unchecked((int)0x80004005);
    }

    [ComImport]
    [Guid("000214e4-0000-0000-c000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface gcIContextMenu
    {
        [PreserveSig]
        unsafe int QueryContextMenu(void* hmenu, uint indexMenu, uint idCmdFirst, uint idCmdLast, uint uFlags);
        [PreserveSig]
        unsafe int InvokeCommand(_CMINVOKECOMMANDINFO* lpici);
        [PreserveSig]
        unsafe int GetCommandString(uint idCmd, uint uType, uint* pwReserved, sbyte* pszName, uint cchMax);
    }

    [ComImport]
    [Guid("BB2E617C-0920-11d1-9A0B-00C04FC2D6C1")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface gcIExtractImage
    {
        [ PreserveSig ]
        unsafe int GetLocation(ushort* pszPathBuffer, uint cch, uint* pdwPriority, tagSIZE* prgSize, uint dwRecClrDepth, uint* pdwFlags);
        [ PreserveSig ]
        unsafe int Extract(void** phBmpThumbnail);
    }

    [ComImport]
    [Guid ("953BB1EE-93B4-11d1-98A3-00C04FB687DA")]
    [InterfaceType (ComInterfaceType.InterfaceIsIUnknown)]
    internal interface gcIExtractImage2 : gcIExtractImage
    {
        /// <summary>
        /// Base methods are declared again with new because interop builds the vtable only from the
        /// derived declaration; GetLocation and Extract must come before GetDateStamp.
        /// </summary>
        [PreserveSig]
        new unsafe int GetLocation(ushort* pszPathBuffer, uint cch, uint* pdwPriority, tagSIZE* prgSize, uint dwRecClrDepth, uint *pdwFlags);
        [PreserveSig]
        new unsafe int Extract(void** phBmpThumbnail);
        [PreserveSig]
        unsafe int GetDateStamp(_FILETIME* pDateStamp);
    }

    #region gcIObjectSafety

    [ 
    ComImport,
    Guid("CB5BDC81-93C1-11cf-8F20-00805F2CD064"), 
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    internal interface gcIObjectSafety
    {
         [PreserveSig]
        unsafe int GetInterfaceSafetyOptions(_GUID* riid, uint* pdwSupportedOptions, uint* pdwEnabledOptions);
        [PreserveSig]
        unsafe int SetInterfaceSafetyOptions(_GUID* riid, uint dwOptionSetMask, uint dwEnabledOptions);
    }

    #endregion

    [ComImport]
    [Guid("00021500-0000-0000-c000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface gcIQueryInfo
    {
        /// <summary>
        /// The tip text comes back through a pointer to a wide-string pointer.
        /// </summary>
        [PreserveSig]
        unsafe int GetInfoTip(uint dwFlags, ushort** ppwszTip);
        [PreserveSig]
        unsafe int GetInfoFlags(uint* pdwFlags);
    }

    [ComImport]
    [Guid("85788D00-6807-11d0-B810-00C04FD706EC")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface gcIRunnableTask
    {
        /// <summary>
        /// Thumbnails implements these, but only to record a status value.
        /// </summary>
        [ PreserveSig ]
        int Run();
        [PreserveSig]
        int Kill(int fWait);
        [PreserveSig]
        int Suspend();
        [PreserveSig]
        int Resume();
        /// <summary>
        /// IsRunning returns an unsigned status, not an HRESULT.
        /// </summary>
        [PreserveSig]
        uint IsRunning();
    }

    [ComImport]
    [Guid("000214E8-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface gcIShellExtInit
    {
        /// <summary>
        /// The shell passes the folder, the data object holding the selection and the ProgID
        /// registry key.
        /// </summary>
        [ PreserveSig ]
        unsafe int Initialize(_ITEMIDLIST* pidlFolder, IDataObject* pdtobj, void* hkeyProgID);
    }

}
