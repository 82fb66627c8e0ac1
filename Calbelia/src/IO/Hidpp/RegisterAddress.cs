/*
 * Numeric codes for building and reading reports, all as int enums: register addresses, byte
 * offsets within a report, report ids, report lengths, sub ids and header lengths, plus value sets
 * for single registers. Several value enums share their names with RegisterAddress members, such
 * as TestmodeControl, ReceiverMode, DiscoverDevice, SpiChipSelect and EepromOperation. Some enums
 * give one value two names, so converting such a value back to text is ambiguous.
 */
namespace Calbelia.IO.Hidpp
{
	/// <summary>
	/// Addresses come in groups with gaps between them; BatteryStatus (0x07), UiEventStatus (0x08)
	/// and FLockStatus (0x09) share their values with SubId.BatteryStatus, UiEvent and FLock.
	/// </summary>
	public enum RegisterAddress : int
	{	
		HidppReporting            = 0x00,
		Features                  = 0x01,
		ConnectionState           = 0x02,
		BatteryStatus             = 0x07,
		UiEventStatus             = 0x08,
		FLockStatus               = 0x09,
		BatteryMileage            = 0x0d,

		LcdDisplayMode            = 0x10,
		LcdDisplayCmd1            = 0x11,
		LcdDisplayCmd2            = 0x12,
		LcdDisplayCmd3            = 0x13,
		LcdDisplayCmd4            = 0x14,
		LcdDisplayCmd5            = 0x15,

		/// <summary>
		/// Three blocks of three consecutive addresses, running from 0x20 to 0x28.
		/// </summary>
		LcdDisplayDatal1b0        = 0x20,
		LcdDisplayDatal1b1        = 0x21,
		LcdDisplayDatal1b2        = 0x22,
		LcdDisplayDatal2b0        = 0x23,
		LcdDisplayDatal2b1        = 0x24,
		LcdDisplayDatal2b2        = 0x25,
		LcdDisplayDatal3b0        = 0x26,
		LcdDisplayDatal3b1        = 0x27,
		LcdDisplayDatal3b2        = 0x28,

		TimeFormat                = 0x30,
		TimeValue                 = 0x31,
		DateValueMdw              = 0x32,
		DateValueY                = 0x33,
		UserName                  = 0x34,
		CalcFormat                = 0x35,

		LocWriteControl           = 0x40,
		LocMonthName000f          = 0x41,
		LocMonthName101f          = 0x42,
		LocMonthName202f          = 0x43,
		LocMonthName303b          = 0x44,
		LocString1                = 0x45,
		LocString2                = 0x46,
		LocString3                = 0x47,
		LocString4                = 0x48,

		UiAction                  = 0x50,
		UiLed                     = 0x51,
		NotificationIcon          = 0x52,
		TouchpadSettings          = 0x53,
		LedIntensity              = 0x54,
		MotorFeedback             = 0x55,

		DacCodec                  = 0x59,
		DacParameters             = 0x5a,
			
		SensorSettings            = 0x60,
		SensorRawData             = 0x61,
		SensorProcessData         = 0x62,
		SensorResolution          = 0x63,
		TimeBetweenReport         = 0x64,
		GestureControl            = 0x65,
	
		Rx0RadioLinkControl       = 0x70,
		Rx1RadioLinkControl       = 0x71,
		TxRadioLinkControl        = 0x72,
		ReceiverSettings          = 0x73,
		ReceiverMode              = 0x80,
		DiscoverDevice            = 0x81,

		ConnectDevice             = 0x82,
		CurrentDevice             = 0x83,
		LedsAllOn                 = 0x84,

		VirtualCableKeyboard      = 0x85,
		VirtualCableMouse         = 0x86,
		VirtualCableNumpad        = 0x87,
		/// <summary>
		/// VirtualCableBase repeats 0x85, so Keyboard, Mouse and Numpad are Base plus 0, 1 and 2;
		/// with two names on 0x85, ToString or Enum.GetName for that value may return either name.
		/// </summary>
		VirtualCableBase          = 0x85,

		PinCode                   = 0x88,
		DeviceConnectivity        = 0x89,
		RfidPairingInfo           = 0x8a,

		DeviceSdpInfo             = 0x90,
		DeviceName1               = 0x91,
		DeviceName2               = 0x92,
		Bqb                       = 0x99,

		MemoryManagement          = 0xa0,
		HotSynergy                = 0xa1,

		LinkQualityInfo           = 0xb0,

		ForceQuadChannel          = 0xb1,
		QuadConnectDevice         = 0xb2,

		NvPairingInfo             = 0xb5,

		TestmodeControl           = 0xd0,
		RfRegister                = 0xd1,
		Ram                       = 0xd2,
		RamLong                   = 0xd3,
		Eeprom                    = 0xd4,
		EepromLong                = 0xd5,
		EepromSecured             = 0xd6,
		EepromOperation           = 0xd7,
		EepromChecksum            = 0xd8,
		Ui                        = 0xd9,
		Spi                       = 0xda,
		MouseSensor               = 0xdb,
		PairingInfo               = 0xdc,
		PowerMode                 = 0xdd,
		SpiChipSelect             = 0xde,
		RcTest                    = 0xdf,

		SetHci                    = 0xe1,

      Rfid                      = 0xe3,

		UsbIcp                    = 0xf0,
		FwVersion                 = 0xf1,
		Reset                     = 0xf2
	}

	public enum DataIndex : int
	{	
		ReportId           = 0x00,
		DeviceIndex        = 0x01,
		SubId              = 0x02,
		NotificationData0  = 0x03,
		/// <summary>
		/// Offset 3 is named twice: it holds NotificationData0 in a notification and
		/// RegisterAddress in a register report, so ToString on 3 may give either name.
		/// </summary>
		RegisterAddress    = 0x03,
		RegisterData0      = 0x04
	}

