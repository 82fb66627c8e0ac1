using System;

namespace Calbelia.IO.Hidpp
{
	/// <summary>Represents an HID++ primitive message.</summary>
	/// <remarks>The term primitive is used to denote a format that contains data primitive to its use. A primitive report takes on the form described by the HID++ 1.0 specification. This format applies to HID++ 2.0.</remarks>
	[Serializable]
	public struct Register
	{
		/// <overloads>Initializes a new instance of the <see cref="Register"/> class.</overloads>
		/// <summary>Initializes a new instance of the <see cref="Register"/> class given a register address, device index, and form factor.</summary>
		/// <param name="address">A register address that designates the register location within a device.</param>
		/// <param name="deviceIndex">A device index, can designate the presence of a receiver. Valid values are <see cref="DeviceIndex.Valid1"/>, <see cref="DeviceIndex.Valid2"/>, or <see cref="DeviceIndex.Internal"/>.</param>
		/// <param name="setRegister">A set to specify a set register request or a clear to specify a get register request.</param>
		/// <returns><see cref="Register"/>.</returns>
		/// <nulls guarantee="true" />
		public static Register CreateShort(RegisterAddress address, DeviceIndex deviceIndex, bool setRegister)
		=> new Register((byte[])Report.CreateShort(deviceIndex, setRegister ? SubId.SetRegister : SubId.GetRegister))
			{ Address = address };

		/// <summary>Initializes a new instance of the <see cref="Register"/> class given a register address and device index.</summary>
		/// <param name="address">A register address that designates the register location within a device.</param>
		/// <param name="deviceIndex">A device index, can designate the presence of a receiver. Valid values are <see cref="DeviceIndex.Valid1"/>, <see cref="DeviceIndex.Valid2"/>, or <see cref="DeviceIndex.Internal"/>.</param>
		/// <param name="setRegister">A set to specify a set long register request or a clear to specify a get long register request.</param>
		/// <returns><see cref="Register"/>.</returns>
		/// <nulls guarantee="true" />
		public static Register CreateLong(RegisterAddress address, DeviceIndex deviceIndex, bool setRegister)
		=> new Register((byte[])Report.CreateLong(deviceIndex, setRegister ? SubId.SetLongRegister : SubId.GetLongRegister))
			{ Address = address };

		/// <summary>Creates a read or write response to <paramref name="request"/>.</summary>
		/// <param name="request">A request to get or set a short or long register.</param>
		/// <param name="responsePayload">A register payload.</param>
		/// <returns><see cref="Register"/>.</returns>
		public static Register RecreateResponse(Register request, byte[] responsePayload)
		{
			// The response keeps the request's device index, sub id and address. Only a get long
			// register request gives a long report; every other sub id gives a short one.
			var response = request.SubId == SubId.GetLongRegister
				? new Register((byte[])Report.CreateLong(request.DeviceIndex, request.SubId))
					{ Address = request.Address }
				: new Register((byte[])Report.CreateShort(request.DeviceIndex, request.SubId))
					{ Address = request.Address };

			// Copies exactly ResponsePayloadLength bytes (16 or 3) into the payload at data index
			// 4. responsePayload must hold at least that many bytes or Array.Copy throws.
			Array.Copy(responsePayload, 0, (byte[])response, DataIndex(0), response.ResponsePayloadLength);
			return response;
		}

		/// <summary>Initializes a new instance of the <see cref="Register"/> class given raw report data.</summary>
		public Register(byte[] data) { m_data = data; }

		/// <summary>Return a view of the instance for debugging and diagnostics.</summary>
		public override string ToString()
		{
			// The four header bytes are shown by name; every byte from index 4 on is printed as
			// two-digit hex.
			var text = new System.Text.StringBuilder(Id.ToString(), 256);
			text.AppendFormat(", {0}", DeviceIndex);
			text.AppendFormat(", {0}", SubId);
			text.AppendFormat(", {0}", Address);
			for (int index = 4; index < m_data.Length; ++index) text.AppendFormat(", {0:X2}", m_data[index]);
			return text.ToString();
		}

		/// <summary>Converts a <see cref="Register"/> into a raw byte array.</summary>
		public static implicit operator byte[](Register register) => register.m_data;

		/// <summary>Converts a <see cref="Register"/> into a <see cref="Report"/> wrapper.</summary>
		public static implicit operator Report(Register register) => new Report(register.m_data);

		/// <summary>Translate a payload index into a data byte index.</summary>
		public static int DataIndex(int payloadIndex) => 4 + payloadIndex;

		/// <summary>Returns the report length.</summary>
		public int Length => m_data.Length;

		/// <summary>Returns the request payload length.</summary>
		public int RequestPayloadLength => m_data.Length - 4;

		/// <summary>Returns the response payload length.</summary>
		public int ResponsePayloadLength => this.SubId == SubId.GetLongRegister
			? 16
			: 3;

		/// <summary>Returns true if the internal data is null.</summary>
		public bool IsNull => (m_data == null);

		/// <summary>Tests if the instance is validly formed.</summary>
		public bool IsValid => HasValidId && HasValidLength && IsRegister;

		/// <summary>Tests if the report identity is one of the valid HID++ values.</summary>
		public bool HasValidId
		{
			get
			{
				var id = Id;
				return (id == ReportId.ShortReport || id == ReportId.LongReport);
			}
		}

