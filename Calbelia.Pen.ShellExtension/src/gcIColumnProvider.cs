/*
 * Declares the shell column-provider interface for managed code, imported by GUID with IUnknown
 * layout and PreserveSig, so Initialize, GetColumnInfo and GetItemData keep this vtable order and
 * return raw HRESULTs.
 */
using System;
using System.Runtime.InteropServices;

namespace Calbelia.Pen.ShellExtension
{
    [ComImport]
    [Guid ("E8025004-1C42-11d2-BE2C-00A0C9A83DA1")]
    [InterfaceType (ComInterfaceType.InterfaceIsIUnknown)]
    internal interface gcIColumnProvider
    {
        [ PreserveSig ]
        unsafe int Initialize (SHCOLUMNINIT* psci);
        [ PreserveSig ]
        unsafe int GetColumnInfo (uint dwIndex, SHCOLUMNINFO* psci);
        [ PreserveSig ]
        unsafe int GetItemData (__MIDL___MIDL_itf_shobjidl_0201_0002* pscid, SHCOLUMNDATA* pscd, tagVARIANT* pvarData);
    }
}
