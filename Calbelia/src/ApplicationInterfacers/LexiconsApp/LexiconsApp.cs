/*
 * Models the lexicon configuration as an XML-serializable three-level tree and stores it, along
 * with a plain set of strings, in XML files. A LexiconsAppConfig holds LexiconsType entries keyed
 * by Type, each LexiconsType holds LexiconsFiles groups keyed by Path, and each group holds
 * LexiconsFile entries keyed by Name; GetLexiconIds walks that tree and builds one LexiconId per
 * file. The three collection classes share one pattern: an ArrayList behind an array property that
 * is copied on every get and set, contract checks on Add and Remove, and equality by key alone, so
 * Contains, Remove and Replace match by key. The two serializer classes turn a short name into a
 * full .xml path under the user's data folder, then write or read the file, logging errors raised
 * while doing so rather than passing them on.
 */
namespace Calbelia.ApplicationInterfacers.LexiconsApp
{
	using System;
	using System.IO;
	using System.Collections;
	using System.Xml;
	using System.Xml.Serialization;
	using Calbelia.Core;
	using Calbelia.Collections;
	using Calbelia.Lexicons;
	using Calbelia.Diagnostics.Log;
	using Calbelia.Diagnostics.DesignByContract;

    /// <summary>
    /// Class that represents Lexicons App Config File 
    /// </summary>
    [XmlRoot("LexiconsAppConfig")]
    public partial class LexiconsAppConfig
    {
        #region Class Constructors
        /// <summary>
        /// Copies the given array into the internal list, so later changes to the caller's array do
        /// not reach this config; duplicate Types are not checked here, only in Add.
        /// </summary>
        public LexiconsAppConfig(LexiconsType[] lexiconsTypes)
        {
            Require.IsNotNull(lexiconsTypes, "lexiconsTypes");
            m_lexiconsTypes = new ArrayList(lexiconsTypes);
        }
        #endregion

