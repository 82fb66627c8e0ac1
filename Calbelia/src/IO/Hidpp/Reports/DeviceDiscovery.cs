/*
 * Wraps a received HID++ device discovery report and reads two fields from fixed offsets. The
 * Bluetooth address starts at byte 3 in the LittleEndian16 format. The device class is the
 * big-endian 32-bit integer at byte 11, cast to DeviceClass.
 */
using System;
using BigEndian = Calbelia.Collections.ArrayServices.BigEndian;
using Calbelia.IO.Bluetooth;
using Calbelia.IO.Hidpp.Reports;

namespace Calbelia.IO.Hidpp.Reports
{
    [Serializable()]
    public struct DeviceDiscovery 
    {
        private byte[] m_data;

        public DeviceDiscovery(byte[] data)
        {
            m_data = data;
        }

        public static implicit operator byte[](DeviceDiscovery dd)
        {
            return dd.m_data;
        }
        public static implicit operator Report(DeviceDiscovery dd)
        {
            return new Report(dd.m_data);
        }
        public Address Address
        {
            get 
            {
                return Address.Create(AddressFormat.LittleEndian16, m_data, 3);                
            }
        }

        public DeviceClass DeviceClass
        {
            get
            {
                // Four bytes starting at offset 11 are read most significant first, then cast to
                // the enum.
                return (DeviceClass) BigEndian.GetInt32At(m_data, 11);
            }
        }
    }
}
