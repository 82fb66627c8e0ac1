/*
 * Interop declarations for DirectShow: a COM interface and enums whose names and numbers must
 * match the native definitions they are passed to or read from.
 */
namespace Calbelia.IO.Audio.DirectShow.Interop
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// IUnknown-based, so the runtime maps methods to vtable slots in declaration order; reordering
	/// these three would call the wrong native method.
	/// </summary>
	[ComImport, Guid("e46a9787-2b71-444d-a4b5-1fab7b708d6a"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(true)]
	public interface IVideoFrameStep
	{
		/// <summary>
		/// PreserveSig hands back the raw HRESULT as an int instead of throwing, so callers must
		/// check it themselves.
		/// </summary>
		[PreserveSig]
		int Step(
			int dwFrames, 
			[In, MarshalAs(UnmanagedType.IUnknown)] object pStepObject);
		
		[PreserveSig]
		int CanStep(
			int bMultiple,
			[In, MarshalAs(UnmanagedType.IUnknown)] object pStepObject);
		
		[PreserveSig]
		int CancelStep();
	}

	[ComVisible(false)]
	public enum PinDirection
	{
		/// <summary>
		/// Implicit values: Input is 0 and Output is 1, so reordering changes what native code
		/// sees.
		/// </summary>
		Input,
		Output
	}

	[ComVisible(false)]
	public enum VMRMode : uint
	{
		Windowed = 0x00000001,
		Windowless = 0x00000002,
		Renderless = 0x00000004
	}

	[ComVisible(false)]
	public enum VMRMode9 : uint
	{
		/// <summary>
		/// Same single-bit values as VMRMode.
		/// </summary>
		Windowed = 0x00000001,
		Windowless = 0x00000002,
		Renderless = 0x00000004
	}

	[ComVisible(false)]
	public enum VMR9AspectRatioMode : uint
	{
		None = 0x00000000,
		LetterBox = 0x00000001
	}

	[ComVisible(false)]
	public enum VideoProcAmpProperty
	{
		VideoProcAmp_Brightness,
		VideoProcAmp_Contrast,
		VideoProcAmp_Hue,
		VideoProcAmp_Saturation,
		VideoProcAmp_Sharpness,
		VideoProcAmp_Gamma,
		VideoProcAmp_ColorEnable,
		VideoProcAmp_WhiteBalance,
		VideoProcAmp_BacklightCompensation,
		VideoProcAmp_Gain,
	}

	[ComVisible(false),Flags]
	public enum VideoProcAmpFlags
	{
		VideoProcAmp_Flags_Auto   = 0x00000001,
		VideoProcAmp_Flags_Manual = 0x00000002,
	}

	[ComVisible(false)]
	public enum TunerInputType
	{
		Cable,
		Antenna
	}

	public enum VfwCompressDialogs
	{ 
		/// <summary>
		/// Each value is a separate bit.
		/// </summary>
		Config = 0x01,      // Show Configuration dialog
		About  = 0x02,      // Show AboutBox dialog
		QueryConfig = 0x04, // Query wheter dialog is supported
		QueryAbout = 0x08,  // Query wheter dialog is supported
	}
}