        #region Constant Properties
        /// <summary>
        /// Each read builds a new instance, so callers can fill it without touching any shared
        /// object.
        /// </summary>
        public static LexiconsAppConfig Empty
        {
            get { return new LexiconsAppConfig(); }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The getter and setter copy between array and list, so editing a returned array changes
        /// nothing here; to change the config, assign a whole new array or use Add, Remove and
        /// Replace.
        /// </summary>
        [XmlArrayItemAttribute(ElementName="LexiconsType", IsNullable = true, Type=typeof(LexiconsType))]
        public LexiconsType[] LexiconsTypes
        {
            get { return (LexiconsType[])m_lexiconsTypes.ToArray(typeof(LexiconsType)); }
            set 
            { 
                Require.IsNotNull(value, "value");
                m_lexiconsTypes = new ArrayList(value); 
            }
        }

        /// <summary>
        /// Gets array of lexicons id's 
        /// </summary>
        /// <param name="owner">specifies the owner of the lexicons id's</param>
        /// <returns>array of lexicons id's</returns>       
        public LexiconId[] GetLexiconIds(LexiconOwner owner)
        {
            // Walks type, then group, then file, so ids come out in that nested order; e.g. one
            // type with two groups of 2 and 3 files yields 5 ids, each carrying the type, the
            // owner, the group's Path and the file's Name. A config with no types, or types with
            // no files, yields an empty array, not null.
            ArrayList lexiconIds = new ArrayList();
            LexiconId lexiconId;
            foreach(LexiconsType lexiconsType in LexiconsTypes)
            {
                foreach(LexiconsFiles lexiconsFiles in lexiconsType.LexiconsFilesArray)
                {
                    foreach(LexiconsFile lexiconsFile in lexiconsFiles.Files)
                    {
                        lexiconId = new LexiconId(lexiconsType.Type, owner, lexiconsFiles.Path, lexiconsFile.Name);
                        lexiconIds.Add(lexiconId);
                    }
                }
            }
            return (LexiconId[])lexiconIds.ToArray(typeof(LexiconId));       
        }      
        #endregion

        #region Public Methods
        /// <summary>
        /// ArrayList.Contains compares with LexiconsType.Equals, which looks only at Type, so any
        /// entry with the same Type counts as present even if its file groups differ.
        /// </summary>
        public bool Contains(LexiconsType lexiconsType)
        {
            Require.IsNotNull(lexiconsType, "lexiconsType");
            return m_lexiconsTypes.Contains(lexiconsType);          
        }
        #endregion

        #region IList - like interface
        public int Count
        {
            get 
            { 
                return m_lexiconsTypes.Count; 
            }
        }

        /// <summary>
        /// Both bounds are checked before the list is touched; an index equal to Count fails the
        /// second check.
        /// </summary>
        public LexiconsType this[int index]
        {
            get
            {
                Require.IsTrue(index >= 0, String.Format("index: '{0}'", index), typeof(ArgumentOutOfRangeException));
                Require.IsTrue(index < this.Count, String.Format("index: '{0}', count '{1}'", index, this.Count), typeof(ArgumentOutOfRangeException));
                return (LexiconsType)m_lexiconsTypes[index];
            }
        }

        /// <summary>
        /// Linear search that returns the first entry with a matching Type, or null when none
        /// matches, rather than throwing.
        /// </summary>
        public LexiconsType this[Calbelia.Lexicons.LexiconType type]
        {
            get
            {
                foreach(LexiconsType lexiconsType in LexiconsTypes)
                {
                    if(lexiconsType.Type == type)
                        return lexiconsType;
                }
                return null;                
            }
        }   

        /// <summary>
        /// Refuses an entry whose Type is already present, raising DuplicatedLexiconsTypeException
        /// through the contract check.
        /// </summary>
        public void Add(LexiconsType lexiconsType)
        {
            Require.IsNotNull(lexiconsType, "lexiconsType");
            Require.IsFalse(Contains(lexiconsType), String.Format("A lexiconsType with type: '{0}' already in collection", lexiconsType.Type), typeof(DuplicatedLexiconsTypeException));
            m_lexiconsTypes.Add(lexiconsType);
        }
        
        /// <summary>
        /// Removes the stored entry with the same Type, which may be a different object from the
        /// argument; an absent Type raises NoLexiconsTypeException.
        /// </summary>
        public void Remove(LexiconsType lexiconsType)
        {
            Require.IsNotNull(lexiconsType, "lexiconsType");
            Require.IsTrue(Contains(lexiconsType), String.Format("No lexiconsType with type: '{0}' in collection", lexiconsType.Type), typeof(NoLexiconsTypeException));
            m_lexiconsTypes.Remove(lexiconsType);            
        }

        /// <summary>
        /// Swaps in the new entry for its Type, or simply adds it if the Type is new. Because it
        /// removes and then adds, the entry moves to the end: with types A, B, C, replacing B gives
        /// A, C, B.
        /// </summary>
        public void Replace(LexiconsType lexiconsType)
        {
            Require.IsNotNull(lexiconsType, "lexiconsType");
            if(Contains(lexiconsType))
                Remove(lexiconsType);
            Add(lexiconsType);
        }
        #endregion                             

        #region Private Fields
        /// <summary>
        /// Holds LexiconsType items; set by the constructor or the LexiconsTypes setter, both of
        /// which copy their input.
        /// </summary>
        private ArrayList m_lexiconsTypes;
        #endregion
    }

    /// <summary>
    /// Class that represents Lexicons File
    /// </summary>
    [XmlRoot(Namespace="", ElementName="LexiconsFile")]
    public class LexiconsFile: ICloneable
    {
        #region Constant Fields
        /// <summary>
        /// Placeholder name used by the parameterless constructor, since Name may never be empty.
        /// </summary>
        private const string NoneValue = "None";
        #endregion

        #region Class Constructors
        /// <summary>
        /// XmlSerializer builds objects through a public parameterless constructor and then sets
        /// properties from the XML, so the placeholder name is replaced once the Name attribute is
        /// read.
        /// </summary>
        public LexiconsFile()
            :this(LexiconsFile.NoneValue, String.Empty)
        { 
        }

