/*
 * Connects to Outlook through late-bound COM calls and builds one address-book lexicon from
 * Outlook's address lists. Application is a lazily created singleton. The Outlook object, its MAPI
 * namespace and the profile name are each created on first use and cached in fields, and Dispose
 * releases the first two. Importing walks the namespace's address lists, adds the names and
 * addresses of each entry to the lexicon, and saves the lexicon to its file. It reports progress
 * through ImportHandler and errors through ErrorImportHandler. Filling reloads that saved file
 * instead of asking Outlook. AbortImport raises a flag that the import loop checks before each
 * entry.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;

using Microsoft.Win32;

using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Collections;
using Calbelia.Diagnostics.Log;
using Calbelia.Lexicons;
using Calbelia.ApplicationInterfacers.LexiconsApp;
using System.Collections.Generic;

namespace Calbelia.ApplicationInterfacers.MicrosoftOutlook
{
    public sealed class Application : IApplication, ISerializableLexiconsAppWrapper
    {
        /// <summary>
        /// Each address list raises two progress notifications, one before and one after its
        /// entries are read. The total number of progress steps is therefore the number of lists
        /// times this value.
        /// </summary>
        const int NbIncrementedNotifForAddressBooks = 2;

        /// <summary>
        /// Key under HKEY_CLASSES_ROOT whose mere presence IsInstalled treats as Outlook being
        /// installed.
        /// </summary>
        private const string ClassIdKeyPath = @"Outlook.Application\CLSID\";
        /// <summary>
        /// The default value of this key is a ProgID whose text after the last dot MajorVersion
        /// parses as the version number.
        /// </summary>
        private const string CurrentVersionKeyPath = @"Outlook.Application\CurVer\";
        /// <summary>
        /// Opened under HKEY_CURRENT_USER by DefaultProfile. Its value, or else its first subkey
        /// name, gives the profile passed to Logon.
        /// </summary>
        private const string DefaultProfileKeyPath = @"Software\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles\";
        private const string DefaultProfileValueName = "DefaultProfile";

        private const string ApplicationProgId = "Outlook.Application";

        private const string GetNamespaceMethodName = "GetNamespace";
        private const string MapiObject = "MAPI";
        private const string LogonMethodName = "Logon";
        private const string LogoffMethodName = "Logoff";

        private const string CreateItemMethodName = "CreateItem";
        /// <summary>
        /// Values of Outlook's item-type enumeration, passed as the single argument of CreateItem.
        /// </summary>
        private const int MailItemObject = 0;
        private const int AppointmentItemObject = 1;
        private const int TaskItemObject = 3;

        private const string GetItemFromIDMethodName = "GetItemFromID";

        private const string AddressListsPropertyName = "AddressLists";
        private const string CountPropertyName = "Count";

        /// <summary>
        /// Used as the path part of the only LexiconId that GetIds produces.
        /// </summary>
        private const string LocalPathName = "Local";

        /// <summary>
        /// Cache behind Create. Once set, every later Create call returns this same instance.
        /// </summary>
        private static IApplication m_applicationWrapper = null;

        private object m_outlook = null;
        private object m_namespace = null;
        private string m_profile = null;

		/// <summary>
		/// Holds ILexicon objects only. Add, Remove and Replace maintain it, and Lexicons and the
		/// indexer read a copy of it.
		/// </summary>
		private ArrayList m_lexicons = null;
		private ImportEventHandler m_importHandler = null;
		private ErrorImportEventHandler m_errorImportHandler = null;
		/// <summary>
		/// Last-write time of the lexicon file as recorded by the latest Import or Fill. Fill
		/// reloads the file when this differs from the file's current time.
		/// </summary>
		private DateTime m_lexiconsLastImportTime = DateTime.MinValue;
		/// <summary>
		/// Set by AbortImport, cleared by InitImportValues, and read by CheckIsImportAborted.
		/// </summary>
		private bool m_importAborted = false;

		/// <summary>
		/// Counts address lists read without being skipped during the current import. SetFatalError
		/// compares it with m_fatalError_addressListsCount to work out how many lists were skipped.
		/// </summary>
		private int m_fatalError_nbTotalOfImportedLexicons = 0;
		private int m_fatalError_addressListsCount = 0;

        /// <summary>
        /// Checks the registry on every call and fails the precondition when Outlook is absent.
        /// Otherwise it returns the cached instance, creating it on the first call.
        /// </summary>
        public static IApplication Create()
        {
            Require.IsTrue(IsInstalled, "Microsoft Outlook is not installed.");

            if (m_applicationWrapper == null)
            {
                m_applicationWrapper = new Application();
            }
            return m_applicationWrapper;
        }

        /// <summary>
        /// Creates no COM object, because OutlookObject and NamespaceObject are lazy.
        /// Initialization failures are logged rather than thrown.
        /// </summary>
        private Application()
        {
            try
            {
                InitILexiconsAppWrapper();
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }

        /// <summary>
        /// Releases the COM references when Dispose was never called.
        /// </summary>
        ~Application()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Both the Dispose and the finalizer paths release the same two references. Nulling the
        /// fields makes a second call do nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
			if (m_outlook != null)
			{
                ComObjects.ReleaseComObject(m_outlook);
                m_outlook = null;
			}
			if (m_namespace != null)
			{
				ComObjects.ReleaseComObject(m_namespace);
				m_namespace = null;
			}
        }

        /// <summary>
        /// Maps the interface member to the static, registry-based MajorVersion.
        /// </summary>
        int IApplication.MajorVersion
        {
            get
            {
                return MajorVersion;
            }
        }

        /// <summary>
        /// Calls Namespace.Logon(profile, password, showDialog, newSession) with no password, the
        /// dialog allowed and a new session. Reading NamespaceObject first starts Outlook if
        /// needed.
        /// </summary>
        public void Logon()
        {
            NamespaceObject.GetType().InvokeMember(
                LogonMethodName, 
                BindingFlags.Default | BindingFlags.InvokeMethod, 
                null, 
                NamespaceObject, 
                new object[] { ProfileObject, null, true, true });
        }

        public void Logoff()
        {
            NamespaceObject.GetType().InvokeMember(
                LogoffMethodName, 
                BindingFlags.Default | BindingFlags.InvokeMethod, 
                null, 
                NamespaceObject, 
                null);
        }

        /// <summary>
        /// Each Create method starts Outlook if needed and calls CreateItem with one item-type
        /// code. It wraps the returned COM object in an Item, which then owns it and releases it on
        /// Dispose.
        /// </summary>
        public IItem CreateMailItem()
        {
            return new Item
                (
                    OutlookObject.GetType().InvokeMember(
                        CreateItemMethodName, 
                        BindingFlags.Default | BindingFlags.InvokeMethod, 
                        null, 
                        OutlookObject, 
                        new object[] { MailItemObject }));
        }

        public IItem CreateTaskItem()
        {
            return new Item
                (
                    OutlookObject.GetType().InvokeMember(
                        CreateItemMethodName, 
                        BindingFlags.Default | BindingFlags.InvokeMethod, 
                        null, 
                        OutlookObject, 
                        new object[] { TaskItemObject }));
        }

        public IItem CreateAppointmentItem()
        {
            return new Item
                (
                    OutlookObject.GetType().InvokeMember(
                        CreateItemMethodName,
                        BindingFlags.Default | BindingFlags.InvokeMethod,
                        null,
                        OutlookObject,
                        new object[] { AppointmentItemObject }));
        }

        /// <summary>
        /// Missing.Value fills the optional store-id argument of GetItemFromID, so only the entry
        /// id identifies the item.
        /// </summary>
        public IItem GetItemFromId(string entryId)
        {
            return new Item
                (
                    NamespaceObject.GetType().InvokeMember(
                        GetItemFromIDMethodName, 
                        BindingFlags.Default | BindingFlags.InvokeMethod, 
                        null, 
                        NamespaceObject, 
                        new object[] { entryId, Missing.Value }));
        }

        public ApplicationName ApplicationName
		{
			get
            {
                return ApplicationName.MicrosoftOutlook;
			}
		}

		public ImportEventHandler ImportHandler
		{
			get
			{
				return m_importHandler;
			}
			set
			{
				m_importHandler = value;
			}
		}

		public ErrorImportEventHandler ErrorImportHandler
		{
			get
			{
				return m_errorImportHandler;
			}
			set
			{
				m_errorImportHandler = value;
			}
		}

        /// <summary>
        /// Returns the latest last-write time among the files of all lexicon ids. It returns
        /// DateTime.MinValue when no file exists or no id is returned, since
        /// GetLexiconLastImportTime gives MinValue in those cases.
        /// </summary>
        public DateTime LexiconsLastImportTime
        {
            get
            {
                DateTime max = DateTime.MinValue;
                DateTime tmp;

                foreach (LexiconId id in LexiconIds)
                {
                    tmp = GetLexiconLastImportTime(LexiconConfiguration.GetLexiconPath(id.Name));
                    if (tmp.CompareTo(max) > 0)
                        max = tmp;
                }

                return max;
            }
        }

		/// <summary>
		/// Resets the list, both handlers, the recorded import time and the per-import counters.
		/// </summary>
		private void InitILexiconsAppWrapper()
		{
			m_lexicons							= new ArrayList();
			m_importHandler						= null;
			m_errorImportHandler				= null;
			m_lexiconsLastImportTime			= DateTime.MinValue;
			InitImportValues();
		}

        private void InitImportValues()
        {
            m_importAborted = false;
            m_fatalError_nbTotalOfImportedLexicons = 0;
            m_fatalError_addressListsCount = 0;
        }

		/// <summary>
		/// Returns a new array each time, so callers cannot change m_lexicons through it.
		/// </summary>
		public ILexicon[] Lexicons
		{
			get { return (ILexicon[])m_lexicons.ToArray(typeof(ILexicon)); }
		}

        /// <summary>
        /// Yields the single id from GetIds. Any failure is logged and gives an empty array instead
        /// of an exception.
        /// </summary>
        public LexiconId[] LexiconIds
        {
            get
            {
                ArrayList ids = new ArrayList();
                try
                {
                    GetIds(ids);
                }
                catch(Exception e)
                {
                    Log.Error(e);
                }
                return (LexiconId[])ids.ToArray(typeof(LexiconId));
            }
        }

        public ILexicon GetLexicon(LexiconId id)
        {
            return this[id];
        }

        /// <summary>
        /// Resets the abort flag and counters and empties the list before importing. The first
        /// exception that Import rethrows stops the remaining ids and is logged here, and an
        /// aborted import ends the same way.
        /// </summary>
        public void ImportLexicons()
        {
            try
            {
                InitImportValues();
                m_lexicons.Clear();
                foreach (LexiconId id in LexiconIds)
                    Import(id);
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }

        /// <summary>
        /// Unlike ImportLexicons, this keeps the other held lexicons. Replace swaps out only one
        /// equal to the new lexicon.
        /// </summary>
        public void ImportLexicon(LexiconId id)
        {
            try
            {
                InitImportValues();
                Import(id);
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }

        /// <summary>
        /// Takes effect at the next CheckIsImportAborted inside GetLexicon. The flag stays set
        /// until the next import resets it.
        /// </summary>
        public void AbortImport()
        {
            m_importAborted = true;
        }

        public void FillLexicons()
        {
            try
            {
                foreach (LexiconId id in LexiconIds)
                    Fill(id);
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }

        public void FillLexicon(LexiconId id)
        {
            try
            {
                Fill(id);
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }

        /// <summary>
        /// Returns DateTime.MinValue when the file does not exist or cannot be read, so callers
        /// never get an exception from here.
        /// </summary>
        private DateTime GetLexiconLastImportTime(string lexiconPath)
        {
            try
            {
                if (System.IO.File.Exists(lexiconPath))
                    return System.IO.File.GetLastWriteTime(lexiconPath);
            }
            catch (Exception e)
            {
                // Some users may get locked files
                Log.ErrorId(lexiconPath, e);                
            }

            return DateTime.MinValue;
        }

        private bool Contains(ILexicon lexicon)
        {
            Require.IsNotNull(lexicon, "lexicon");

            return m_lexicons.Contains(lexicon);
        }

        private int Count
        {
            get
            {
                return m_lexicons.Count;
            }
        }

        /// <summary>
        /// Linear search over a copy of the list that compares Id with ==. Returns null when no
        /// lexicon matches.
        /// </summary>
        private ILexicon this[LexiconId id]
        {
            get
            {
                Require.IsNotNull(id, "id");

                foreach (ILexicon lexicon in Lexicons)
                    if (lexicon.Id == id)
                        return lexicon;
                
                return null;
            }
        }

        private void Add(ILexicon lexicon)
        {
            Require.IsNotNull(lexicon, "lexicon");
            // No duplicates are allowed. Replace meets this by removing an equal lexicon before
            // calling Add.
            Require.IsFalse(Contains(lexicon), string.Format("The lexicon: '{0}' already in collection", lexicon.Id.ToString()));

            m_lexicons.Add(lexicon);
        }

        private void Remove(ILexicon lexicon)
        {
            Require.IsNotNull(lexicon, "lexicon");
            Require.IsTrue(Contains(lexicon), string.Format("No lexicon: '{0}' in collection", lexicon.Id.ToString()));

            m_lexicons.Remove(lexicon);
        }

        /// <summary>
        /// Equality here follows m_lexicons.Contains, so an existing lexicon that compares equal to
        /// the new one is swapped out for it.
        /// </summary>
        private void Replace(ILexicon lexicon)
        {
            Require.IsNotNull(lexicon, "lexicon");

            if (Contains(lexicon))
                Remove(lexicon);
            Add(lexicon);
        }

        /// <summary>
        /// Builds a fresh lexicon from Outlook; GetLexicon also saves it to its file. The file's
        /// write time is recorded afterwards so that a following Fill sees matching times and does
        /// not reload. After logging, the exception is rethrown so ImportLexicons stops.
        /// </summary>
        private void Import(LexiconId id)
        {
            try
            {
                ILexicon lexicon = Lexicon.Create(id);
                GetLexicon(lexicon);
                Replace(lexicon);
                m_lexiconsLastImportTime = GetLexiconLastImportTime(LexiconConfiguration.GetLexiconPath(id.Name));
            }
            catch(Exception e)
            {
                Log.Error("Error importing lexicon '{0}', reason : '{1}'", id.Name, e.Message);
                throw;
            }
        }

        /// <summary>
        /// Reloads from disk when an equal lexicon is not held, or when the file's time differs
        /// from the recorded one. For example, right after Import both times match, so Fill does
        /// nothing for a held lexicon.
        /// </summary>
        private void Fill(LexiconId id)
        {
            try
            {
                string lexiconPath = LexiconConfiguration.GetLexiconPath(id.Name);
                DateTime fileLastImportTime = GetLexiconLastImportTime(lexiconPath);
                ILexicon lexicon = Lexicon.Create(id);
                if (!Contains(lexicon) || !DateTime.Equals(m_lexiconsLastImportTime, fileLastImportTime))
                {
					StringSet words = LexiconSerializer.Load(lexiconPath);
					// A missing or unreadable file can yield null. The empty lexicon still
					// replaces the held one, and the recorded time is updated.
					if (words != null)
					{
						lexicon.Words.Add(words);
					}
                    Replace(lexicon);
                    m_lexiconsLastImportTime = fileLastImportTime;
                }
            }
            catch(Exception e)
            {
                Log.Error("Error filling lexicon from '{0}', reason : '{1}'", id.Name, e.Message);
                throw;
            }
        }

        /// <summary>
        /// Produces one id, whose name joins the two enum names, for example "MicrosoftOutlook" +
        /// "AddressBook" gives "MicrosoftOutlookAddressBook". Lexicon files are looked up by that
        /// name.
        /// </summary>
        private void GetIds(ArrayList lexiconIds)
        {
            LexiconId lexiconId = new LexiconId(LexiconType.AddressBook, LexiconOwner.MicrosoftOutlook, LocalPathName, this.ApplicationName.ToString() + LexiconType.AddressBook.ToString());
            lexiconIds.Add(lexiconId);
        }

		/// <summary>
		/// Runs three phases, each in its own try: connect and count the lists, read their entries,
		/// then save. For example, with 3 lists there are 6 steps. Progress is first sent as 0/6,
		/// and each list then moves it on by two steps, reaching 6/6.
		/// </summary>
		private void GetLexicon(ILexicon lexicon)
		{
            int nbOfImportedLexicons = 0;
            int nbOfLexiconsToImport = 0;
            int nbTotalOfImportedRecords = 0;
            int nbTotalOfSkippedRecords = 0;
            int nbTotalOfSkippedLexicons = 0;

            System.Collections.IEnumerable addressLists = null;
            try
            {
                // Two progress notifications for each Address Book
                addressLists = AddressLists;
                // GetAddressListsCount also stores the count in m_fatalError_addressListsCount for
                // SetFatalError.
                nbOfLexiconsToImport = GetAddressListsCount(addressLists) * NbIncrementedNotifForAddressBooks;
                // With no address lists this turns 0/0 into 1/1, so the first notification already
                // shows the import as complete.
                CheckNbOfLexiconsToImportIsZero(ref nbOfImportedLexicons, ref nbOfLexiconsToImport);

                NotifyLexiconsImport
                (
                    nbOfImportedLexicons,
                    nbOfLexiconsToImport,
                    nbTotalOfImportedRecords,
                    nbTotalOfSkippedRecords,
                    nbTotalOfSkippedLexicons
                );
            }
            catch(Exception e)
            {
                // Without the address lists nothing else can run, so this phase always rethrows,
                // whatever the user chose.
                SetFatalError(lexicon, ImportMessage.ErrorConnecting, e, nbOfImportedLexicons, nbOfLexiconsToImport, nbTotalOfImportedRecords, nbTotalOfSkippedRecords, nbTotalOfSkippedLexicons);
                throw;
            }

            try
            {
                // The notification before reading gives the odd step for this list, and the
                // notification after it gives the even step along with the running totals.
                foreach (object addressList in addressLists)
                {
                    using(IAddressList olAddressList = new AddressList(addressList))
                    {
                        NotifyLexiconsImport
                        (
                            ++nbOfImportedLexicons, 
                            nbOfLexiconsToImport, 
                            nbTotalOfImportedRecords, 
                            nbTotalOfSkippedRecords, 
                            nbTotalOfSkippedLexicons
                        );

                        Log.Info("Lexicon: {0}, {1}", lexicon.Id, olAddressList.Name);

                        DateTime startTime = DateTime.Now;

                        IEnumerable addressEntries = olAddressList.AddressEntries;
                        int nbOfImportedEntries = 0;
                        int nbOfSkippedEntries = 0;
                        if (addressEntries != null)
                        {
                            // Outlook collections are indexed from 1, so the loop runs from 1 to
                            // the count. The count is fetched again on every pass.
                            for (int i = 1; i <= olAddressList.GetAddressEntriesCount(addressEntries); ++i)                                
                            {
                                // Checked before every entry. ImportAbortedException bypasses the
                                // generic catch below, so an abort never shows the error dialog.
                                CheckIsImportAborted();
                                using (IAddressEntry itemContact = olAddressList.GetAddressEntry(addressEntries, i))
                                {
                                    if (itemContact != null)
                                    {
										// The names and the addresses of every contact become
										// words of the same lexicon.
										lexicon.AddWord(itemContact.FirstLastNames);
										lexicon.AddWord(itemContact.Addresses);
                                    }
                                }
                            }
                            // Both counts come from the AddressList wrapper after all its entries
                            // have been read.
                            nbOfImportedEntries = olAddressList.NbImportedAddressEntries;
                            nbOfSkippedEntries = olAddressList.NbSkippedAddressEntries;
                        }

                        NotifyLexiconsImport
                        (
                            ++nbOfImportedLexicons,
                            nbOfLexiconsToImport, 
                            nbTotalOfImportedRecords += nbOfImportedEntries, 
                            nbTotalOfSkippedRecords += nbOfSkippedEntries,
                            olAddressList.IsSkipped ? ++nbTotalOfSkippedLexicons : nbTotalOfSkippedLexicons
                        );

                        Log.Info("{0} words in the view: {1}. Load time: {2}", nbOfImportedEntries, olAddressList.Name, DateTime.Now.Subtract(startTime));

                        // Only lists that were not skipped count toward the figure SetFatalError
                        // uses to derive skipped lists.
                        if (!olAddressList.IsSkipped)
                            m_fatalError_nbTotalOfImportedLexicons++;
                    }
                }
            }
            catch (ImportAbortedException)
            {
                throw;
            }
            catch(Exception e)
            {
                // When the user answers OK, the import carries on to the save phase with the words
                // gathered so far. Abort, or having no error handler, rethrows.
                if (SetFatalError(lexicon, ImportMessage.ErrorAccessingAddressBooks, e, nbOfImportedLexicons, nbOfLexiconsToImport, nbTotalOfImportedRecords, nbTotalOfSkippedRecords, nbTotalOfSkippedLexicons) == DialogResult.Abort)
                    throw;
            }

            try
            {
                // This last check means an aborted import never writes the lexicon file.
                CheckIsImportAborted();
				// An empty lexicon is not saved, so the file keeps its previous contents.
				if (lexicon.Words.Count > 0)
				{
					LexiconSerializer.Save(lexicon, LexiconConfiguration.GetLexiconPath(lexicon.Id.Name));
				}
            }
            catch (ImportAbortedException)
            {
                throw;
            }
            catch (Exception e)
            {
                if (SetFatalError(lexicon, ImportMessage.ErrorAddingWordsToLexicon, e, nbOfImportedLexicons, nbOfLexiconsToImport, nbTotalOfImportedRecords, nbTotalOfSkippedRecords, nbTotalOfSkippedLexicons) == DialogResult.Abort)
                    throw;
            }
        }

        private void CheckIsImportAborted()
        {
            if (m_importAborted)
                throw new ImportAbortedException(string.Format("'{0}': Import aborted.", ApplicationName.ToString()));
        }

        private void CheckNbOfLexiconsToImportIsZero(ref int nbOfImportedLexicons, ref int nbOfLexiconsToImport)
        {
            if (nbOfLexiconsToImport == 0)
            {
                nbOfImportedLexicons = 1;
                nbOfLexiconsToImport = 1;
            }
        }

        /// <summary>
        /// Logs the error, asks the error handler, and sends one last progress notification. The
        /// counts are passed by value, so the changes below shape only that notification, not the
        /// caller's counters. It returns OK to continue or Abort to rethrow.
        /// </summary>
        private DialogResult SetFatalError(ILexicon lexicon, ImportMessage importMessage, Exception e, int nbOfImportedLexicons, int nbOfLexiconsToImport, int nbTotalOfImportedRecords, int nbTotalOfSkippedRecords, int nbTotalOfSkippedLexicons)
        {
            Log.ErrorId(lexicon.Id.Name, e.Message);

            DialogResult res = DialogResult.Abort;
            if (NotifyErrorLexiconsImport(importMessage, e.Message) == DialogResult.OK)
            {
                // OK reports progress as 1/1, so the import shows as complete.
                nbOfImportedLexicons = 1;
                nbOfLexiconsToImport = 1;
                res = DialogResult.OK;
            }

            // Record totals are zeroed after a save error or an abort. The shared imported-list
            // counter is zeroed as well.
            if (importMessage == ImportMessage.ErrorAddingWordsToLexicon || res == DialogResult.Abort)
            {
                nbTotalOfImportedRecords = 0;
                nbTotalOfSkippedRecords = 0;
                m_fatalError_nbTotalOfImportedLexicons = 0;
            }
            if (importMessage == ImportMessage.ErrorAccessingAddressBooks)
            {
                // For example, with 5 lists of which 2 were imported and 1 was reported skipped,
                // the skipped count becomes 5 - 2 = 3.
                int skippedAddressLists = m_fatalError_addressListsCount - m_fatalError_nbTotalOfImportedLexicons;
                if (skippedAddressLists > nbTotalOfSkippedLexicons)
                    nbTotalOfSkippedLexicons = skippedAddressLists;
            }
            
            NotifyLexiconsImport
            (
                nbOfImportedLexicons, 
                nbOfLexiconsToImport, 
                nbTotalOfImportedRecords, 
                nbTotalOfSkippedRecords,
                nbTotalOfSkippedLexicons
            );

            return res;
        }

        /// <summary>
        /// Reads Namespace.AddressLists through late binding. It falls back to an empty ArrayList,
        /// whose Count of 0 GetAddressListsCount can read in the same way.
        /// </summary>
        private System.Collections.IEnumerable AddressLists
        {
            get
            {
                System.Collections.IEnumerable enumerable =
                    (System.Collections.IEnumerable)
                        NamespaceObject.GetType().InvokeMember
                        (
                            AddressListsPropertyName,
                            BindingFlags.Default | BindingFlags.GetProperty,
                            null,
                            NamespaceObject,
                            null
                            );

                if (enumerable != null)
                    return enumerable;

                return new ArrayList();
            }
        }

        /// <summary>
        /// Reads Count through reflection, because the collection is a COM object without a typed
        /// interface here.
        /// </summary>
        private int GetAddressListsCount(System.Collections.IEnumerable addressLists)
        {
            return m_fatalError_addressListsCount = (int)addressLists.GetType().InvokeMember
                    (
                        CountPropertyName,
                        BindingFlags.Default | BindingFlags.GetProperty,
                        null,
                        addressLists,
                        null
                    );
        }

        private void NotifyLexiconsImport(int nbOfImportedLexicons, int nbOfLexiconsToImport, int nbTotalOfImportedRecords, int nbTotalOfSkippedRecords, int nbTotalOfSkippedLexicons)
		{
			// Skips the notification when there is no handler or when the step would exceed the
			// total.
			if (ImportHandler != null && nbOfImportedLexicons <= nbOfLexiconsToImport)
				ImportHandler(
					this, new ImportEventArgs(nbOfImportedLexicons, nbOfLexiconsToImport, nbTotalOfImportedRecords, nbTotalOfSkippedRecords, nbTotalOfSkippedLexicons));
		}

        private DialogResult NotifyErrorLexiconsImport(ImportMessage message, string details)
        {
            // Having no error handler counts as Abort, so errors then stop the import.
            return (ErrorImportHandler == null) ? DialogResult.Abort : ErrorImportHandler(this, new ErrorImportEventArgs(message, details)); 
        }

        public static bool IsInstalled
        {
            get
            {
                using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(ClassIdKeyPath))
                {
                    return (key != null);
                }
            }
        }

        /// <summary>
        /// For example, "Outlook.Application.16" gives 16. The result is -1 when the key or its
        /// value is missing. A suffix that is not a number is logged and also gives -1. A value
        /// with no dot is converted whole, since LastIndexOf returns -1, and gives -1 the same way.
        /// </summary>
        public static int MajorVersion
        {
            get
            {
                int majorVersion = -1;
                using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(CurrentVersionKeyPath))
                {
                    string progId = (key != null) ? (string)key.GetValue(string.Empty, string.Empty) : string.Empty;

                    if (progId.Length > 0)
                    {
                        try
                        {
                            majorVersion = Convert.ToInt32(progId.Substring(progId.LastIndexOf(".") + 1));
                        }
                        catch (Exception e)
                        {
                            Log.Error(e);
                        }
                    }
                }

                return majorVersion;
            }
        }

        /// <summary>
        /// Uses the DefaultProfile value, or else the first profile subkey name, or else an empty
        /// string. When the Profiles key is absent, GetValue is called on null, and the resulting
        /// exception is logged and an empty string returned.
        /// </summary>
        public static string DefaultProfile
        {
            get
            {
                string defaultProfile = string.Empty;
                try
                {
                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey(DefaultProfileKeyPath))
                    {
                        defaultProfile = (string)key.GetValue(DefaultProfileValueName, string.Empty);
                        if (defaultProfile.Length == 0)
                        {
                            string[] profileNames = key.GetSubKeyNames();
                            if (profileNames.Length > 0)
                                defaultProfile = profileNames[0];
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.Error(e);
                }

                return defaultProfile;
            }
        }

		/// <summary>
		/// Reads the registry once. An empty result is cached too, because only null triggers
		/// another read.
		/// </summary>
		private object ProfileObject
		{
			get
			{
				return (m_profile == null) ? m_profile = DefaultProfile : m_profile;
			}
		}

        /// <summary>
        /// Starts Outlook from its ProgID on first use and keeps the reference until Dispose.
        /// </summary>
        private object OutlookObject
        {
            get
            {
                return (m_outlook == null) ? m_outlook = Activator.CreateInstance(ComObjects.GetTypeFromProgID(ApplicationProgId)) : m_outlook;
            }
        }

        /// <summary>
        /// Calls Application.GetNamespace("MAPI") once and caches the result. Reading this property
        /// therefore starts Outlook too if needed.
        /// </summary>
        private object NamespaceObject
        {
            get
            {
                return (m_namespace == null) ? m_namespace =
                    OutlookObject.GetType().InvokeMember(GetNamespaceMethodName, BindingFlags.Default | BindingFlags.InvokeMethod, null,
                        OutlookObject, new object[] { MapiObject }) : m_namespace;
            }
        }

        [NonSerialized]
        private static Log Log = new Log();
    }
}
