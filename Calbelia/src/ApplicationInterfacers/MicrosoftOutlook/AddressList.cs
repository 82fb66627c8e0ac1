using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using Calbelia.Diagnostics.Log;

namespace Calbelia.ApplicationInterfacers.MicrosoftOutlook
{
    #region AddrEntryList

    // --------------------------------------------------
    // ------------- AddrEntryList ----------------------
    // --------------------------------------------------
    /// <summary>
    /// This class encapsulates an Outlook AddressList
    /// </summary>
    internal sealed class AddressList : IAddressList, IDisposable
    {
        #region Constants

        private const string NamePropertyName      = "Name";
        private const string AddressEntriesPropertyName  = "AddressEntries";

        private const string ItemMethodName   = "Item";
        private const string CountPropertyName     = "Count";

        #endregion

        #region Members

        #region Data

        private object m_addressList;
        private bool   m_isSkipped;
        private int    m_addressEntriesCount;

        private int    m_nbImportedAddressEntries;
        private int    m_nbSkippedAddressEntries;
        private string m_addressListName;

        #endregion

        #region Logging

        [NonSerialized] private static Log Log = new Log();

        #endregion

        #endregion

        #region Methods

        // ------------------------------------------
        // -------------- AddressList ---------------
        // ------------------------------------------

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="addressList">
        /// Address list object
        /// </param>
        public AddressList(object addressList)
        {
            // We keep a ref on the COM object
            m_addressList = addressList;

            // An empty name marks the name as not yet read from COM (see Name).
            m_isSkipped           = false;
            m_addressEntriesCount = 0;
            m_nbImportedAddressEntries = 0;
            m_nbSkippedAddressEntries  = 0;
            m_addressListName     = string.Empty;
        }

        #endregion

        #region Destructors

        /// <summary>
        /// Destructor
        /// </summary>
        ~AddressList()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal for readibility and maintainability.
            Dispose(false);
        }

        /// <summary>
        /// Dispose method
        /// </summary>
        public void Dispose()
        {
            // Take yourself off the Finalization queue 
            // to prevent finalization code for this object
            // from executing a second time. 
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Private dispose method
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            // Release the COM
            if (m_addressList != null)
            {
                ComObjects.ReleaseComObject(m_addressList);
                m_addressList = null;
            }
        }
        #endregion

        // ==========================================
        // =============================== AddressList
        // ------------------------------------------


        #region Operations

        #endregion

        // ------------------------------------------
        // ------------------- IAddressList ---------
        // ------------------------------------------

        #region IAddressList
       
        #region Properties       

        /// <summary>
        /// Indicates if the entry is skipped because of not enough privilege
        /// </summary>
        public bool IsSkipped
        {
            get { return m_isSkipped; }
        }

        /// <summary>
        /// Nb imported address entries
        /// </summary>
        public int NbImportedAddressEntries
        {
            get { return m_nbImportedAddressEntries; }
        }

        /// <summary>
        /// Nb skipped address entries
        /// </summary>
        public int NbSkippedAddressEntries
        {
            get { return m_nbSkippedAddressEntries; }
        }

        /// <summary>
        /// This property returns the name of the Address List.
        /// </summary>
        public string Name
        {
            get 
            {
                if (m_addressListName.Length == 0)
                {
                    // The name is cached. An empty string means "not fetched yet", so a book whose
                    // real name is empty is queried again on every read. This call is outside any
                    // try, so a failure reaches the caller.
                    m_addressListName = (string)m_addressList.GetType().InvokeMember(NamePropertyName, BindingFlags.GetProperty, null, m_addressList, null);
                }

                return m_addressListName;
            }
        }

        /// <summary>
        /// This property returns the address entries of the Address List.
        /// </summary>
        public IEnumerable AddressEntries
        {
            get 
            {
                try
                {
                    // The caller gets the COM collection itself; this class keeps no reference to
                    // it and never releases it.
                    return (IEnumerable)m_addressList.GetType().InvokeMember(AddressEntriesPropertyName, BindingFlags.GetProperty, null, m_addressList, null);
                }
                catch(Exception p_exception)
                {
                    // On failure IsSkipped is set and null is returned, so callers must check for
                    // null before counting or indexing.
                    m_isSkipped = true;
                    Log.ErrorId(Name, "The address book '{0}' can not be opened.", Name);
                    Log.ErrorId(Name, p_exception);
                }
                return null;
            }
        }

        #endregion

        #region Functions
        /// <summary>
        /// Returns the number of addresses
        /// </summary>
        /// <param name="addressEntries"></param>
        /// <returns></returns>
        public int GetAddressEntriesCount(IEnumerable addressEntries)
        {
            try
            {
                // Zero means "not counted yet". The first non-zero count is kept whatever
                // collection is passed later, and an empty book is re-queried on each call.
                if (m_addressEntriesCount == 0)
                {
                    // A null collection throws here and lands in the catch, which marks the book
                    // skipped and returns 0.
                    m_addressEntriesCount = (int)addressEntries.GetType().InvokeMember(CountPropertyName, BindingFlags.GetProperty, null, addressEntries, null);
                }
            }
            catch(Exception p_exception)
            {
                m_isSkipped = true;
                Log.ErrorId(Name, "The address book '{0}' can not be opened.", Name);
                Log.ErrorId(Name, p_exception);
            }
            return m_addressEntriesCount;
        }

		/// <summary>
		/// Returns the address with the given index, if existing, null otherwise
		/// </summary>
		public IAddressEntry GetAddressEntry(IEnumerable addressEntries, int index)
		{
			object rValue;

			try
			{
				// If address entry exists
				if ((rValue = addressEntries.GetType().InvokeMember(ItemMethodName, BindingFlags.InvokeMethod, null, addressEntries, new object[] { index })) != null)
				{
					// The new wrapper now holds the COM object; the caller has to dispose it to
					// release it.
					IAddressEntry addressEntry = new AddressEntry(rValue);
					// Only a non-null item counts as imported and only an exception counts as
					// skipped; a null item counts as neither. For example, 10 indexes with 2
					// throwing give 8 imported and 2 skipped.
					++m_nbImportedAddressEntries;
					return addressEntry;
				}
			}
			catch
			{
				// The counters are never reset, so asking for the same index twice counts it
				// twice.
				++m_nbSkippedAddressEntries;
			}

			return null;
		}

        #endregion

        #endregion                

        #endregion
    }              

	#endregion
}
