using System;
using System.Collections;
using Calbelia.Pen.Lpls;
using Calbelia.Runtime.Remoting;

namespace Calbelia.Pen.Device
{
	#region ITransactionId
	/// <summary>
	/// Transaction Id is a structure that uniquely identifies a transaction.
	/// </summary>
	[Serializable]
	public struct OutboxItemId : ITransactionId
	{
		/// <summary>
		/// The identity is the address and the timestamp together. Neither value alone identifies
		/// an outbox item.
		/// </summary>
		private string m_address;
		private DateTime m_timeStamp;
		
		/// <summary>
		/// Constructor for OutboxItemId
		/// </summary>
		/// <remarks>
		/// In most cases it is recommended that you use this constructor rather than the
		/// parameterless constructor. It is mainly meant for forming unique transaction ids
		/// for created residing in the local outbox.
		/// </remarks>
		/// <param name="address">Transaction Id.</param>
		/// <param name="timeStamp">Time stamp.</param>
		public OutboxItemId (string address, DateTime timeStamp)
		{
			m_address = address;
			m_timeStamp = timeStamp;
		}

		/// <summary>
		/// Property gets the transaction id of the transaction.
		/// </summary>
		public string Address
		{
			get {return m_address;}
		}

		/// <summary>
		/// Property gets the timestamp of the transaction.
		/// </summary>
		public DateTime TimeStamp
		{
			get {return m_timeStamp;}
		}

		/// <summary>
		/// Overridden GetHashCode.
		/// </summary>
		/// <returns>Returns an integer to facilitate storing the
		/// TransactionId class into a hashtable.</returns>
		public override int GetHashCode()
		{
			// The two hash codes are added together, so the hash depends on both fields.
			return StringComparer.CurrentCultureIgnoreCase.GetHashCode(m_address) + m_timeStamp.GetHashCode();
		}

		/// <summary>
		/// Overridden Equal method.
		/// </summary>
		/// <param name="obj">The other TransactionId object.</param>
		/// <returns>Returns true if the transaction Ids are equal.</returns>
		public override bool Equals(object obj)
		{
			try 
			{
				// Unboxing to the struct fails for objects of other types. That failure is caught
				// below and gives false.
				OutboxItemId id = (OutboxItemId)obj;
				// Timestamps are compared first because any difference there settles the result
				// before the string comparison runs.
				if (!m_timeStamp.Equals(id.TimeStamp))
					return false;
				// The last argument true makes the address comparison case-insensitive. For
				// example, "ab" and "AB" with the same timestamp count as equal.
				return (0 == String.Compare(m_address, 
					id.Address, true));
			}
			catch (InvalidCastException)
			{
				return false;
			}
		}

		/// <summary>
		/// Display the id in Address#TimeStamp format
		/// </summary>
		/// <returns>Returns the TransactionId as a string.</returns>
		public override string ToString()
		{
			// The timestamp is written with the general date/time pattern, which follows the
			// current culture. The text can therefore differ between machines.
			return String.Format("{0}#{1:G}", m_address, m_timeStamp);
		}
	}

	/// <summary>
	/// PageId is a structure that uniquely identifies a given memory location within the pen.
	/// Typically, logical addresses for the pages are exposed to the client. 
	/// </summary>
	[Serializable]
	public struct PageId : ITransactionId
	{
		/// <summary>
		/// Only the physical address and the copy number are stored. The logical form is rebuilt on
		/// demand by ToString.
		/// </summary>
		private string m_physicalAddress;
		private int m_copyNumber;

		/// <summary>
		/// Constructor for PageId
		/// </summary>
		/// <param name="logicalAddress">logical Address of page</param>
		public PageId(string logicalAddress)
		{
			// Parsing a logical address fills both fields at once through the out parameter.
			m_physicalAddress = GetPhysicalAddress(logicalAddress, out m_copyNumber);
		}

		/// <summary>
		/// Constructor of PageId
		/// </summary>
		/// <remarks>
		/// In most cases it is recommended that you use this constructor 
		/// rather than the parameterless constructor. It is mainly meant for forming
		/// physical addresses when the physical address and copy number is available.
		/// </remarks>
		/// <param name="physicalAddress">Pen Id and page number delimted by / 
		/// (i.e. 03010301/302)</param>
		/// <param name="copyNumber">The copy number of the address</param>
		public PageId(string physicalAddress, int copyNumber)
		{
			m_physicalAddress = physicalAddress;
			m_copyNumber = copyNumber;
		}

		/// <summary>
		/// Property that gets the physical address of the transaction.
		/// </summary>
		public string PhysicalAddress
		{
			get {return m_physicalAddress;}
		}

		/// <summary>
		/// Property that gets the logical address of the transaction.
		/// </summary>
		public string LogicalAddress
		{
			get {return ToString();}
		}

		/// <summary>
		/// Property gets the copy number of the transaction.
		/// </summary>
		public int CopyNumber
		{
			get {return m_copyNumber;}
		}