        /// <summary>
        /// The name must not be empty; the path is stored as given and may be empty.
        /// </summary>
        public LexiconsFile(string name, string filePath)
        {
            Require.IsNotEmpty(name, "name");
            this.Name = name;
            this.FilePath = filePath;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Wraps the name in parentheses, e.g. "core" becomes "(core)"; GetHashCode relies on this
        /// text.
        /// </summary>
        public override string ToString()
        {
            return String.Format("({0})", this.Name);
        }

        /// <summary>
        /// A null argument fails the contract check instead of returning false; an object of any
        /// other type returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            Require.IsNotNull(obj, "obj");
            if(!(obj is LexiconsFile)) 
                return false;
            return this.Equals(obj as LexiconsFile);
        }

        /// <summary>
        /// Two files are equal when their names match exactly, case included; FilePath is ignored,
        /// so the same name with different paths counts as a duplicate in LexiconsFiles.
        /// </summary>
        public bool Equals(LexiconsFile obj)
        {
            Require.IsNotNull(obj, "obj");
            return !object.ReferenceEquals(obj, null) &&
                    this.Name.Equals(obj.Name);
        }

        /// <summary>
        /// Hashing the ToString text keeps hash codes in step with Equals, since both depend only
        /// on Name.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }    

        /// <summary>
        /// Typed wrapper over the explicit ICloneable.Clone.
        /// </summary>
        public LexiconsFile Clone()
        {
            return (LexiconsFile)((ICloneable)this).Clone();
        }

        // ICloneable implementation
        object ICloneable.Clone()
        {
            // Copies Name and FilePath into a new object; both are strings, so the copy is
            // independent.
            return new LexiconsFile(this.Name, this.FilePath);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Stored as the Name attribute of the LexiconsFile element; the setter rejects empty
        /// values.
        /// </summary>
        [XmlAttribute(AttributeName="Name", Namespace="")]
        public string Name
        {
            get { return m_name; }
            set 
            { 
                Require.IsNotEmpty(value, "value");
                m_name = value; 
            }
        }

        /// <summary>
        /// Serialized as the element's text, giving XML like &lt;LexiconsFile
        /// Name="core"&gt;path&lt;/LexiconsFile&gt;; any value, empty included, is accepted.
        /// </summary>
        [XmlText()]
        public string FilePath
        {
            get { return m_filePath; }
            set { m_filePath = value; }
        }                      
        #endregion

        #region Private Fields
        private string m_name = String.Empty;
        private string m_filePath = String.Empty;
        private static Log Log = new Log();
        #endregion
    }

    /// <summary>
    /// A group of lexicon files sharing one Path; LexiconsType.Add keeps Paths distinct, and Add
    /// here keeps file Names distinct.
    /// </summary>
    [XmlRoot(Namespace="", ElementName="LexiconsFiles")]
    public class LexiconsFiles: ICloneable
    {        
        #region Class Constructors
        /// <summary>
        /// Path must not be empty; the file array is copied, so the caller's array stays separate.
        /// </summary>
        public LexiconsFiles(string path, LexiconsFile[] lexiconsFiles)
        {
            Require.IsNotEmpty(path, "path");
            Require.IsNotNull(lexiconsFiles, "lexiconsFiles");
            this.Path = path;
            m_lexiconsFiles = new ArrayList(lexiconsFiles);
        }
        #endregion

        #region Public methods
        public override string ToString()
        {
            return String.Format("({0})", this.Path);
        }

        public override bool Equals(object obj)
        {
            Require.IsNotNull(obj, "obj");
            if(!(obj is LexiconsFiles)) 
                return false;
            return this.Equals(obj as LexiconsFiles);
        }

        /// <summary>
        /// Equality uses Path alone, compared exactly; the files inside play no part.
        /// </summary>
        public bool Equals(LexiconsFiles obj)
        {
            Require.IsNotNull(obj, "obj");
            return !object.ReferenceEquals(obj, null) &&
                    this.Path.Equals(obj.Path);            
        }

        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }    
     
