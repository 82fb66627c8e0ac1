/*
 * Drives an installed Word through late-bound COM calls, each made with InvokeMember on one
 * application object. Create hands out a single shared wrapper, ApplicationObject creates the COM
 * object on first use and caches it, and Dispose releases it. Document and Dictionary wrap the
 * objects Word returns and release their own references. To load lexicons, the code asks Word for
 * its custom dictionaries, calls Quit, and then reads each dictionary file from disk line by line
 * into a lexicon.
 */
using Calbelia.Diagnostics.Log;
using Calbelia.ApplicationInterfacers.LexiconsApp;
using Calbelia.Lexicons;
using Calbelia.Runtime;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Win32;
using System.IO;
using Calbelia.ApplicationInterfacers.MicrosoftWord;

namespace Calbelia.ApplicationInterfacers.MicrosoftWord
{
    /// <summary>
    /// Application control is used for initializing and managing application interaction
    /// </summary>
    public sealed class Application : IApplication, IDisposable, ILexiconsAppWrapper, IApplicationWrapper
    {
        #region Public Methods

        /// <summary>
        /// Creates object for remote application interfacing
        /// </summary>
        /// <returns></returns>
        public static IApplication Create()
        {
            // The wrapper is built on the first call only, and later calls return the same
            // instance, so every caller shares one COM application object.
            if (m_applicationWrapper == null)
            {
                m_applicationWrapper = new Application();
            }
            return m_applicationWrapper;
        }

        #endregion

        /// <summary>
        /// Private, so Create is the only way to obtain an instance.
        /// </summary>
        private Application()
        {
        }

        /// <summary>
        /// IDispose.Destructor
        /// </summary>
        ~Application()
        {
            // Runs only when Dispose was never called, because Dispose suppresses finalization,
            // and still releases the COM reference.
            Dispose(false);
        }

        #region IDisposable method
        public void Dispose()
        {
            // Dispose and the finalizer share one release path, and suppressing finalization
            // afterwards keeps it from running a second time.
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // The disposing flag is never read, so both paths release the same way. Releasing does
            // not close Word, which needs Quit. Setting the field to null makes the next
            // ApplicationObject access start a fresh instance.
            if (m_application != null)
            {
                ComObjects.ReleaseComObject(m_application);
                m_application = null;
            }
        }
        #endregion

        #region IApplication Members

        int IApplication.MajorVersion
        {
            // Explicit interface member that forwards to the static, registry-based MajorVersion.
            get { return MajorVersion; }
        }

        public bool Visible
        {
            get
            {
                // Reading or setting Visible goes through ApplicationObject, so it starts Word if
                // no instance exists yet.
                return (bool)ApplicationObject.GetType().InvokeMember(VisiblePropertyName, BindingFlags.GetProperty, null, ApplicationObject, null);
            }
            set
            {
                ApplicationObject.GetType().InvokeMember(VisiblePropertyName, BindingFlags.SetProperty, null, ApplicationObject, new object[] {value});
            }
        }

        public IDocument CreateDocument()
        {
            IDocument document;

            try
            {
                object documents = ApplicationObject.GetType().InvokeMember(DocumentsPropertyName, BindingFlags.GetProperty, null, ApplicationObject, null);
                object createdDocument;

                // Versions above 8 pass four optional arguments to Documents.Add and older ones
                // pass two, with Missing.Value letting COM use each default. MajorVersion reads
                // the registry on every call, and -1 (version unknown) selects the two-argument
                // form.
                if (MajorVersion > 8)
                {
                    createdDocument = documents.GetType().InvokeMember(AddMethodName, BindingFlags.InvokeMethod, null, documents, new object[] {Missing.Value, Missing.Value, Missing.Value, Missing.Value});
                }
                else
                {
                    createdDocument = documents.GetType().InvokeMember(AddMethodName, BindingFlags.InvokeMethod, null, documents, new object[] {Missing.Value, Missing.Value});
                }
                    
                // The raw COM document is wrapped so its reference can be released through
                // Document.Dispose.
                document = new Document(createdDocument);
            }
            catch(System.Reflection.TargetInvocationException ex)
            {
                // Only failures raised inside a COM call are caught here, and the caller then gets
                // whatever NullObject.ForType supplies for IDocument rather than null. Other
                // exception types propagate.
                Log.Error(ex);
                document = (IDocument)NullObject.ForType(typeof(IDocument));                
            }

            return document;
        }

