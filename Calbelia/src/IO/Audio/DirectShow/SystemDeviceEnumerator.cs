/*
 * Wraps a COM device enumerator, created from its class ID, and returns moniker enumerators for a
 * device category. The COM object is created once in the constructor and dropped by Dispose.
 */
using System;
using System.Runtime.InteropServices.ComTypes;

using Calbelia.IO.Audio.DirectShow.Interop;
using Calbelia.Diagnostics.Log;

namespace Calbelia.IO.Audio.DirectShow
{
	/// <summary>
	/// Represents the System Device Enumerator object.
	/// </summary>
	public class SystemDeviceEnumerator : Finalizable
	{
		[NonSerialized]
		private static Log Log = new Log();

		#region Data Members

		private ICreateDevEnum m_createDevEnum;

		#endregion

		#region Constructor

		/// <summary>
		/// Constructs a <see cref="SystemDeviceEnumerator"/> object.
		/// </summary>
		public SystemDeviceEnumerator()
		{
			// With true, GetTypeFromCLSID throws if the class ID is not registered, so
			// construction fails rather than leaving a null enumerator.
			m_createDevEnum = (ICreateDevEnum)Activator.CreateInstance(Type.GetTypeFromCLSID(Clsid.SystemDeviceEnum, true));
		}

		#endregion

		#region General

		/// <summary>
		/// Releases the device enumerator.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			Log.MethodEntry(disposing);
			if (m_createDevEnum != null) m_createDevEnum = null;
			GC.GetTotalMemory(true);
			Log.MethodExit();
		}

		public IEnumMoniker GetDevicesOfCategory(Guid category)
		{
			IEnumMoniker moniker = null;
			try
			{
				// A nonzero result becomes an exception that the catch swallows, so the caller
				// gets null on that or any other failure.
				if (m_createDevEnum.CreateClassEnumerator(ref category, out moniker, 0) != 0)
					throw new NotSupportedException("No devices for category " + category);
			}
			catch
			{
				if (moniker != null)
					moniker = null;
			}
			return moniker;
		}

		#endregion

	}
}