        public LexiconsFiles Clone()
        {
            return (LexiconsFiles)((ICloneable)this).Clone();
        }

        // ICloneable implementation
        object ICloneable.Clone()
        {
            // Copies the array of references only: the clone gets its own list, but the
            // LexiconsFile objects are shared, so renaming a file through the clone also renames
            // it in the original.
            LexiconsFile[] files = new LexiconsFile[this.Files.Length];
            this.Files.CopyTo(files, 0);            
            return new LexiconsFiles(this.Path, files);
        }
        #endregion

        #region Public Properties
        [XmlAttribute(AttributeName="Path", Namespace="")]
        public string Path
        {
            get { return m_path; }
            set 
            { 
                Require.IsNotEmpty(value, "value");
                m_path = value; 
            }
        }       

        /// <summary>
        /// With no wrapping element, each file is written as a LexiconsFile child directly inside
        /// LexiconsFiles.
        /// </summary>
        [XmlElement("LexiconsFile")]
        public LexiconsFile[] Files
        {
            get { return (LexiconsFile[])m_lexiconsFiles.ToArray(typeof(LexiconsFile)); }
            set
            { 
                Require.IsNotNull(value, "value");
                m_lexiconsFiles = new ArrayList(value); 
            }
        }       
        #endregion

        #region Public Methods
        public bool Contains(LexiconsFile lexiconsFile)
        {
            Require.IsNotNull(lexiconsFile, "lexiconsFile");
            return m_lexiconsFiles.Contains(lexiconsFile);
        }
        #endregion

        #region IList - like interface
        public int Count
        {
            get { return m_lexiconsFiles.Count; }
        }

        /// <summary>
        /// Unlike the other indexers, this one returns the file's Name, not the LexiconsFile
        /// object.
        /// </summary>
        public string this[int index]
        {
            get
            {
                Require.IsTrue(index >= 0, String.Format("index: '{0}'", index), typeof(ArgumentOutOfRangeException));
                Require.IsTrue(index < this.Count, String.Format("index: '{0}', count '{1}'", index, this.Count), typeof(ArgumentOutOfRangeException));
                return ((LexiconsFile)m_lexiconsFiles[index]).Name;
            }
        }

        /// <summary>
        /// Exact, case-sensitive name match; returns null when no file has that name.
        /// </summary>
        public LexiconsFile this[string name]
        {
            get
            {
                foreach(LexiconsFile lexiconsFile in this.Files)
                {
                    if(lexiconsFile.Name == name)
                        return lexiconsFile;
                }
                return null;
            }
        } 

        /// <summary>
        /// Refuses a second file with the same Name, raising DuplicatedLexiconsFileNameException.
        /// </summary>
        public void Add(LexiconsFile lexiconsFile)
        {
            Require.IsNotNull(lexiconsFile, "lexiconsFile");
            Require.IsFalse(this.Contains(lexiconsFile), String.Format("The lexiconsFile: '{0}' already in collection", lexiconsFile.Name), typeof(DuplicatedLexiconsFileNameException));
            m_lexiconsFiles.Add(lexiconsFile);
        }
        
        /// <summary>
        /// Removes the stored file whose Name matches; a missing name raises
        /// NoLexiconsFileNameException.
        /// </summary>
        public void Remove(LexiconsFile lexiconsFile)
        {
            Require.IsNotNull(lexiconsFile, "lexiconsFile");
            Require.IsTrue(this.Contains(lexiconsFile), String.Format("No lexiconsFile: '{0}' in collection", lexiconsFile.Name), typeof(NoLexiconsFileNameException));
            m_lexiconsFiles.Remove(lexiconsFile);            
        }

        /// <summary>
        /// Removes any file with the same Name, then adds the new one at the end of the list.
        /// </summary>
        public void Replace(LexiconsFile lexiconsFile)
        {
            Require.IsNotNull(lexiconsFile, "lexiconsFile");
            if(this.Contains(lexiconsFile))
                this.Remove(lexiconsFile);
            this.Add(lexiconsFile);
        }
        #endregion        

