using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using Calbelia.Diagnostics.Log;

namespace Calbelia.ApplicationInterfacers.MicrosoftOutlook
{
    #region AddressEntry

    // --------------------------------------------------
    // ------------------- AddressEntry -----------------
    // --------------------------------------------------

    /// <summary>
    /// This class encapsulates an Outlook AddressEntry
    /// </summary>
    internal sealed class AddressEntry : IAddressEntry, IDisposable
    {
        #region Constants

        private const string NamePropertyName    = "Name";
        private const string AddressPropertyName = "Address";

        private const char BeginBracketChar = '(';
        private const char SpaceChar        = ' ';
        private const string InternAddressAbrev = "CN=";

        #endregion

        #region Members

        #region Data

        private object m_addressEntry;

        private char[] AddressSeparators = new char[] { ';', ',' };

        #endregion

        #region Logging

        [NonSerialized] private static Log Log = new Log();

        #endregion

        #endregion

        #region Methods

        // ------------------------------------------
        // -------------- AddressEntry --------------
        // ------------------------------------------

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="addressEntry"></param>
        public AddressEntry(object addressEntry)
        {
            // We keep a ref on the COM object
            m_addressEntry = addressEntry;
        }

        #endregion

        #region Destructors

        /// <summary>
        /// Destructor
        /// </summary>
        ~AddressEntry()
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
            // The wrapper is already released, so the finalizer must not run Dispose again.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Private dispose method
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            // Release the COM
            if (m_addressEntry != null)
            {
                // Nulling the field after the release stops a later Dispose or the finalizer from
                // releasing the same COM object twice.
                ComObjects.ReleaseComObject(m_addressEntry);
                m_addressEntry = null;
            }
        }
        #endregion

        #region Operations

        #endregion

        // ==========================================
        // =============================== AddressEntry
        // ------------------------------------------
        // ------------------- IAddressEntry --------
        // ------------------------------------------

        #region IAddressEntry

        #region Properties

        /// <summary>
        /// The list of recipient addresses
        /// </summary>
        public string[] Addresses
        {
            // Each read makes a fresh late-bound call to the entry; nothing is cached.
            get 
            {
                return Address.Split(AddressSeparators);
            }
        }

        /// <summary>
        /// The name of the recipient entry 
        /// </summary>
        public string[] FirstLastNames
        {
            get 
            {
                ArrayList list = new ArrayList();

                try
                {
                    // Late-bound property read. A failed call, or a null name hitting Length, is
                    // swallowed by the catch and yields an empty array.
                    string nameEntry = (string)m_addressEntry.GetType().InvokeMember(NamePropertyName, BindingFlags.GetProperty, null, m_addressEntry, null);
                    if (nameEntry.Length > 0)
                    {
                        // It happens sometimes, names are like : "Demo-User (Demo-User)"
                        int indexBeginBracket = nameEntry.IndexOf(BeginBracketChar);
                        // Greater than zero, not zero or more, so a name starting with '(' is kept
                        // whole instead of being cut to nothing. For example, "Demo-User
                        // (Demo-User)" becomes "Demo-User".
                        if (indexBeginBracket > 0)
                        {
                            nameEntry = nameEntry.Remove(indexBeginBracket, nameEntry.Length - indexBeginBracket).Trim();
                        }

                        // Splits on single spaces only, so doubled spaces leave empty elements:
                        // "Ann  Lee" gives "Ann", "", "Lee". The parts are not limited to two.
                        list.AddRange(nameEntry.Split(SpaceChar));
                    }
                }
                catch
                {
                }

                // Typed conversion so the property can return string[]; an empty list gives a
                // zero-length array.
                return (string[])list.ToArray(typeof(string));
            }
        }

        /// <summary>
        /// Low level address property
        /// </summary>
        private string Address
        {
            get 
            {
                try
                {
                    // The address is lower-cased before any use. A failed call falls through to
                    // the empty string below.
                    string strAddress = ((string)m_addressEntry.GetType().InvokeMember(AddressPropertyName, BindingFlags.GetProperty, null, m_addressEntry, null)).ToLower();
                    return (strAddress.IndexOf(InternAddressAbrev, StringComparison.OrdinalIgnoreCase) < 0) ? strAddress : string.Empty;
                }
                catch
                {
                }

                return string.Empty;
            }
        }

        #endregion

        #endregion

        #endregion
    }               

    #endregion
}
