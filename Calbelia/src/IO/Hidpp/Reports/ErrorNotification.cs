using System;
using Calbelia.IO.Hidpp;

namespace Calbelia.IO.Hidpp.Reports
{
	/// <summary>
	/// Encapsulates the error notification protocol message.
	/// </summary>
    [Serializable]
    public struct ErrorNotification
    {
		private byte[] m_data;

		/// <summary>
		/// Creates a <b>ErrorNotification</b> instance from a byte array.
		/// </summary>
		/// <param name="data">The data on which the <b>ErrorNotification</b> instance will be created from.</param>
        public ErrorNotification (byte[] data)
        {
            m_data = data;
        }
        /// <summary>
        /// Returns the same array the instance holds rather than a copy, so writes through the
        /// result change this notification.
        /// </summary>
        public static implicit operator byte[](ErrorNotification error)
        {
            return error.m_data;
        }
        /// <summary>
        /// A Report is built on the same byte array, so the conversion copies no bytes.
        /// </summary>
        public static implicit operator Report(ErrorNotification error)
        {
            return new Report(error.m_data);
        }
		/// <summary>
		/// The address of the register involved in the error notification.
		/// </summary>
        public RegisterAddress Address
        {
            get {
                // The register address is read from byte 3, so the array must hold at least four
                // bytes or this throws IndexOutOfRangeException.
                return (RegisterAddress) m_data[3];
            }
        }
		/// <summary>
		/// The error code.
		/// </summary>
		public ErrorCode Code
		{
			get
			{
				// The error code is read from byte 4, so this needs at least five bytes.
				return (ErrorCode) m_data[4];
			}
		}
	}
}
