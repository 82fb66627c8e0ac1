using System;
using System.Runtime.Serialization;
using ILpls = Calbelia.Pen.Lpls.DockingEngine;

namespace Calbelia.Pen.Device.Server
{
	partial class Pen
	{
		/// <summary>
		/// Rebuilds a persisted pen from the values GetObjectData wrote; the pen comes back
		/// undocked and locked, as a new one.
		/// </summary>
		protected Pen(SerializationInfo info, StreamingContext context)
		{
			m_id = info.GetString("Id");
			m_ownerInfo = info.GetString("OwnerInfo");
			m_memorySize = info.GetInt32("MemorySize");
			m_fwVersion = info.GetString("FwVersion");
			m_hwVersion = info.GetString("HwVersion");
			m_lastDownloadedDocumentTime = info.GetDateTime("LastDownloadedDocumentTime");
			m_lastSynchronizationTime = info.GetDateTime("LastSynchronizationTime");
			m_lastUndockedTime = info.GetDateTime("LastUndockedTime");
			m_hasNetworkServiceSupport = info.GetBoolean("HasNetworkServiceSupport");
			m_hasBluetoothSupport = info.GetBoolean("HasBluetoothSupport");
			m_hasLogicalPageList = info.GetBoolean("HasLogicalPageList");
			m_lplsTimeStamp = info.GetString("LplsTimeStamp");
			m_type = new ILpls.PenType(info.GetInt32("Type"));

			Init();
		}
	}
}