        #region Private Data Fields
        private ArrayList m_lexiconsFiles;
        private string m_path = String.Empty;
        private static Log Log = new Log();
        #endregion        
    }

    /// <summary>
    /// The lexicon files of one LexiconType, grouped by folder Path; LexiconsAppConfig.Add keeps
    /// one of these per Type.
    /// </summary>
    [XmlRoot(Namespace="", ElementName="LexiconsType")]
    public class LexiconsType: ICloneable
    {
        #region Class Constructors        
        /// <summary>
        /// Only the group array is checked; it is copied into the internal list.
        /// </summary>
        public LexiconsType(Calbelia.Lexicons.LexiconType type, LexiconsFiles[] lexiconsFilesArray)
        {
            Require.IsNotNull(lexiconsFilesArray, "lexiconsFilesArray");
            this.Type = type;            
            m_lexiconsFilesArray = new ArrayList(lexiconsFilesArray);
        }
        #endregion                

        #region Public methods
        public override string ToString()
        {
            return String.Format("({0})", this.Type);
        }

        public override bool Equals(object obj)
        {
            Require.IsNotNull(obj, "obj");
            if(!(obj is LexiconsType)) 
                return false;
            return this.Equals(obj as LexiconsType);
        }

        /// <summary>
        /// Equality uses Type alone through Type.Equals; the file groups play no part.
        /// </summary>
        public bool Equals(LexiconsType obj)
        {
            Require.IsNotNull(obj, "obj");
            return !object.ReferenceEquals(obj, null) &&
                    this.Type.Equals(obj.Type);            
        }

        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }    
     
        public LexiconsType Clone()
        {
            return (LexiconsType)((ICloneable)this).Clone();
        }

        // ICloneable implementation
        object ICloneable.Clone()
        {
            // Shallow like LexiconsFiles.Clone: the new list refers to the same LexiconsFiles
            // objects.
            LexiconsFiles[] lexiconsFilesArray = new LexiconsFiles[this.LexiconsFilesArray.Length];
            this.LexiconsFilesArray.CopyTo(lexiconsFilesArray, 0);            
            return new LexiconsType(this.Type, lexiconsFilesArray);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Written as the Type attribute of the LexiconsType element.
        /// </summary>
        [XmlAttribute(AttributeName="Type", Namespace="")]
        public Calbelia.Lexicons.LexiconType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }        

        /// <summary>
        /// Each group appears as a LexiconsFiles child directly inside LexiconsType.
        /// </summary>
        [XmlElement("LexiconsFiles")]
        public LexiconsFiles[] LexiconsFilesArray
        {
            get { return (LexiconsFiles[])m_lexiconsFilesArray.ToArray(typeof(LexiconsFiles)); }
            set
            { 
                Require.IsNotNull(value, "value");
                m_lexiconsFilesArray = new ArrayList(value); 
            }
        }
        #endregion

        #region Public Methods
        public bool Contains(LexiconsFiles lexiconsFiles)
        {
            Require.IsNotNull(lexiconsFiles, "lexiconsFiles");
            return m_lexiconsFilesArray.Contains(lexiconsFiles);
        }
        #endregion

        #region IList - like interface
        public int Count
        {
            get { return m_lexiconsFilesArray.Count; }
        }

        public LexiconsFiles this[int index]
        {
            get
            {
                Require.IsTrue(index >= 0, String.Format("index: '{0}'", index), typeof(ArgumentOutOfRangeException));
                Require.IsTrue(index < this.Count, String.Format("index: '{0}', count '{1}'", index, this.Count), typeof(ArgumentOutOfRangeException));
                return (LexiconsFiles)m_lexiconsFilesArray[index];
            }
        }

        /// <summary>
        /// Exact match on Path; returns null when no group has it.
        /// </summary>
        public LexiconsFiles this[string path]
        {
            get
            {
                foreach(LexiconsFiles lexiconsFiles in this.LexiconsFilesArray)
                {
                    if(lexiconsFiles.Path == path)
                        return lexiconsFiles;
                }
                return null;
            }
        } 