        public void AddPicture(string path)
        {
            try
            {
                // The picture goes in as an inline shape at the current selection, so where it
                // lands depends on earlier SetRange or InsertAfter calls. Only the path is given,
                // and the other three optional arguments take defaults.
                object selection= ApplicationObject.GetType().InvokeMember(SelectionPropertyName, BindingFlags.GetProperty, null, ApplicationObject, null);
                object inlineShapes = selection.GetType().InvokeMember(InlineShapesPropertyName, BindingFlags.GetProperty, null, selection, null);

                inlineShapes.GetType().InvokeMember(AddPictureMethodName, BindingFlags.InvokeMethod, null, inlineShapes, new object[] { path, Missing.Value, Missing.Value, Missing.Value });
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
				// The path is logged with the error so the failing picture can be identified, and
				// nothing is rethrown.
				Log.ErrorId(path,ex);
            }
        }

        public void InsertAfter(string text)
        {
            try
            {
                object selection = ApplicationObject.GetType().InvokeMember(SelectionPropertyName, BindingFlags.GetProperty, null, ApplicationObject, null);
                // Text is appended after the current selection. Errors are logged and swallowed,
                // so the caller cannot tell whether anything was inserted.
                selection.GetType().InvokeMember(InsertAfterMethodName, BindingFlags.InvokeMethod, null, selection, new object[] { text});
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                Log.Error(ex);
            }
        }

        public void SetRange(int startIndex, int length)
        {
            try
            {
                object selection = ApplicationObject.GetType().InvokeMember(SelectionPropertyName, BindingFlags.GetProperty, null, ApplicationObject, null);
                // Both integers go unchanged to the selection's SetRange as its two arguments.
                selection.GetType().InvokeMember(SetRangeMethodName, BindingFlags.InvokeMethod, null, selection, new object[] { startIndex, length });
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                Log.Error(ex);
            }
        }

        public void InsertPageBreak()
        {
            try
            {
                object selection = ApplicationObject.GetType().InvokeMember(SelectionPropertyName, BindingFlags.GetProperty, null, ApplicationObject, null);
                // Inserts a break of the kind given by the PageBreak constant at the selection.
                selection.GetType().InvokeMember(InsertBreakMethodName, BindingFlags.InvokeMethod, null, selection, new object[] {PageBreak});
            }
            catch(System.Reflection.TargetInvocationException ex)
            {
                Log.Error(ex);
            }
        }

        public void Quit()
        {
            try
            {
                // All three optional arguments of Quit take defaults. m_application keeps its
                // reference afterwards, so Dispose is still what releases it.
                ApplicationObject.GetType().InvokeMember(QuitMethodName, BindingFlags.InvokeMethod, null, ApplicationObject, new object[] {Missing.Value, Missing.Value, Missing.Value});
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                Log.Error(ex);
            }
        }

        #endregion

        #region ILexiconsAppWrapper Members
        /// <summary>
        /// The name of Application
        /// </summary>
        public ApplicationName ApplicationName { get { return ApplicationName.MicrosoftWord; } }

        /// <summary>
        /// Provides the array of lexicons of application
        /// </summary>
        public ILexicon[] Lexicons
        {
            get
            {
                // LexiconIds quits Word once enumeration ends, and the files are then read from
                // disk without Word. Lexicons that fail to load come back null and are skipped by
                // Add. An exception ends the loop, but the lexicons gathered so far are still
                // returned.
                ArrayList lexicons = new ArrayList();
                try
                {
                    // load all custom dictionaries
                    foreach(LexiconId id in this.LexiconIds)
                    {
                        this.Add(lexicons, this.GetLexicon(id));
                    }
                }
                catch (System.Exception ex)
                {
                    Log.Error(ex);
                }
                // Yields an empty array, not null, when nothing could be loaded.
                return (ILexicon[])lexicons.ToArray(typeof(ILexicon));
            }
        }