	public enum ReportId : int
	{
		/// <summary>
		/// Values 0x00 to 0x04 match SubId All through Power in both name and value.
		/// </summary>
		All               = 0x00,
		Keyboard          = 0x01,
		Mouse             = 0x02,
		ConsumerKeys      = 0x03,
		Power             = 0x04,
		ShortReport       = 0x10,
		LongReport        = 0x11,	
		VeryLongReport    = 0x12
	}

	public enum ReportLength : int
	{
		Short             = 7,
		Long              = 20,
		/// <summary>
		/// VeryLong is Long + 26, which is 46.
		/// </summary>
		VeryLong          = Long             + 26, 
		ExtraLong	      = 111
	}

	public enum SubId : int
	{
		/// <summary>
		/// Values fall in separate ranges: 0x00 to 0x0c, 0x40 to 0x4b, 0x50, 0x65, 0x80 to 0x83,
		/// 0x8f, 0x90 to 0x97 and 0xff.
		/// </summary>
		All								= 0x00,
		Keyboard							= 0x01,
		Mouse								= 0x02,
		ConsumerKeys					= 0x03,
		Power								= 0x04,
		Roller							= 0x05,
		MouseExtraBt					= 0x06,
		BatteryStatus					= 0x07,
		UiEvent							= 0x08,
		FLock								= 0x09,
		CalcResult						= 0x0a,
		MenuEnter						= 0x0b,
		FnPlusAlphanumkey				= 0x0c,

		DeviceDisconnect				= 0x40,
		DeviceConnect					= 0x41,
		DeviceDiscovery				= 0x42,
		PinCodeReq						= 0x43,
		RcvWorkingMode					= 0x44,
		ErrorNotication				= 0x45,
		RflinkChange					= 0x46,
		EncryptionKey					= 0x47,
		HciNotification				= 0x48,
		LinkQualityInfo				= 0x49,
		QuadLockingInfo				= 0x4a,
		QuadDevChgeInfo				= 0x4b,

		HotNotification				= 0x50,
		GestNotification				= 0x65,

		/// <summary>
		/// Each set/get pair differs only in the low bit: 0x80/0x81 and 0x82/0x83.
		/// </summary>
		SetRegister	    				= 0x80,
		GetRegister	    				= 0x81,
		SetLongRegister   			= 0x82,
		GetLongRegister   			= 0x83,
		
		ErrorMessage					= 0x8f,
		
		HotTransInitAsyn				= 0x90,
		HotTransContAsyn				= 0x91,
		HotTransInitSyn				= 0x92,
		HotTransContSyn				= 0x93,
		HotRetryInitAsyn				= 0x94,
		HotRetryContAsyn				= 0x95,
		HotRetryInitSyn				= 0x96,
		HotRetryContSyn				= 0x97,
		HotSync					 	    = 0xff
	}

	/// <summary>
	/// Matches DataIndex: Notification (3) equals NotificationData0 and Register (4) equals
	/// RegisterData0, so each header length is the offset of the first payload byte.
	/// </summary>
	public enum ReportHeaderLength : int
	{
		Notification = 0x03,
		Register     = 0x04
	}

	public enum LcdDisplayCmd1 : int
	{
		Off                          = 0x00,
		On	                         = 0x01,
		Blink	                     = 0x02
	}	

	public enum LcdDisplayCmd2 : int
	{
		Nochange                     = 0x00,
		Cls	                         = 0x01,
		Buffer0                      = 0x10,
		Buffer1                      = 0x11,
		Buffer2                      = 0x12,
		Scrollh                      = 0x20,
		Scrollv2                     = 0x32,
		Scrollv3                     = 0x33
	}

	public enum TestmodeControl : int
	{
		DisableManufacturingTestmode = 0,
		EnableManufacturingTestmode  = 1,
	}
	
	/// <summary>
	/// Hci is 1 here but 2 in ReceiverSuspendMode and ReceiverBootMode, so casting between these
	/// enums does not keep the name; NoChange is 0 in all three.
	/// </summary>
	public enum ReceiverMode : int
	{
		NoChange                     = 0,
		Hci                          = 1,
		EmbeddedWithSoftwareControl  = 2,
		FullyEmbedded                = 3
	}

	public enum ReceiverSuspendMode : int
	{
		NoChange                     = 0,
		Hid                          = 1,
		Hci                          = 2
	}

	public enum ReceiverBootMode : int
	{
		NoChange                     = 0,
		Hid                          = 1,
		Hci                          = 2
	}

	/// <summary>
	/// No member is 0, so default(DiscoverDevice) names no action.
	/// </summary>
	public enum DiscoverDevice : int
	{
		Find                        = 0x01,
		CancelFind                  = 0x02
	}

	public enum SpiChipSelect : int
	{
		Sensor                      = 0,
		Eeprom                      = 1
	}
	
	/// <summary>
	/// Each Rfid value is its Eeprom counterpart plus 16, for example EepromEraseRcvReload is 3 and
	/// RfidEraseRcvReload is 19; EepromRevertOob (5) has no Rfid counterpart, since no member has
	/// the value 21.
	/// </summary>
	public enum EepromOperation : int
	{
		EepromNoOperation           = 0,
		EepromEraseAll              = 1,
		EepromEraseRcvReset         = 2,
		EepromEraseRcvReload        = 3,
		EepromReloadRam             = 4,
		EepromRevertOob             = 5,

		RfidNoOperation             = 16,
		RfidEraseAll                = 17,
		RfidEraseRcvReset           = 18,
		RfidEraseRcvReload          = 19,
		RfidReloadRam                = 20
	}
}
