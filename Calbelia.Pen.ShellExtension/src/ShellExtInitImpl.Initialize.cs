using System;
using System.Runtime.InteropServices;

namespace Calbelia.Pen.ShellExtension
{
	public partial class ShellExtInitImpl
	{
		private const ushort CF_HDROP = 15;
		private const uint DVASPECT_CONTENT = 1;
		private const uint TYMED_HGLOBAL = 1;

		[UnmanagedFunctionPointer(CallingConvention.StdCall)]
		private unsafe delegate int GetDataMethod(IDataObject* self, tagFORMATETC* format, tagSTGMEDIUM* medium);

		/// <summary>
		/// Keeps the drop handle (CF_HDROP) of the files the shell selected; the menu reads the
		/// file names from it. Fails when the data object holds no file list.
		/// </summary>
		public virtual unsafe int Initialize(_ITEMIDLIST* pidlFolder, IDataObject* pdtobj, void* hkeyProgID)
		{
			try
			{
				if (pdtobj == null)
				{
					return ComErrors.E_FAIL;
				}

				tagFORMATETC format = new tagFORMATETC();
				format.cfFormat = CF_HDROP;
				format.ptd = null;
				format.dwAspect = DVASPECT_CONTENT;
				format.lindex = -1;
				format.tymed = TYMED_HGLOBAL;
				tagSTGMEDIUM medium = new tagSTGMEDIUM();

				// IDataObject::GetData is the fourth method of its table (after IUnknown's three).
				GetDataMethod getData = (GetDataMethod)Marshal.GetDelegateForFunctionPointer(new IntPtr(pdtobj->lpVtbl[3]), typeof(GetDataMethod));
				int hr = getData(pdtobj, &format, &medium);
				if (hr < 0)
				{
					return hr;
				}
				m_hDrop = medium.hGlobal;
				return (int)HResult.S_OK;
			}
			catch (Exception)
			{
				return ComErrors.E_FAIL;
			}
		}
	}
}