        /// <summary>
        /// Provides the array of lexicons' ids of application
        /// </summary>
        public LexiconId[] LexiconIds
        {
            get
            {
                ArrayList lexiconIds = new ArrayList();
                try
                {
                    // An enumeration failure is logged, and the ids collected before it are still
                    // returned.
                    this.GetIds(lexiconIds);
                }
                catch (System.Exception ex)
                {
                    Log.Error(ex);
                }
                return (LexiconId[])lexiconIds.ToArray(typeof(LexiconId));
            }
        }

        /// <summary>
        /// Provides lexicon with such id
        /// </summary>
        /// <param name="id">id of lexicon</param>
        /// <returns>instance of lexicon</returns>
        public ILexicon GetLexicon(LexiconId id)
        {
            try
            {
                // The lexicon is created from the id and then filled from its file. On any failure
                // the error is logged and null is returned.
                ILexicon lexicon = Calbelia.Lexicons.Lexicon.Create(id);
                this.GetLexicon(lexicon);
                return lexicon;
            }
            catch (System.Exception ex)
            {
                Log.Error(ex);
            }
            return null;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Drops null lexicons so failed loads do not appear in the result.
        /// </summary>
        private void Add(System.Collections.ArrayList collection, ILexicon lexicon)
        {
            if (lexicon != null)
            {
                collection.Add(lexicon);
            }
        }

        private void GetIds(ArrayList lexiconIds)
        {
            try
            {
                // get all custom dictionaries
                foreach (object obj in this.CustomDictionaries)
                {
                    // Each dictionary COM object is wrapped and disposed right after its path and
                    // name are read, so its reference is released within the same iteration.
                    using (IDictionary dict = new Dictionary(obj))
                    {
                        string path = dict.Path;
                        string name = dict.Name;
                        // check validity of path and name
                        if (path.Length > 0 && name.Length > 0)
                        {
                            // Only entries with both a non-empty path and a non-empty name become
                            // ids, typed as custom dictionaries owned by Word.
                            LexiconId id = new LexiconId(LexiconType.CustomDictionary, LexiconOwner.MicrosoftWord, path, name);
                            lexiconIds.Add(id);
                        }
                    }
                }
            }
            finally
            {
                // Quit is called whether or not enumeration throws.
                this.Quit();
            }
        }

        private void GetLexicon(ILexicon lexicon)
        {
            // The file location is the id's path combined with its name. A missing file leaves the
            // lexicon empty, with no error.
            string path = System.IO.Path.Combine(lexicon.Id.Path, lexicon.Id.Name);
            if (path.Length > 0 && System.IO.File.Exists(path))
            {
                try
                {
                    Log.Info("Lexicon: {0}", lexicon.Id.ToString());
                    // Start time for the load duration logged after reading.
                    DateTime dt = DateTime.Now;

                    // text dictionary
                    using (StreamReader reader = new StreamReader(path, System.Text.Encoding.UTF8))
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            // ignore empty line
                            if (line.Length > 0 && line.IndexOf(LanguageIdentification) < 0)
                            {
                                // Each non-empty line becomes one word, except lines containing
                                // the LanguageIdentification marker, which are skipped. The file
                                // is read as UTF-8.
                                lexicon.AddWord(line);
                            }
                        }
                    }

                    Log.Info("{0} words in the dictionary: {1}. Load time: {2}", lexicon.Words.Count, lexicon.Id.Name, DateTime.Now.Subtract(dt));
                }
                catch(Exception e)
                {
                    // A read or add failure is rethrown carrying the file path and the original
                    // message. GetLexicon(LexiconId) catches it and returns null.
                    throw new Exception(string.Format("Could not get lexicon from file : '{0}', reason : '{1}'", path, e.Message));
                }
            }
        }