        /// <summary>
        /// Refuses a group whose Path is already present, raising DuplicatedLexiconsFilesException.
        /// </summary>
        public void Add(LexiconsFiles lexiconsFiles)
        {
            Require.IsNotNull(lexiconsFiles, "lexiconsFiles");
            Require.IsFalse(this.Contains(lexiconsFiles), String.Format("The lexiconsFiles with path: '{0}' already in collection", lexiconsFiles.Path), typeof(DuplicatedLexiconsFilesException));
            m_lexiconsFilesArray.Add(lexiconsFiles);
        }
        
        public void Remove(LexiconsFiles lexiconsFiles)
        {
            Require.IsNotNull(lexiconsFiles, "lexiconsFiles");
            Require.IsTrue(this.Contains(lexiconsFiles), String.Format("No lexiconsFiles with path: '{0}' in collection", lexiconsFiles.Path), typeof(NoLexiconsFilesException));
            m_lexiconsFilesArray.Remove(lexiconsFiles);            
        }

        /// <summary>
        /// Removes any group with the same Path and appends the new one, so it moves to the end.
        /// </summary>
        public void Replace(LexiconsFiles lexiconsFiles)
        {
            Require.IsNotNull(lexiconsFiles, "lexiconsFiles");
            if(this.Contains(lexiconsFiles))
                this.Remove(lexiconsFiles);
            this.Add(lexiconsFiles);
        }
        #endregion        

        #region Private Data Fields
        private ArrayList m_lexiconsFilesArray;    
        private Calbelia.Lexicons.LexiconType m_type;        
        private static Log Log = new Log();
        #endregion
    }
     
    /// <summary>
    /// Allows binary serialization; the XML file form is written and read by
    /// LexiconsAppDataSerializer instead.
    /// </summary>
    [Serializable]
    public class LexiconsAppData: CaseInsensitiveStringSet
    {
        public LexiconsAppData()
            : base()
        { 
        }

        /// <summary>
        /// Starts from an empty set and fills it from collection through the base class's Add.
        /// </summary>
        public LexiconsAppData(CaseInsensitiveStringSet collection)
            : base()
        { 
            this.Add(collection);
        }
    }

    public class LexiconsAppConfigSerializer
    {
        #region Constant Fields
        private const string XmlFileExtension = ".xml";        
        #endregion

