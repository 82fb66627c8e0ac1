/*
 * Wraps the raw bytes of an HID++ register message that reports the current device's vendor id,
 * product id and version. CreateReadRegister builds the fixed request, and the constructor wraps a
 * received reply. The implicit operators turn the same bytes into a byte array, a Register or a
 * Report. Each property reads two bytes big-endian, high byte first, at positions mapped by
 * Register.DataIndex.
 */
using System;
using Calbelia.IO.Hidpp.Reports;

namespace Calbelia.IO.Hidpp.Registers
{
    [Serializable()]
    public struct CurrentDeviceSdpInfo 
    {
        private byte[] m_data;
        public static CurrentDeviceSdpInfo CreateReadRegister()
        {
            // Fixed seven-byte read request; the returned struct wraps this new array.
            byte[] buffer = new byte [] {0x10, 0xFF, 0x83, 0x90, 0x00, 0x00, 0x00};

            return new CurrentDeviceSdpInfo(buffer);            
        }
        public CurrentDeviceSdpInfo(byte[] data)
        {
            m_data = data;
        }
        public static implicit operator byte[](CurrentDeviceSdpInfo sdp)
        {
            return sdp.m_data;
        }
        public static implicit operator Register(CurrentDeviceSdpInfo sdp)
        {
            return new Register(sdp.m_data);
        }
        public static implicit operator Report(CurrentDeviceSdpInfo sdp)
        {
            return new Report(sdp.m_data);
        }
        public int VendorId
        {
            // Example: bytes 0x12 at data index 3 and 0x34 at index 4 give (0x12 << 8) | 0x34 =
            // 0x1234 = 4660.
            get { return (m_data[Register.DataIndex(3)] << 8 | m_data[Register.DataIndex(4)]); }
        }
        public int ProductId
        {
            get { return (m_data[Register.DataIndex(5)] << 8 | m_data[Register.DataIndex(6)]); }
        }
        public int Version
        {
            get { return (m_data[Register.DataIndex(7)] << 8 | m_data[Register.DataIndex(8)]); }
        }
    }
}
