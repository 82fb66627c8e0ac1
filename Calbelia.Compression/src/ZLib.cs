namespace Calbelia.Compression
{
	/// <summary>
	/// ZLib return codes
	/// </summary>
	public enum ReturnCode
	{
		/// <summary>
		/// ZWrapper.Z_OK
		/// </summary>
		Ok = 0,

		/// <summary>
		/// ZWrapper.Z_STREAM_END
		/// </summary>
		StreamEnd = 1,

		/// <summary>
		/// ZWrapper.Z_NEED_DICT
		/// </summary>
		NeedDict = 2,

		/// <summary>
		/// ZWrapper.Z_ERRNO
		/// </summary>
		ErrNo = -1,

		/// <summary>
		/// ZWrapper.Z_STREAM_ERROR
		/// </summary>
		StreamError = -2,

		/// <summary>
		/// ZWrapper.Z_DATA_ERROR
		/// </summary>
		DataError = -3,

		/// <summary>
		/// ZWrapper.Z_MEM_ERROR
		/// </summary>
		MemError = -4,

		/// <summary>
		/// ZWrapper.Z_BUF_ERROR
		/// </summary>
		BufError = -5,

		/// <summary>
		/// ZWrapper.Z_VERSION_ERROR
		/// </summary>
		VersionError = -6
	}

	/// <summary>
	/// Compression level
	/// </summary>
	public enum Level 
	{
		/// <summary>
		/// ZWrapper.Z_DEFAULT_COMPRESSION
		/// </summary>
		Default = -1,

		/// <summary>
		/// ZWrapper.Z_NO_COMPRESSION
		/// </summary>
		NoCompression = 0,

		/// <summary>
		/// ZWrapper.Z_BEST_SPEED
		/// </summary>
		BestSpeed = 1,

		/// <summary>
		/// Equals to BestSpeed
		/// </summary>
		One = 1,

		/// <summary>
		/// Two
		/// </summary>
		Two = 2,
        
		/// <summary>
		/// Three
		/// </summary>
		Three = 3,

		/// <summary>
		/// Four
		/// </summary>
		Four = 4,

		/// <summary>
		/// Five
		/// </summary>
		Five = 5,

		/// <summary>
		/// Six
		/// </summary>
		Six = 6,

		/// <summary>
		/// Seven
		/// </summary>
		Seven = 7,
   
		/// <summary>
		/// Eight
		/// </summary>
		Eight = 8,

		/// <summary>
		/// Nine
		/// </summary>
		Nine = 9,

		/// <summary>
		/// ZWrapper.Z_BEST_COMPRESSION
		/// </summary>
		BestCompression = 9
	}
}
