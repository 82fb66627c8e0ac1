using System;
using System.Runtime.InteropServices;
using Calbelia.Pen.Lpls;

namespace Calbelia.Pen.Device
{
	public partial class PenNotAvailableException
	{
		/// <summary>
		/// The platform's error code: the HRESULT of the COM failure that made the pen unavailable,
		/// or InactivePen when the pen was simply not there.
		/// </summary>
		public ErrorCode LplsError
		{
			get
			{
				ExternalException com = InnerException as ExternalException;
				if (com != null)
					return (ErrorCode)com.ErrorCode;
				return ErrorCode.InactivePen;
			}
		}
	}
}