		/// <summary>
		/// Overridden GetHashCode.
		/// </summary>
		/// <returns>Returns an integer to facilitate storing the
		/// TransactionId class into a hashtable.</returns>
		public override int GetHashCode()
		{
			// As with OutboxItemId, the hash is the sum of the two fields' hashes.
			return StringComparer.CurrentCultureIgnoreCase.GetHashCode(m_physicalAddress) + m_copyNumber.GetHashCode();
		}

		/// <summary>
		/// Overridden Equal method.
		/// </summary>
		/// <param name="obj">The other TransactionId object.</param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			try 
			{
				PageId id = (PageId)obj;
				if (m_copyNumber != id.CopyNumber)
					return false;
				// Physical addresses are compared without regard to case, while copy numbers must
				// match exactly.
				return (0 == String.Compare(m_physicalAddress, 
					id.PhysicalAddress, true));
			}
			catch (InvalidCastException)
			{
				return false;
			}

		}

		/// <summary>
		/// Display the id in Pen#Page#Copy format
		/// </summary>
		/// <returns>Returns the TransactionId as a string.</returns>
		public override string ToString()
		{
			return ToLogicalAddress(m_physicalAddress, m_copyNumber);
		}

		/// <summary>
		/// Converts the specified physical address and copy number to
		/// a logical address.
		/// </summary>
		public static string ToLogicalAddress(string physicalAddress, int copyNumber)
		{
			// The value 64 is only an initial capacity. Longer addresses still work because
			// StringBuilder grows as needed.
			System.Text.StringBuilder sb = new System.Text.StringBuilder (physicalAddress, 64);
			sb.Append('#');
			// For example, physical "03010301/302" with copy 2 gives "03010301/302#2".
			sb.Append(copyNumber);
			return sb.ToString();
		}

		/// <summary>
		/// Converts the specified logical address into a physical address.
		/// </summary>
		public static string GetPhysicalAddress(string logicalAddress)
		{
			int copyNumber;
			return GetPhysicalAddress(logicalAddress, out copyNumber);
		}

		/// <summary>
		/// Converts the specified logical address into its component parts, a physical address
		/// and copy number.
		/// </summary>
		public static string GetPhysicalAddress(string logicalAddress, out int copyNumber)
		{
			// The string is split on every '#', and only the first two pieces are used. Any text
			// after a second '#' is dropped.
			string [] components = logicalAddress.Split(new Char[]{'#'});
			// A string with no '#' leaves components[1] out of range. A non-numeric copy part
			// makes int.Parse throw FormatException.
			copyNumber = int.Parse(components[1]);
			return components[0];
		}

		/// <summary>
		/// Converts an array of relocated logical addresses into
		/// an array of logical addresses that are zero-based (copy 0 is always lowest),
		/// referenced by the host software within MDI.
		/// </summary>
		/// <remarks>
		/// If the <see cref="SynchronizationMode"/> of the <see cref="IPen"/> from which
		/// the physical addresses were obtained is not <see cref="SynchronizationMode.All"/>
		/// then the smallest copy number for a given physical address may not be zero, in which
		/// case zero based logical addresses will be created for host software.
		/// </remarks>
		/// <param name="relocatedAddresses"></param>
		/// <returns></returns>
		public static string[] MakeZeroBasedAddresses(string[] relocatedAddresses)
		{
			// The table maps each physical address to the lowest copy number seen for it.
			Hashtable uniquePairs = new Hashtable();
			PageId pageId;
			foreach (string logical in relocatedAddresses)
			{
				pageId = new PageId(logical);
				if (!uniquePairs.ContainsKey(pageId.PhysicalAddress))
				{
					// The first occurrence of an address sets its starting minimum.
					uniquePairs.Add(pageId.PhysicalAddress, pageId.CopyNumber);
				}
				else if ((int)uniquePairs[pageId.PhysicalAddress] > pageId.CopyNumber)
				{
					// A lower copy number replaces the stored minimum.
					uniquePairs[pageId.PhysicalAddress] = pageId.CopyNumber;
				}
			}

			PageId oldPageId;
			int newCopyNumber;
			PageId newPageId;
			// An empty input array gives an empty result.
			string[] zeroBasedAddresses = new string[relocatedAddresses.Length];
			int index = 0;
			// The second pass keeps the input order and length, including duplicates. Each copy
			// number is shifted down by its address's minimum.
			foreach (string oldLogical in relocatedAddresses)
			{
				oldPageId = new PageId(oldLogical);
				// For example, ["P#3", "P#5", "Q#1"] gives the minima P→3 and Q→1, so the result
				// is ["P#0", "P#2", "Q#0"].
				newCopyNumber = oldPageId.CopyNumber - 
					(int)uniquePairs[oldPageId.PhysicalAddress];
				newPageId = new PageId(oldPageId.PhysicalAddress, newCopyNumber);
				zeroBasedAddresses[index++] = newPageId.ToString();
			}
			return zeroBasedAddresses;
		}
	}

	#endregion ITransactionId
}
