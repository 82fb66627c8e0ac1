/*
 * Wraps a raw HID++ report byte array. Byte 0 is the report id, byte 1 the device index and byte 2
 * the sub id; the payload starts at byte 3. Factory methods allocate buffers of fixed sizes and
 * stamp the header, while the other members classify a report by its sub id or compare its header
 * fields. The struct holds only a reference to the array, so copies share and change the same
 * bytes, and the implicit byte[] conversion returns that same array.
 */
using System;

namespace Calbelia.IO.Hidpp {
   [Serializable]
   public struct Report {
      public static Report CreateShort(DeviceIndex deviceIndex, SubId subId) {
         return new Report(new byte[7]) {
            Id = ReportId.ShortReport,
            DeviceIndex = deviceIndex,
            SubId = subId 
         };
      }

      public static Report CreateLong(DeviceIndex deviceIndex, SubId subId) {
         return new Report(new byte[20]) {
            Id = ReportId.LongReport,
            DeviceIndex = deviceIndex,
            SubId = subId 
         };
      }
      
      public static Report CreateVeryLong(DeviceIndex deviceIndex, SubId subId) {
         return new Report(new byte[46]) {
            Id = ReportId.VeryLongReport,
            DeviceIndex = deviceIndex,
            SubId = subId 
         };
      }

      /// <summary>
      /// Allocates 111 bytes but stamps the same VeryLongReport id as CreateVeryLong; only the
      /// buffer size differs.
      /// </summary>
      public static Report CreateExtraLong(DeviceIndex deviceIndex, SubId subId) {
         return new Report(new byte[111]) {
            Id = ReportId.VeryLongReport,
            DeviceIndex = deviceIndex,
            SubId = subId 
         };
      }

      /// <summary>
      /// The array is stored without copying, and null is accepted (see IsNull). Every other member
      /// reads the array and throws when it is null.
      /// </summary>
      public Report(byte[] data) {
         m_data = data;
      }

      /// <summary>
      /// Prints the header as enum names, then each payload byte as two hex digits; payload bytes
      /// 0x0A and 0x01 print as ", 0A, 01".
      /// </summary>
      public override string ToString() {
         System.Text.StringBuilder sb = new System.Text.StringBuilder(Id.ToString(), 256);
         sb.AppendFormat(", {0}", DeviceIndex);
         sb.AppendFormat(", {0}", SubId);
         for( int i = 3 ; i < m_data.Length ; i++ ) {
            sb.AppendFormat(", {0:X2}", m_data[i]);
         }
         
         return sb.ToString();
      }

      public int Length { get { return m_data.Length; } } 
      public bool IsNull { get { return m_data == null; } }

      /// <summary>
      /// The id and the length are checked separately, not against each other, so a 111-byte array
      /// with the VeryLongReport id counts as valid.
      /// </summary>
      public bool IsValid {
         get {
            return HasValidId && HasValidLength;
         }
      }

      public bool HasValidId {
         get {
            ReportId id = Id;
            return id == ReportId.ShortReport || id == ReportId.LongReport || id == ReportId.VeryLongReport;
         }
      }

      /// <summary>
      /// Casts the array length to ReportLength, so the length is valid only when it equals one of
      /// the four listed members.
      /// </summary>
      public bool HasValidLength {
         get {
            ReportLength len = (ReportLength)m_data.Length;
            switch( len ) {
               case ReportLength.Short :
               case ReportLength.Long :
               case ReportLength.VeryLong :
               case ReportLength.ExtraLong :
                  return true;
            }
            return false;
         }
      }

      /// <summary>
      /// Anything that is neither a register access nor an error message counts as a notification,
      /// including error notifications.
      /// </summary>
      public bool IsNotification { get { return ! IsRegister && ! IsErrorMessage; } }
      public bool IsRegister { get { return IsGetRegister || IsSetRegister; } }
      
      public bool IsGetRegister {
         get {
            SubId subId = SubId;
            return subId == SubId.GetRegister || subId == SubId.GetLongRegister;
         }
      }
      
      public bool IsSetRegister {
         get {
            SubId subId = SubId;
            return subId == SubId.SetRegister || subId == SubId.SetLongRegister;
         }
      }

      public bool IsErrorNotification { get { return SubId == SubId.ErrorNotication; } }
      public bool IsErrorMessage { get { return SubId == SubId.ErrorMessage; } }

      /// <summary>
      /// Copies the bytes after the three-byte header; an array shorter than 3 bytes makes the size
      /// negative and the allocation throws.
      /// </summary>
      public byte[] GetData() {
         int dataSize = Length - 3;
         byte[] data = new byte[dataSize];
         System.Array.Copy(m_data, 3, data, 0, dataSize);
         return data;
      }
      
      public bool Match(SubId subId) {
         return SubId == subId;
      }
      
      public bool Match(DeviceIndex deviceIndex, SubId subId) {
         return DeviceIndex == deviceIndex && SubId == subId;
      }
      
      public bool Match(ReportId id, DeviceIndex deviceIndex) {
         return Id == id && DeviceIndex == deviceIndex;
      }
      
      public bool Match(ReportId id, SubId subId) {
         return Id == id && SubId == subId;
      }
      
      public bool Match(ReportId id, DeviceIndex deviceIndex, SubId subId) {
         return Id == id && DeviceIndex == deviceIndex && SubId == subId;
      }
      
      public ReportId Id {
         get { return (ReportId)m_data[0]; }
         set { m_data[0] = (byte)value; }
      }
      
      public DeviceIndex DeviceIndex {
         get { return (DeviceIndex)m_data[1]; }
         set { m_data[1] = (byte)value; }
      }
      
      public SubId SubId {
         get { return (SubId)m_data[2]; }
         set { m_data[2] = (byte)value; }
      }

      /// <summary>
      /// Index 0 is the first payload byte, at offset 3 of the array.
      /// </summary>
      public byte GetDataAt(int index) {
         return m_data[3 + index];
      }
      
      public void SetDataAt(int index, byte value) {
         m_data[3 + index] = value;
      }
      
      public static implicit operator byte[](Report report) {
         return report.m_data;
      }
      
      byte[] m_data;
   }
   
   /// <summary>
   /// Carries a Report in events. Because Report wraps a shared array, handlers see and can change
   /// the same bytes as the sender.
   /// </summary>
   [Serializable]
   public class ReportArgs : System.EventArgs {
      public ReportArgs(Report report) {
         m_report = report;
      }
      
      public Report Report { get { return m_report; } }
      
      Report m_report;
   }
}