        #region Constructors
        /// <summary>
        /// All members are static; the protected constructor stops outside code from creating
        /// instances.
        /// </summary>
        protected LexiconsAppConfigSerializer()
        { 
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Writes the config as XML, creating or overwriting the file. Any error while opening or
        /// writing is logged and not rethrown, so Save returns normally even when nothing was
        /// written; the finally block closes the writer either way.
        /// </summary>
        public static void Save(LexiconsAppConfig lexiconsAppConfig, string fileName)
        {           
            Require.IsNotNull(lexiconsAppConfig, "lexiconsAppConfig");
            Require.IsNotEmpty(fileName, "fileName");        
            // The name is resolved before writing, so a bare "words" is saved as "words.xml" in
            // the user's Calbelia\Lexicons folder.
            fileName = LongXmlFileName(fileName);
            StreamWriter streamWriter = null;            
            try
            {                
                streamWriter = new StreamWriter(fileName);
                LexiconsAppConfigSerializer.m_serializer.Serialize(streamWriter, lexiconsAppConfig);
            }
            catch(Exception ex)
            {                
                LexiconsAppConfigSerializer.m_log.Error(String.Format("Could not save LexiconsAppConfig to file : '{0}', reason : '{1}'", fileName, ex.Message));
            }
            finally
            {
                if(streamWriter != null)
                    streamWriter.Close();
            }
        }

        /// <summary>
        /// Returns null in two cases: the resolved file does not exist, or reading or deserializing
        /// it failed, with the error logged. Otherwise it returns the deserialized config.
        /// </summary>
        public static LexiconsAppConfig Load(string fileName)
        {
            Require.IsNotEmpty(fileName, "fileName");            
            FileStream fs = null;
            LexiconsAppConfig lexiconsAppConfig = null;
            fileName = LongXmlFileName(fileName);
           
            if(File.Exists(fileName))
            {
                try
                {     
                    fs = new FileStream(fileName, FileMode.Open);
                    lexiconsAppConfig = (LexiconsAppConfig)LexiconsAppConfigSerializer.m_serializer.Deserialize(fs);
                }
                catch(Exception ex)
                {
                    LexiconsAppConfigSerializer.m_log.Error(String.Format("Could not load LexiconsAppConfig from file : '{0}', reason : '{1}'", fileName, ex.Message));
                }
                finally
                {
                    if(fs != null)
                        fs.Close();
                }
            }
            return lexiconsAppConfig;
        }

        /// <summary>
        /// Lets callers see where Save and Load will put a name; resolving may create the lexicons
        /// folder as a side effect.
        /// </summary>
        public static string XmlFilePath(string fileName)
        {
            return LongXmlFileName(fileName);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Resolves a name in steps: append .xml unless ".xml" occurs after the first character;
        /// keep the name as is if it has a separator and that folder exists; otherwise place it
        /// under the user data folder plus Calbelia\Lexicons\ and create that folder. E.g. "words"
        /// becomes "words.xml" and then &lt;data&gt;Calbelia\Lexicons\words.xml.
        /// </summary>
        private static string LongXmlFileName(string fileName)
        {
            if(fileName.Length > 0)
            {
                // Any ".xml" after position 0 counts, so "a.xml.bak" gets no extension, while
                // ".xml" alone (index 0) becomes ".xml.xml".
                int index = fileName.LastIndexOf(LexiconsAppConfigSerializer.XmlFileExtension);
                if(index <= 0)                
                    fileName += LexiconsAppConfigSerializer.XmlFileExtension; 
                index = fileName.LastIndexOf(Path.DirectorySeparatorChar);
                // A name with a separator whose folder exists is returned unchanged, relative or
                // not; names without a separator, or whose folder is missing, fall through.
                if(!(index > 0 && Directory.Exists(fileName.Substring(0, index + 1))))
                {
                    string directoryName = Calbelia.Core.Environment.LocalCurrentUserDataDirectory + LexiconsAppConfigSerializer.LexiconsPath;
                    // Path.Combine returns the second part when it is rooted, so an absolute name
                    // whose folder is missing keeps its own location and that folder is created; a
                    // relative "sub\words.xml" lands in a sub folder of the lexicons directory.
                    string currentLongName = Path.Combine(directoryName, fileName);
                    // Takes the folder from the combined name, so any subfolders given in the name
                    // are created too.
                    index = currentLongName.LastIndexOf(Path.DirectorySeparatorChar);
                    if(index > 0)
                        directoryName = currentLongName.Substring(0, index + 1);   
                    // Directory.CreateDirectory also builds any missing parent folders.
                    if(!Directory.Exists(directoryName))
                        Directory.CreateDirectory(directoryName);
                    return currentLongName;
                }
            }
            // Reached for an empty name or for a name whose folder already exists.
            return fileName;
        }
        #endregion

        #region Private Fields
        private const string LexiconsPath = @"Calbelia\Lexicons\";
        private static Log m_log = new Log();        
        private static XmlSerializer m_serializer;
        #endregion

        #region Static Constructors
        static LexiconsAppConfigSerializer()
        {
            // Built once and reused by every Save and Load, since creating an XmlSerializer for a
            // type is costly.
            LexiconsAppConfigSerializer.m_serializer = new XmlSerializer(typeof(LexiconsAppConfig));                    
        }
        #endregion
    }

    public class LexiconsAppDataSerializer
    {
        #region Constant Fields
        private const string XmlFileExtension = ".xml";        
        #endregion

        #region Public Methods
        /// <summary>
        /// Writes the set by hand in the layout XmlSerializer uses for a string array: an
        /// ArrayOfString root with xsd and xsi namespace declarations and one string element per
        /// item. Errors while writing are logged with the file name and not rethrown.
        /// </summary>
        public static void Save(LexiconsAppData lexiconsAppData, string fileName)
        {           
            Require.IsNotNull(lexiconsAppData, "lexiconsAppData");
            Require.IsNotEmpty(fileName, "fileName");   
            fileName = LongXmlFileName(fileName);
            XmlTextWriter writer = null;
            try
            {
                writer = new XmlTextWriter(fileName, System.Text.Encoding.UTF8);                
                writer.WriteStartDocument();
                writer.WriteStartElement("ArrayOfString");
                writer.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                foreach(string s in lexiconsAppData)
                {
                    writer.WriteStartElement("string");
                    writer.WriteString(s);                    
                    writer.WriteEndElement();
                }               
                // WriteEndDocument also closes the still-open ArrayOfString element.
                writer.WriteEndDocument();
            }
            catch(Exception ex)
            {                
                LexiconsAppDataSerializer.m_log.ErrorId(fileName, ex);
            }
            finally
            {
                if(writer != null)
                {
                    writer.Close();
                    writer = null;
                }
            }
        }

        /// <summary>
        /// A missing file gives null; a read error is logged and returns the set built so far,
        /// possibly partly filled, because the set is created before reading starts.
        /// </summary>
        public static LexiconsAppData Load(string fileName)
        {
            Require.IsNotEmpty(fileName, "fileName");            
            LexiconsAppData lexiconsAppData = null;
            fileName = LongXmlFileName(fileName);
           
            if(File.Exists(fileName))
            {
                XmlTextReader reader = null;
                try
                {     
                    lexiconsAppData = new LexiconsAppData();
                    reader = new XmlTextReader(fileName);
                    
                    while(reader.Read())
                    {   
                        // Every node named string, at any depth, adds its text content;
                        // whitespace, the root and other nodes are passed over.
                        switch(reader.Name)
                        {                            
                            case "string" : lexiconsAppData.Add(reader.ReadString());  break;
                        }
                    }
                }
                catch(Exception ex)
                {
                    LexiconsAppDataSerializer.m_log.ErrorId(fileName, ex);
                }
                finally
                {
                    if(reader != null)
                    {
                        reader.Close();
                        reader = null;
                    }
                }
            }
            return lexiconsAppData;
        }

        /// <summary>
        /// Uses the same resolution as Save and Load, including creating the lexicons folder when
        /// needed.
        /// </summary>
        public static string XmlFilePath(string fileName)
        {
            return LongXmlFileName(fileName);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Same rules as the config serializer: add ".xml" when it is missing, and fall back to the
        /// user's Calbelia\Lexicons folder when no existing folder is given.
        /// </summary>
        private static string LongXmlFileName(string fileName)
        {
            if(fileName.Length > 0)
            {
                int index = fileName.LastIndexOf(XmlFileExtension);
                if(index <= 0)                
                    fileName += XmlFileExtension; 
                index = fileName.LastIndexOf(Path.DirectorySeparatorChar);
                if(!(index > 0 && Directory.Exists(fileName.Substring(0, index + 1))))
                {
                    string directoryName = Calbelia.Core.Environment.LocalCurrentUserDataDirectory + LexiconsPath;
                    // A rooted name keeps its own folder here as well, because Path.Combine
                    // returns a rooted second part unchanged.
                    string currentLongName = Path.Combine(directoryName, fileName);
                    index = currentLongName.LastIndexOf(Path.DirectorySeparatorChar);
                    if(index > 0)
                        directoryName = currentLongName.Substring(0, index + 1);   
                    if(!Directory.Exists(directoryName))
                        Directory.CreateDirectory(directoryName);
                    return currentLongName;
                }
            }
            return fileName;
        }
        #endregion

        #region Private Fields
        /// <summary>
        /// Relative folder appended to the user data directory to form the default location for
        /// data files.
        /// </summary>
        private const string LexiconsPath = @"Calbelia\Lexicons\";
        private static Log m_log = new Log();                
        #endregion
    }
}
