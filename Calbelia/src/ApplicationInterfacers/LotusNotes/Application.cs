namespace Calbelia.ApplicationInterfacers.LotusNotes
{
    using Calbelia.ApplicationInterfacers.LexiconsApp;
    using System;
    using System.Collections;
    using System.Diagnostics;
    using Microsoft.Win32;
    using System.IO;
    using System.Text;
    using System.Reflection;
    using Win32;
    using Constants = Calbelia.Win32.Constants;
    using System.Windows.Forms;
    using Calbelia.Lexicons;
    using Calbelia.Collections;
    using Calbelia.Diagnostics.Log;
    using Calbelia.Diagnostics.DesignByContract;

    #region Application
    /// <summary>
    /// Lotus Notes Application, COM OLE automation.
    /// Singleton factory.
    /// </summary>
    public class Application : IApplication, ISerializableLexiconsAppWrapper
    {
        #region Lotus Notes constants

        private const int NbIncrementedNotifForUserDictionary = 1;
        /// <summary>
        /// Each local address book takes three progress steps: one before its People view, one
        /// after it and one after its Groups view. With 2 local address books the total is 1 + 2 *
        /// 3 = 7.
        /// </summary>
        private const int NbIncrementedNotifForAddressBooks = 3;
        /// <summary>
        /// The Lotus Notes process name
        /// </summary>
        private const string ProcessName = "NLNOTES";
        /// <summary>
        /// The registry key path to find the id of the COM session class.
        /// </summary>
        private const string ClassIdKeyPath = @"Notes.NotesSession\CLSID\";
        /// <summary>
        /// The registry key path where lotus notes keep the informations about the current installation.
        /// </summary>
        private const string CurrentVersionKeyPath = @"Software\Lotus\Notes\Installer\";
        /// <summary>
        /// The notes version registry key value name
        /// </summary>
        private const string NotesVersionValueName = "NOTESVERSION";
        /// <summary>
        /// The name of the session class.
        /// </summary>
        private const string SessionProgId = "Notes.NotesSession";
        /// <summary>
        /// The name of the database class.
        /// </summary>
        private const string GetDatabaseMethodName = "GetDatabase";
        /// <summary>
        /// The name of the environment string class.
        /// </summary>
        private const string GetEnvironmentStringMethodName = "GetEnvironmentString";
        /// <summary>
        /// The mail server environment string param
        /// </summary>
        private const string MailServerParam = "MailServer";
        /// <summary>
        /// The mail file environment string param
        /// </summary>
        private const string MailFileParam = "MailFile";
        /// <summary>
        /// The location environment string param
        /// </summary>
        private const string LocationParam = "Location";
        /// <summary>
        /// The local data bases property name
        /// </summary>
        private const string AddressBooksPropertyName = "ADDRESSBOOKS";
        /// <summary>
        /// The local data base's path name
        /// </summary>
        private const string LocalPathName = "Local";
        /// <summary>
        /// The name of the 'people' view.
        /// </summary>
        private const string PeopleViewName = "People";
        /// <summary>
        /// The name of the 'groups' view.
        /// </summary>
        private const string GroupsViewName = "Groups";
        /// <summary>
        /// The message user dictionary's name.
        /// </summary>
        private const string UserDictionaryFileName = "user.dic";
        /// <summary>
        /// The user dictionary directory environment string param
        /// </summary>
        private const string UserDirectoryParam = "Directory";
        /// <summary>
        /// The user dictionary data directory environment string param
        /// </summary>
        private const string UserDataDirectoryParam = "DataDirectory";
        /// <summary>
        /// The user dictionary spell directory environment string param
        /// </summary>
        private const string UserSpellDirParam = "SPELL_DIR";
        #endregion
        #region fields
        private const char NullChar = '\0';
        [NonSerialized]
        private static Log Log = new Log();
        private static IApplication m_applicationWrapper;
        private object m_session;
        private ArrayList m_lexicons;
        private ImportEventHandler m_importHandler;
        private ErrorImportEventHandler m_errorImportHandler;
        /// <summary>
        /// Maps a lexicon name to its file write time at the last load or import; Fill uses it to
        /// skip unchanged files.
        /// </summary>
        private Hashtable m_lexiconsLastImportTimes;
        private bool m_importAborted;
        private int m_nbOfImportedLexicons;
        private int m_nbOfLexiconsToImport;
        private int m_nbTotalOfImportedRecords;
        private int m_nbTotalOfSkippedRecords;
        private int m_nbTotalOfSkippedLexicons;
        /// <summary>
        /// These three values let SetFatalError roll back or adjust totals after a failure.
        /// </summary>
        private int m_fatalError_nbTotalOfSerializedRecords;
        private int m_fatalError_nbTotalOfImportedLexicons;
        private int m_fatalError_localDataBasesCount;
        #endregion
        #region cst & dst
        /// <summary>
        /// Singleton pattern: to create the application wrapper.
        /// </summary>
        public static IApplication Create()
        {
            // Created on the first call; every later call returns the same instance.
            if (m_applicationWrapper == null)
            {
                m_applicationWrapper = new Application();
            }
            return m_applicationWrapper;
        }
        /// <summary>
        /// Instantiates a new lotus notes application object.
        /// </summary>
        private Application()
        {
            // Init errors are logged and not thrown, so Create always returns an instance.
            try
            {
                InitILexiconsAppWrapper();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        /// <summary>
        /// The COM session is released even when Dispose was never called.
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
        private void Dispose(bool disposing)
        {
            if (m_session != null)
            {
                ComObjects.ReleaseComObject(m_session);
                // Clearing the field makes a second Dispose do nothing and lets Session create a
                // new COM session on next use.
                m_session = null;
            }
        }
        #endregion
        #region IApplication
        /// <summary>
        /// Gets the major version.
        /// </summary>
        /// <value>The major version.</value>
        decimal IApplication.MajorVersion
        {
            get
            {
                return Application.MajorVersion;
            }
        }
        /// <summary>
        /// Gets the Lotus Notes database, <see cref="IDatabase"/>.
        /// </summary>
        /// <param name="server">The server for which the data base must be retrieved.</param>
        /// <param name="database">The data base.</param>
        /// <returns>
        /// The database, <see cref="IDatabase"/>.
        /// </returns>
        public IDatabase GetDataBase(string server, string database)
        {
            // Late-bound COM call through reflection, so no interop assembly is referenced.
            return new Database(Session.GetType().InvokeMember(
                        Application.GetDatabaseMethodName
                        , BindingFlags.InvokeMethod
                        , null
                        , Session
                        , new object[] { server, database }));
        }
        /// <summary>
        /// Gets the environment mail server value.
        /// </summary>
        /// <value>The environment mail server value.</value>
        public string MailServer
        {
            get
            {
                return (string)Session.GetType().InvokeMember(
                            Application.GetEnvironmentStringMethodName
                            , BindingFlags.InvokeMethod
                            , null
                            , Session
                            , new object[] { Application.MailServerParam, true });
            }
        }
        /// <summary>
        /// Gets the environment mail file value.
        /// </summary>
        /// <value>The environment mail file value.</value>
        public string MailFile
        {
            get
            {
                return (string)Session.GetType().InvokeMember(
                            Application.GetEnvironmentStringMethodName
                            , BindingFlags.InvokeMethod
                            , null
                            , Session
                            , new object[] { Application.MailFileParam, true });
            }
        }
        /// <summary>
        /// Gets the environment location value.
        /// </summary>
        /// <value>The environment location value.</value>
        public string Location
        {
            get
            {
                return (string)Session.GetType().InvokeMember(
                            Application.GetEnvironmentStringMethodName
                            , BindingFlags.InvokeMethod
                            , null
                            , Session
                            , new object[] { Application.LocationParam, true });
            }
        }
        /// <summary>
        /// Shows the application.
        /// </summary>
        void IApplication.Show()
        {
            Application.Show();
        }
        /// <summary>
        /// Gets the application name.
        /// </summary>
        /// <value>The application name.</value>
        public Calbelia.ApplicationInterfacers.ApplicationName ApplicationName
        {
            get
            {
                return Calbelia.ApplicationInterfacers.ApplicationName.LotusNotes;
            }
        }
        #endregion
        #region ILexiconsAppWrapper

        /// <summary>
        /// Gets or sets the import handler.
        /// </summary>
        /// <value>The import handler.</value>
        public ImportEventHandler ImportHandler
        {
            get { return m_importHandler; }
            set { m_importHandler = value; }
        }
        /// <summary>
        /// Gets or sets the error import handler.
        /// </summary>
        /// <value>The error import handler.</value>
        public ErrorImportEventHandler ErrorImportHandler
        {
            get { return m_errorImportHandler; }
            set { m_errorImportHandler = value; }
        }
        /// <summary>
        /// Gets the most recent time of the modification of all the lexicons.
        /// </summary>
        /// <value>The lexicons last import time.</value>
        public DateTime LexiconsLastImportTime
        {
            get
            {
                // Stays MinValue when no lexicon file exists.
                DateTime lexiconsLastImportTime = DateTime.MinValue;
                foreach (LexiconId lexiconId in this.LexiconIds)
                {
                    DateTime lexiconLastImportTime = GetLexiconLastImportTime(LexiconConfiguration.GetLexiconPath(lexiconId.Name));
                    if (lexiconLastImportTime.CompareTo(lexiconsLastImportTime) > 0)
                    {
                        lexiconsLastImportTime = lexiconLastImportTime;
                    }
                }
                return lexiconsLastImportTime;
            }
        }
        /// <summary>
        /// Inits the ILexiconsAppWrapper.
        /// </summary>
        private void InitILexiconsAppWrapper()
        {
            m_lexicons = new ArrayList();
            m_importHandler = null;
            m_errorImportHandler = null;
            m_lexiconsLastImportTimes = new Hashtable();
            InitImportValues();
        }
        /// <summary>
        /// Inits the import values.
        /// </summary>
        private void InitImportValues()
        {
            m_importAborted = false;
            m_nbOfImportedLexicons = 0;
            m_nbOfLexiconsToImport = 0;
            m_nbTotalOfImportedRecords = 0;
            m_nbTotalOfSkippedRecords = 0;
            m_nbTotalOfSkippedLexicons = 0;
            m_fatalError_nbTotalOfSerializedRecords = 0;
            m_fatalError_nbTotalOfImportedLexicons = 0;
            m_fatalError_localDataBasesCount = 0;
        }
        /// <summary>
        /// Gets the <see cref="ILexicon"/>.
        /// </summary>
        /// <value>The lexicons.</value>
        public ILexicon[] Lexicons
        {
            get
            {
                // Returns a new array, so callers cannot change the held collection.
                return (ILexicon[])m_lexicons.ToArray(typeof(ILexicon));
            }
        }
        /// <summary>
        /// Gets the lexicon ids.
        /// </summary>
        /// <value>The lexicon ids.</value>
        public LexiconId[] LexiconIds
        {
            get
            {
                // Errors are logged and an empty or partial array is returned.
                ArrayList lexiconIds = new ArrayList();
                try
                {
                    GetIds(lexiconIds);
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                }
                return (LexiconId[])lexiconIds.ToArray(typeof(LexiconId));
            }
        }
        /// <summary>
        /// Gets the lexicon.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns><see cref="ILexicon"/></returns>
        public ILexicon GetLexicon(LexiconId id)
        {
            return this[id];
        }
        /// <summary>
        /// Imports the lexicons.
        /// </summary>
        public void ImportLexicons()
        {
            try
            {
                // Resetting here also clears any earlier AbortImport request.
                InitImportValues();
                // A full import starts from an empty collection; ImportLexicon keeps the other
                // lexicons.
                m_lexicons.Clear();
                foreach (LexiconId lexiconId in this.LexiconIds)
                {
                    // Import rethrows, so the first failing lexicon stops the remaining ones; the
                    // error is logged below.
                    Import(lexiconId);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        /// <summary>
        /// Imports the lexicon.
        /// </summary>
        /// <param name="id">The id.</param>
        public void ImportLexicon(LexiconId id)
        {
            try
            {
                InitImportValues();
                Import(id);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        /// <summary>
        /// Aborts the import.
        /// </summary>
        public void AbortImport()
        {
            // Only a flag: it is acted on at the next CheckIsImportAborted call.
            m_importAborted = true;
        }
        /// <summary>
        /// Fills the lexicons.
        /// </summary>
        public void FillLexicons()
        {
            try
            {
                foreach (LexiconId lexiconId in this.LexiconIds)
                {
                    Fill(lexiconId);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        /// <summary>
        /// Fills the lexicon.
        /// </summary>
        /// <param name="id">The id.</param>
        public void FillLexicon(LexiconId id)
        {
            try
            {
                Fill(id);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        /// <summary>
        /// Gets the lexicon last import time.
        /// </summary>
        /// <param name="lexiconPath">The lexicon path.</param>
        /// <returns></returns>
        private DateTime GetLexiconLastImportTime(string lexiconPath)
        {
            try
            {
                // A missing file yields MinValue.
                if (File.Exists(lexiconPath))
                {
                    return File.GetLastWriteTime(lexiconPath);
                }
            }
            catch (Exception ex)
            {
                Log.ErrorId(lexiconPath, ex);
            }
            return DateTime.MinValue;
        }
        /// <summary>
        /// Determines whether the specified collection contains the lexicon value.
        /// </summary>
        /// <param name="lexicon">The lexicon.</param>
        /// <returns>
        /// 	<c>true</c> if the specified lexicon exists; otherwise, <c>false</c>.
        /// </returns>
        private bool Contains(ILexicon lexicon)
        {
            Require.IsNotNull(lexicon, "lexicon");
            // ArrayList.Contains uses Equals. Callers pass a freshly created lexicon, so a match
            // depends on how the lexicon defines equality.
            return m_lexicons.Contains(lexicon);
        }
        /// <summary>
        /// Gets the number of lexicons.
        /// </summary>
        /// <value>The number of.</value>
        private int Count
        {
            get
            {
                return m_lexicons.Count;
            }
        }
        /// <summary>
        /// Gets the <see cref="ILexicon"/> corresponding to the specified <see cref="LexiconId"/>.
        /// </summary>
        private ILexicon this[LexiconId id]
        {
            get
            {
                Require.IsNotNull(id, "id");

                foreach (ILexicon lexicon in this.Lexicons)
                {
                    if (lexicon.Id == id)
                    {
                        return lexicon;
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// Adds the specified lexicon.
        /// </summary>
        /// <param name="lexicon">The lexicon.</param>
        private void Add(ILexicon lexicon)
        {
            Require.IsNotNull(lexicon, "lexicon");
            // Adding an equal lexicon twice violates this contract; use Replace instead.
            Require.IsFalse(this.Contains(lexicon), String.Format(
                "The lexicon: '{0}' already in collection", lexicon.Id.ToString()));

            m_lexicons.Add(lexicon);
        }
        /// <summary>
        /// Removes the specified lexicon.
        /// </summary>
        /// <param name="lexicon">The lexicon.</param>
        private void Remove(ILexicon lexicon)
        {
            Require.IsNotNull(lexicon, "lexicon");
            Require.IsTrue(Contains(lexicon), String.Format("No lexicon: '{0}' in collection", lexicon.Id.ToString()));
            m_lexicons.Remove(lexicon);
        }
        /// <summary>
        /// Replaces the specified lexicon.
        /// </summary>
        /// <param name="lexicon">The lexicon.</param>
        private void Replace(ILexicon lexicon)
        {
            Require.IsNotNull(lexicon, "lexicon");
            // The equal entry is removed before the new instance is added, because Add requires it
            // to be absent. The replacement goes to the end of the list.
            if (this.Contains(lexicon))
            {
                Remove(lexicon);
            }
            Add(lexicon);
        }
        /// <summary>
        /// Imports the specified id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// 
        private void Import(LexiconId id)
        {
            try
            {
                // A fresh lexicon is filled and saved by GetLexicon, then takes the place of any
                // equal lexicon already held.
                ILexicon lexicon = Lexicon.Create(id);
                GetLexicon(lexicon);
                Replace(lexicon);
                // The write time is recorded after the save so a later Fill sees the file as
                // current and does not reload it.
                m_lexiconsLastImportTimes[id.Name] = GetLexiconLastImportTime(LexiconConfiguration.GetLexiconPath(id.Name));
            }
            catch (Exception ex)
            {
                Log.Error("Error importing lexicon '{0}', reason : '{1}'", id.Name, ex.Message);
                throw;
            }
        }
        /// <summary>
        /// Fills the specified lexicon.
        /// </summary>
        /// <param name="id">The id.</param>
        private void Fill(LexiconId id)
        {
            try
            {
                string lexiconPath = LexiconConfiguration.GetLexiconPath(id.Name);
                DateTime lexiconLastImportTime = GetLexiconLastImportTime(lexiconPath);
                ILexicon lexicon = Lexicon.Create(id);
                // Reload only when no equal lexicon is held or the file changed since the last
                // load or import. A missing key yields null, which never equals a DateTime, so a
                // first fill always loads.
                if (!this.Contains(lexicon) || !object.Equals(m_lexiconsLastImportTimes[id.Name], lexiconLastImportTime))
                {
                    StringSet words = LexiconSerializer.Load(lexiconPath);
                    // A null load still replaces the held lexicon with an empty one and records
                    // the time.
                    if (words != null)
                    {
                        lexicon.Words.Add(words);
                    }
                    Replace(lexicon);
                    m_lexiconsLastImportTimes[id.Name] = lexiconLastImportTime;
                }
            }
            catch (Exception ex)
            {
                Log.Error("Error filling lexicon from '{0}', reason : '{1}'", id.Name, ex.Message);
                throw;
            }
        }
        /// <summary>
        /// Gets all the ids available.
        /// </summary>
        private void GetIds(ArrayList lexiconIds)
        {
            // 2 lexicons possible max

            // 1 lexicon for the LocalAddressBook
            LexiconId id = new LexiconId(
                LexiconType.AddressBook
                , LexiconOwner.LotusNotes
                , Application.LocalPathName
                , ApplicationName.ToString() + LexiconType.AddressBook.ToString());
            // Exactly two ids, both local. Each name is the application name followed by the
            // lexicon type.
            lexiconIds.Add(id);

            // 1 lexicon for the user.dic
            id = new LexiconId(
                LexiconType.CustomDictionary
                , LexiconOwner.LotusNotes
                , Application.LocalPathName
                , ApplicationName.ToString() + LexiconType.CustomDictionary.ToString());
            lexiconIds.Add(id);
        }
        /// <summary>
        /// Gets all the lexicon.
        /// </summary>
        private void GetLexicon(ILexicon lexicon)
        {
            IEnumerable localDataBases = null;
            try
            {
                localDataBases = LocalDataBases;
                // The total is computed only once per run, on the first lexicon, because
                // InitImportValues sets it back to 0. LocalDataBasesCount enumerates the address
                // books a second time and also stores the count used by SetFatalError.
                if (m_nbOfLexiconsToImport == 0)
                {
                    // +1 for the user dic
                    m_nbOfLexiconsToImport = NbIncrementedNotifForUserDictionary;
                    // +3 for each data base
                    m_nbOfLexiconsToImport += LocalDataBasesCount * NbIncrementedNotifForAddressBooks;

                    CheckNbOfLexiconsToImportIsZero();
                    NotifyLexiconsImport(m_nbOfImportedLexicons, m_nbOfLexiconsToImport, m_nbTotalOfImportedRecords, m_nbTotalOfSkippedRecords, m_nbTotalOfSkippedLexicons);
                }
            }
            catch (Exception ex)
            {
                // A failure to connect is rethrown whatever the error handler answers; only the
                // progress counters depend on the answer.
                this.SetFatalError(lexicon, ImportMessage.ErrorConnecting, ex);
                throw;
            }

            // get addressBooks

            if (lexicon.Id.Type.Equals(LexiconType.AddressBook))
            {
                try
                {
                    foreach (Object obj in localDataBases)
                    {
                        using (IDatabase dataBase = new Database(obj))
                        {
                            // Only databases with no server and a non-empty file path count as
                            // local. This filter must stay the same as in LocalDataBasesCount, or
                            // the three-steps-per-database total will not match the notifications.
                            if (dataBase.Server.Length == 0 && dataBase.FilePath.Length > 0)
                            {
                                // incrementing import
                                NotifyLexiconsImport(++m_nbOfImportedLexicons, m_nbOfLexiconsToImport, m_nbTotalOfImportedRecords, m_nbTotalOfSkippedRecords, m_nbTotalOfSkippedLexicons);

                                // get address book people view.
                                Log.Info("Lexicon: {0}, {1}", lexicon.Id, dataBase.FilePath);
                                DateTime lastTime = DateTime.Now;
                                using (IView view = dataBase.GetView(Application.PeopleViewName))
                                {
                                    int nbImportedDocuments = 0, nbSkippedDocuments = 0;
                                    if (view != null)
                                    {
                                        // Documents are read by 1-based position, up to and
                                        // including DocumentsCount.
                                        for (int i = 1; i <= view.DocumentsCount; i++)
                                        {
                                            // Checked before each document, so an abort takes
                                            // effect within one document.
                                            CheckIsImportAborted();
                                            using (IDocument document = view.GetDocument(i))
                                            {
                                                if (document != null)
                                                {
                                                    lexicon.AddWord(document.FirstName);
                                                    lexicon.AddWord(document.LastName);
                                                    lexicon.AddWord(document.Addresses);
                                                }
                                            }
                                        }
                                        // The reported counts come from the view's own counters,
                                        // not from this loop.
                                        nbImportedDocuments = view.NbImportedDocuments;
                                        nbSkippedDocuments = view.NbSkippedDocuments;
                                    }

                                    // notify incremental import report
                                    NotifyLexiconsImport(++m_nbOfImportedLexicons, m_nbOfLexiconsToImport,
                                        m_nbTotalOfImportedRecords += nbImportedDocuments,
                                        m_nbTotalOfSkippedRecords += nbSkippedDocuments,
                                        (dataBase.IsAlreadySkipped || !dataBase.IsSkipped) ? m_nbTotalOfSkippedLexicons : ++m_nbTotalOfSkippedLexicons);

                                    Log.Info("{0} words in the view: {1}. Load time: {2}", nbImportedDocuments, Application.PeopleViewName, DateTime.Now.Subtract(lastTime));
                                    lastTime = DateTime.Now;
                                }
                                // Marking the database here keeps the Groups notification below
                                // from counting the same skipped database a second time.
                                if (!dataBase.IsAlreadySkipped && dataBase.IsSkipped)
                                {
                                    dataBase.IsAlreadySkipped = true;
                                }

                                // Get address book group view.
                                using (IView view = dataBase.GetView(Application.GroupsViewName))
                                {
                                    int nbImportedDocuments = 0, nbSkippedDocuments = 0;
                                    if (view != null)
                                    {
                                        for (int i = 1; i <= view.DocumentsCount; i++)
                                        {
                                            CheckIsImportAborted();
                                            using (IDocument document = view.GetDocument(i))
                                            {
                                                if (document != null)
                                                {
                                                    lexicon.AddWord(document.ListNames);
                                                }
                                            }
                                        }
                                        nbImportedDocuments = view.NbImportedDocuments;
                                        nbSkippedDocuments = view.NbSkippedDocuments;
                                    }

                                    // notify incremental import report
                                    NotifyLexiconsImport(++m_nbOfImportedLexicons, m_nbOfLexiconsToImport,
                                        m_nbTotalOfImportedRecords += nbImportedDocuments,
                                        m_nbTotalOfSkippedRecords += nbSkippedDocuments,
                                        (dataBase.IsAlreadySkipped || !dataBase.IsSkipped) ? m_nbTotalOfSkippedLexicons : ++m_nbTotalOfSkippedLexicons);

                                    Log.Info("{0} words in the view: {1}. Load time: {2}", nbImportedDocuments, Application.GroupsViewName, DateTime.Now.Subtract(lastTime));
                                }

                                if (dataBase.IsSkipped == false)
                                {
                                    // Counts local databases imported without being skipped;
                                    // SetFatalError uses it to work out how many failed.
                                    m_fatalError_nbTotalOfImportedLexicons++;
                                }
                            }
                        }
                    }
                }
                catch (ImportAbortedException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    // OK from the error handler continues, and the partly filled lexicon is still
                    // serialized below. Cancel, or no handler at all, rethrows.
                    if (this.SetFatalError(lexicon, ImportMessage.ErrorAccessingAddressBooks, ex) == DialogResult.Cancel)
                    {
                        throw;
                    }
                }
            }

            // get user dictionary
            else if (lexicon.Id.Type.Equals(LexiconType.CustomDictionary))
            {
                try
                {
                    CheckIsImportAborted();
                    DateTime lastTime = DateTime.Now;

                    string directory = UserDictionaryPath;
                    // No directory found: the step is only logged and the lexicon stays empty.
                    if (directory.Length == 0)
                    {
                        Log.Info("Lexicon: {0}, {1}", lexicon.Id, UserDictionaryFileName);
                    }
                    else
                    {
                        Log.Info("Lexicon: {0}, {1}, {2}", lexicon.Id, directory, UserDictionaryFileName);

                        string dictionaryFileName = Path.Combine(directory, UserDictionaryFileName);

                        if (dictionaryFileName.Length > 0 && File.Exists(dictionaryFileName))
                        {
                            try
                            {
                                using (StreamReader reader = new StreamReader(dictionaryFileName, Encoding.UTF8))
                                {
                                    string line;
                                    while ((line = reader.ReadLine()) != null)
                                    {
                                        // Example: a line holding a marker character, three NULs,
                                        // "abc", NUL, "def" becomes three NULs, "abc", NUL, "def".
                                        // Splitting on NUL then gives "", "", "", "abc", "def";
                                        // the empty parts are dropped below.
                                        line = RemoveFirstChar(line);
                                        string[] words = line.Split(new Char[] { NullChar });
                                        for (int i = 0; i < words.Length; i++)
                                        {
                                            string word = words[i];
                                            // The length test must come first because
                                            // ContainsEscapeInFirstChar reads index 0 and would
                                            // throw on an empty string.
                                            if (word.Length > 0 && !ContainsEscapeInFirstChar(word))
                                            {
                                                lexicon.AddWord(word);
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                throw new Exception(string.Format("Could not get lexicon from file : '{0}', reason : '{1}'",
                                    dictionaryFileName, e.Message));
                            }
                        }
                    }
                    // notify incremental import report : +1 for the user dictionary
                    NotifyLexiconsImport(++m_nbOfImportedLexicons, m_nbOfLexiconsToImport, m_nbTotalOfImportedRecords += lexicon.Words.Count, m_nbTotalOfSkippedRecords, m_nbTotalOfSkippedLexicons);

                    Log.Info("{0} words in the dictionary: {1}. Load time: {2}", lexicon.Words.Count, UserDictionaryFileName, DateTime.Now.Subtract(lastTime));

                }
                catch (ImportAbortedException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    if (this.SetFatalError(lexicon, ImportMessage.ErrorAccessingDictionary, ex) == DialogResult.Cancel)
                    {
                        throw;
                    }
                }
            }

            // serialization of all the lexicon
            try
            {
                // The abort check comes before saving so an aborted import leaves the previous
                // lexicon file untouched.
                CheckIsImportAborted();
                // An empty lexicon is not saved, so any older file and its write time stay in
                // place.
                if (lexicon.Words.Count > 0)
                {
                    LexiconSerializer.Save(lexicon, LexiconConfiguration.GetLexiconPath(lexicon.Id.Name));
                    // Snapshot of the records that reached disk, used by SetFatalError to roll
                    // back the totals.
                    m_fatalError_nbTotalOfSerializedRecords = m_nbTotalOfImportedRecords;
                }
            }
            catch (ImportAbortedException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (this.SetFatalError(lexicon, ImportMessage.ErrorAddingWordsToLexicon, ex) == DialogResult.Cancel)
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Checks if import is aborted. Throws <see cref="ImportAbortedException"/> if yes.
        /// </summary>
        private void CheckIsImportAborted()
        {
            if (m_importAborted)
            {
                throw new ImportAbortedException(String.Format("'{0}': Import aborted.", ApplicationName.ToString()));
            }
        }
        /// <summary>
        /// Checks if nb of lexicons to import is nul. And incremented the counters if yes.
        /// </summary>
        private void CheckNbOfLexiconsToImportIsZero()
        {
            // A zero total is shown as 1 of 1 so progress never divides by zero and appears
            // complete.
            if (m_nbOfLexiconsToImport == 0)
            {
                m_nbOfImportedLexicons = 1;
                m_nbOfLexiconsToImport = 1;
            }
        }
        /// <summary>
        /// Sets the fatal error : throw exceptions etc.
        /// </summary>
        /// <param name="lexicon">The lexicon.</param>
        /// <param name="importMessage">The import message.</param>
        /// <param name="e">The e.</param>
        /// <returns><see cref="DialogResult.Cancel"/> if totaly aborted,
        /// <see cref="DialogResult.OK"/> if fatal error concerns more than one lexicon.
        /// </returns>
        private DialogResult SetFatalError(ILexicon lexicon, ImportMessage importMessage, Exception e)
        {
            Log.ErrorId(lexicon.Id.Name, e.Message);
            // Only an OK answer from the error handler lets the import continue.
            DialogResult result = DialogResult.Cancel;
            if (NotifyErrorLexiconsImport(importMessage, e.Message) == DialogResult.OK)
            {
                // the case where we are in error fatal but we continue because the fatal 
                // concerns more that one lexicon 
                if (importMessage == ImportMessage.ErrorAccessingAddressBooks)
                {
                    // Address book failure: progress jumps to just before the dictionary step.
                    // With a total of 7 it becomes 6, and the dictionary step then brings it to 7.
                    m_nbOfImportedLexicons = m_nbOfLexiconsToImport - NbIncrementedNotifForUserDictionary;
                }
                else if (importMessage == ImportMessage.ErrorAccessingDictionary)
                {
                    // Dictionary failure: its single step counts as done so the progress can still
                    // reach the total.
                    m_nbOfImportedLexicons += NbIncrementedNotifForUserDictionary;
                }
                else
                {
                    // but if last stage in error we continue
                    m_nbOfImportedLexicons = 1;
                    m_nbOfLexiconsToImport = 1;
                }
                result = DialogResult.OK;
            }

            // if user said he wanted to cancel
            if (importMessage == ImportMessage.ErrorAddingWordsToLexicon || result == DialogResult.Cancel)
            {
                // On Cancel, or on any serialization error, the record total rolls back to the
                // last value that reached disk. If nothing was saved, skipped records and imported
                // address books are also reset.
                m_nbTotalOfImportedRecords = m_fatalError_nbTotalOfSerializedRecords;
                if (m_nbTotalOfImportedRecords == 0)
                {
                    m_nbTotalOfSkippedRecords = 0;
                    m_fatalError_nbTotalOfImportedLexicons = 0;
                }
            }

            if (importMessage == ImportMessage.ErrorAccessingAddressBooks)
            {
                // Local address books that were not imported count as skipped, unless the skipped
                // total is already larger. With 3 local databases and 1 imported, 2 are reported
                // skipped. If the rollback above zeroed the imported count, every local database
                // counts as skipped.
                int nbFatalErrLexicons = m_fatalError_localDataBasesCount - m_fatalError_nbTotalOfImportedLexicons;
                if (nbFatalErrLexicons > m_nbTotalOfSkippedLexicons)
                {
                    m_nbTotalOfSkippedLexicons = nbFatalErrLexicons;
                }
            }

            NotifyLexiconsImport(m_nbOfImportedLexicons, m_nbOfLexiconsToImport, m_nbTotalOfImportedRecords, m_nbTotalOfSkippedRecords, m_nbTotalOfSkippedLexicons);

            return result;
        }
        private string RemoveFirstChar(string line)
        {
            // first char is an other value than 0 
            // and the three next is 0
            // event when the value is 00
            if (line.Length >= 4)
            {
                char[] subCh = line.ToCharArray(0, 4);
                // The first character is dropped only when characters 1 to 3 are NUL. Lines
                // shorter than 4 characters are returned unchanged.
                if (subCh[1].Equals(NullChar) && subCh[2].Equals(NullChar) && subCh[3].Equals(NullChar))
                {
                    line = line.Remove(0, 1);
                }
            }

            return line;
        }
        private bool ContainsEscapeInFirstChar(string word)
        {
            int chNum = Convert.ToInt32(word.ToCharArray(0, 1)[0]);
            // Words starting with character codes 0 to 29 are not added.
            return (chNum >= 0 && chNum <= 29) ? true : false;
        }
        /// <summary>
        /// Gets the local data bases.
        /// </summary>
        private IEnumerable LocalDataBases
        {
            get
            {
                IEnumerable localDataBases = (IEnumerable)Session.GetType().InvokeMember(
                            Application.AddressBooksPropertyName
                            , BindingFlags.GetProperty
                            , null
                            , Session
                            , null);

                if (localDataBases == null)
                {
                    // A null address book list is treated as a failed login.
                    throw new Exception(string.Format("'{0}': Login failed.", ApplicationName.ToString()));
                }

                return localDataBases;
            }
        }
        /// <summary>
        /// Gets the local data bases count.
        /// </summary>
        private int LocalDataBasesCount
        {
            get
            {
                int n = 0;
                IEnumerable localDataBases = LocalDataBases;
                if (localDataBases != null)
                {
                    foreach (Object obj in localDataBases)
                    {
                        using (IDatabase dataBase = new Database(obj))
                        {
                            if (dataBase.Server.Length == 0 && dataBase.FilePath.Length > 0)
                            {
                                n++;
                            }
                        }
                    }
                }
                // This getter has a side effect: it records the local database count that
                // SetFatalError compares against.
                return m_fatalError_localDataBasesCount = n;
            }
        }
        /// <summary>
        /// Gets the local data base path.
        /// </summary>
        private string UserDictionaryPath
        {
            get
            {
                string dictDir = string.Empty;
                // Directories are searched in order: Directory, then DataDirectory. SPELL_DIR is
                // returned without checking for the file, so the caller must still test that it
                // exists. An empty environment value makes Path.Combine yield just the file name,
                // which resolves against the current directory.
                if (!File.Exists(Path.Combine(dictDir = EnvironmentString(Application.UserDirectoryParam), Application.UserDictionaryFileName)))
                    if (!File.Exists(Path.Combine(dictDir = EnvironmentString(Application.UserDataDirectoryParam), Application.UserDictionaryFileName)))
                        dictDir = EnvironmentString(Application.UserSpellDirParam);
                return dictDir;
            }
        }
        /// <summary>
        /// Gets the specified environment string param.
        /// </summary>
        /// <param name="param">The param.</param>
        /// <returns></returns>
        private string EnvironmentString(string param)
        {
            return (string)Session.GetType().InvokeMember(
                        Application.GetEnvironmentStringMethodName
                        , BindingFlags.InvokeMethod
                        , null
                        , Session
                        , new object[] { param, true });
        }
        /// <summary>
        /// Notifies the event handler.
        /// </summary>
        /// <param name="nbOfImportedLexicons">The nb of imported lexicons.</param>
        /// <param name="nbOfLexiconsToImport">The nb of lexicons to import.</param>
        /// <param name="nbTotalOfImportedRecords">The nb total of imported records.</param>
        /// <param name="nbTotalOfSkippedRecords">The nb total of skipped records.</param>
        /// <param name="nbTotalOfSkippedLexicons">The nb total of skipped lexicons.</param>
        private void NotifyLexiconsImport(int nbOfImportedLexicons, int nbOfLexiconsToImport, int nbTotalOfImportedRecords, int nbTotalOfSkippedRecords, int nbTotalOfSkippedLexicons)
        {
            if (m_importHandler != null)
            {
                // Hack : incorrect calcul for desactivated address books
                if (nbOfImportedLexicons <= nbOfLexiconsToImport)
                {
                    m_importHandler(this, new ImportEventArgs(nbOfImportedLexicons, nbOfLexiconsToImport, nbTotalOfImportedRecords, nbTotalOfSkippedRecords, nbTotalOfSkippedLexicons));
                }
            }
        }
        /// <summary>
        /// Notifies the error event handler.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="details">The details.</param>
        /// <returns></returns>
        private DialogResult NotifyErrorLexiconsImport(ImportMessage message, string details)
        {
            if (m_errorImportHandler != null)
            {
                return m_errorImportHandler(this, new ErrorImportEventArgs(message, details));
            }
            // With no error handler every fatal error answers Cancel, so the import stops.
            return DialogResult.Cancel;
        }
        /// <summary>
        /// Gets a value indicating whether this instance is installed.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is installed; otherwise, <c>false</c>.
        /// </value>
        public static bool IsInstalled
        {
            get
            {
                // Installed only means the session COM class is registered; the version is not
                // checked.
                using (RegistryKey classIdKeyPath = Registry.ClassesRoot.OpenSubKey(Application.ClassIdKeyPath))
                {
                    return classIdKeyPath != null;
                }
            }
        }
        /// <summary>
        /// Gets the major version.
        /// </summary>
        /// <value>The major version.</value>
        public static decimal MajorVersion
        {
            get
            {
                // Stays -1 when the registry key or value is missing or cannot be parsed.
                decimal majorVersion = new decimal(-1);
                using (RegistryKey currentVersionKey = Registry.CurrentUser.OpenSubKey(Application.CurrentVersionKeyPath))
                {
                    string notesVersion = currentVersionKey != null ?
                        (string)currentVersionKey.GetValue(Application.NotesVersionValueName, string.Empty) : string.Empty;

                    if (notesVersion.Length > 0)
                    {
                        try
                        {
                            // Two-digit groups: "080501" gives 8, 5 and 1, which becomes "8.51"
                            // and then 8.51. A value shorter than 6 characters throws and is
                            // logged.
                            majorVersion = Convert.ToDecimal(Convert.ToInt32(notesVersion.Substring(0, 2)).ToString() + "."
                                + Convert.ToInt32(notesVersion.Substring(2, 2)).ToString()
                                + Convert.ToInt32(notesVersion.Substring(4, 2)).ToString(), System.Globalization.CultureInfo.InvariantCulture);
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
        /// Shows the Lotus Notes main window.
        /// </summary>
        public static void Show()
        {
            try
            {
                Process[] prc = Process.GetProcessesByName(Application.ProcessName);
                foreach (Process p in prc)
                {
                    // Only the first process with a main window is used; processes without one are
                    // skipped.
                    if (p.MainWindowHandle != IntPtr.Zero)
                    {
                        NativeWindowHandle nativeWindowHandle = new NativeWindowHandle(p.MainWindowHandle);

                        // bring the app to front
                        Constants.WindowStyle windowStyle = nativeWindowHandle.Style;
                        // A minimized window is restored before being brought to the foreground.
                        if ((windowStyle & Constants.WindowStyle.Minimize) != 0)
                        {
                            nativeWindowHandle.Show(Constants.ShowWindow.Restore);
                        }
                        nativeWindowHandle.SetForeground();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        /// <summary>
        /// Gets the Lotus Notes application session.
        /// </summary>
        private object Session
        {
            get
            {
                if (m_session == null)
                {
                    // The COM session is created on first use and kept until Dispose. If the
                    // ProgID is not registered, creation throws, and the public callers log the
                    // error.
                    return m_session = Activator.CreateInstance(ComObjects.GetTypeFromProgID(Application.SessionProgId));
                }
                return m_session;
            }
        }
        #endregion
    }
    #endregion
}