        #endregion

        #region Private Properties

        private System.Collections.IEnumerable CustomDictionaries
        {
            get
            {
                System.Collections.IEnumerable dictionaries= (System.Collections.IEnumerable)this.ApplicationObject.GetType().InvokeMember(CustomDictionariesPropertyName, BindingFlags.GetProperty, null, this.ApplicationObject, null);
                // Word may return null for the collection, so an empty list is substituted and
                // GetIds can iterate without a check.
                return (dictionaries == null) ? (IEnumerable)new ArrayList() : dictionaries;
            }
        }

        #endregion

        #region Public Static Properties

        /// <summary>
        /// Indicates whether current application is installed on the system.
        /// </summary>
        public static bool IsInstalled
        {
            get
            {
                // Installation is judged only by whether the class-id subkey exists under
                // HKEY_CLASSES_ROOT.
                using(RegistryKey key = Registry.ClassesRoot.OpenSubKey(ClassIdKeyPath))
                {
                    return (key != null);
                }
            }
        }

        /// <summary>
        /// Version of the installed application.
        /// Returns -1 when can't determine
        /// </summary>
        public static int MajorVersion
        {
            get
            {
                int version = -1;
                using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(CurrentVersionKeyPath))
                {
                    // A missing key or an empty default value leaves version at -1.
                    string currentVersion = (key != null) ? (string)key.GetValue(string.Empty, string.Empty) : string.Empty;
                    if(currentVersion.Length > 0)
                    {
                        try
                        {
                            // Takes the text after the last dot, so a default value ending in .11
                            // yields 11. With no dot, LastIndexOf gives -1 and the whole string is
                            // parsed. A non-numeric tail is logged and -1 is kept.
                            version = Convert.ToInt32(currentVersion.Substring(currentVersion.LastIndexOf(".") + 1));
                        }
                        catch(Exception ex)
                        {
                            Log.Error(ex);
                        }
                    }
                }
                return version;
            }
        }

        #endregion

        #region Private Properties

        private object ApplicationObject
        {
            get
            {
                // Created from the ProgID on first access and then cached. Every COM call in this
                // class passes through here, so the first call of any kind starts Word.
                return (this.m_application != null) ? this.m_application : this.m_application = System.Activator.CreateInstance(ComObjects.GetTypeFromProgID(ApplicationProgId));
            }
        }
        #endregion

        #region Private Fields

        [NonSerialized] private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();

        /// <summary>
        /// Shared instance returned by Create.
        /// </summary>
        private static IApplication m_applicationWrapper;
        /// <summary>
        /// Late-bound Word application object, null until first use and again after Dispose.
        /// </summary>
        private object m_application;

        /// <summary>
        /// Registry subkeys under HKEY_CLASSES_ROOT read by IsInstalled and MajorVersion.
        /// </summary>
        private const string ClassIdKeyPath = @"Word.Application\CLSID\";
        private const string CurrentVersionKeyPath = @"Word.Application\CurVer\";

        private const string ApplicationProgId = "Word.Application";

        private const string VisiblePropertyName = "Visible";
        private const string DocumentsPropertyName = "Documents";
        private const string AddMethodName = "Add";
        private const string QuitMethodName = "Quit";
        private const string SelectionPropertyName = "Selection";
        private const string InlineShapesPropertyName = "InlineShapes";
        private const string AddPictureMethodName = "AddPicture";
        private const string InsertBreakMethodName = "InsertBreak";
        private const string InsertAfterMethodName = "InsertAfter";
        private const string SetRangeMethodName = "SetRange";

        public const string FileExtension = ".doc";
        /// <summary>
        /// Break type passed to InsertBreak by InsertPageBreak.
        /// </summary>
        private const int PageBreak = 7;
        #endregion

        #region Dictionary folders

        private const string CustomDictionariesPropertyName = "CustomDictionaries";

        /// <summary>
        /// Lines of a dictionary file that contain this text are not added as words.
        /// </summary>
        private const string LanguageIdentification = "#LID";

        #endregion
    }
}