		/// <summary>Tests if the report length is one of the valid HID++ values.</summary>
		public bool HasValidLength
		{
			get
			{
				// Only the array length is checked here; it is not compared against Id.
				var length = (ReportLength)m_data.Length;
				return (length == ReportLength.Short || length == ReportLength.Long);
			}
		}

		/// <summary>Tests if the register item is getting/setting a register.</summary>
		public bool IsRegister => this.Report.IsRegister;

		/// <summary>Tests if the register query is a get register.</summary>
		public bool IsGetRegister => this.Report.IsGetRegister;

		/// <summary>Tests if the register query is a set register.</summary>
		public bool IsSetRegister => this.Report.IsSetRegister;

		/// <summary>Returns the payload of the register query.</summary>
		public byte[] GetData()
		{
			// Payload is everything after the 4-byte header, so an n-byte report yields n - 4
			// bytes.
			var length = Length - DataIndex(0);
			var data = new byte[length];
			Array.Copy(m_data, DataIndex(0), data, 0, length);
			return data;
		}

		/// <overloads>Normalizes a time value.</overloads>
		/// <summary>Normalizes a time value using a single boundary value.</summary>
		/// <param name="timeout">Registers are time unit values.</param>
		/// <param name="maxTimeout">The maximum timeout value that may be requested.</param>
		/// <returns>byte.</returns>
		public static byte NormalizeTime(int timeout, byte maxTimeout)
		=> NormalizeTime(timeout, maxTimeout, maxTimeout);

		/// <summary>Normalizes a time value.</summary>
		/// <param name="timeout">Registers are time unit values.</param>
		/// <param name="maxTimeout">The maximum timeout value that may be requested.</param>
		/// <param name="infiniteTimeout">The value used when the timeout is negative or exceeds the maximum.</param>
		/// <returns>byte.</returns>
		public static byte NormalizeTime(int timeout, byte maxTimeout, byte infiniteTimeout)
		{
			// With maxTimeout 10, a timeout of 5 stays 5, while 11 or -1 becomes infiniteTimeout.
			// The result is always within 0..255, so the cast cannot wrap.
			if (timeout < 0 || timeout > maxTimeout) timeout = infiniteTimeout;
			return (byte)timeout;
		}

		/// <summary>Matches the register instance against the criteria.</summary>
		public bool Match(RegisterAddress address)
		=> Match(address, false);

		/// <summary>Matches the register instance against the criteria.</summary>	
		public bool Match(RegisterAddress address, bool setRegister)
		{
			var report = Report;
			// The expected sub id comes from this report's own id, so a long report never matches
			// a short get or set.
			return report.Match(GetSubId(report.Id, setRegister))
				&& Address == address;
		}

		/// <summary>Matches the register instance against the criteria.</summary>
		public bool Match(RegisterAddress address, DeviceIndex deviceIndex)
		=> Match(address, deviceIndex, false);

		/// <summary>Matches the register instance against the criteria.</summary>
		public bool Match(RegisterAddress address, DeviceIndex deviceIndex, bool setRegister)
		{
			var report = Report;
			return report.Match(deviceIndex, GetSubId(report.Id, setRegister))
				&& Address == address;
		}

		/// <summary>Gets/sets report identity.</summary>
		public ReportId Id { get { return (ReportId)m_data[0]; } set { m_data[0] = (byte)value; } }

		/// <summary>Gets/sets the device index.</summary>
		public DeviceIndex DeviceIndex { get { return (DeviceIndex)m_data[1]; } set { m_data[1] = (byte)value; } }

		/// <summary>Gets/sets the sub identity.</summary>
		public SubId SubId { get { return (SubId)m_data[2]; } set { m_data[2] = (byte)value; } }

		/// <summary>Gets/sets the register address.</summary>
		public RegisterAddress Address { get { return (RegisterAddress)m_data[3]; } set { m_data[3] = (byte)value; } }

		/// <summary>Gets the data byte at the passed index.</summary>
		public byte GetDataAt(int index) { return m_data[DataIndex(index)]; }

		/// <summary>Sets the data byte at the passed index.</summary>
		public void SetDataAt(int index, byte value) { m_data[DataIndex(index)] = value; }

		private Report Report => new Report(m_data);

		private SubId GetSubId(ReportId reportId, bool setRegister)
		{
			// Any id other than ShortReport is treated as long.
			if (setRegister) return (reportId == ReportId.ShortReport) ? SubId.SetRegister : SubId.SetLongRegister;
			else return (reportId == ReportId.ShortReport) ? SubId.GetRegister : SubId.GetLongRegister;
		}

		/// <summary>
		/// Layout: byte 0 report id, 1 device index, 2 sub id, 3 register address, payload from 4.
		/// Copies of this struct share the array, so a setter on one copy changes them all.
		/// </summary>
		private byte[] m_data;
	}

	/// <summary>Provides an event argument that carries register data.</summary>
	/// <threadsafety instance="true" static="false" />
	[Serializable]
	public class RegisterArgs : System.EventArgs
	{
		/// <summary>Initializes a new instance of the <see cref="RegisterArgs"/> class.</summary>
		/// <param name="register">An HID++ register that was received with a 'register changed' event.</param>
		public RegisterArgs(Register register) { m_register = register; }

		/// <summary>Returns the received register.</summary>
		public Register Register { get { return m_register; } }

		private Register m_register;
	}
}
