using Calbelia.Pen.Device;

namespace Calbelia.Pen.PenSettings {
	/// <summary>
	/// Device engine handler delegate
	/// </summary>
	public delegate void DeviceEngineHandler(IEngine engine);

	/// <summary>
	/// Pen handler delegate
	/// </summary>
	public delegate void PenHandler(IPen pen);

	/// <summary>
	/// Synchronization handler delegate
	/// </summary>
	public delegate void SynchronizationHandler(ISynchronization synch);

	/// <summary>
	/// Load pen handler delegate
	/// </summary>
	public delegate void LoadPenHandler(IPen pen,bool overloadPenEditedData);

	/// <summary>
	/// Dirty data handler delegate
	/// </summary>
	public delegate void DirtyDataHandler(bool penDataDirty,bool globalDataDirty);

	/// <summary>
	/// Address handler delegate
	/// </summary>
	public delegate void AddressHandler(string streetLine1,string streetLine2,string postalCode,string city,string state,string country);

}
