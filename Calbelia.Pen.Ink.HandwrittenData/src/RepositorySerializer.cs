namespace Calbelia.Pen.Ink.HandwrittenData
{
  using System;
  using System.Collections;
  using System.IO;
  using System.Text;
  using Calbelia.Diagnostics.DesignByContract;
  using Calbelia.Diagnostics.Log;
  using Calbelia.IO;
  using Calbelia.OS;
  using Calbelia.Pen.Ink.Sdk;

  /// <summary>
  /// Manages serialization for <see cref="IRepository"/> (and related classes) into so called document repository.
  /// </summary>
  /// <remarks>
  /// <para>In the document repository, due to limitations of Windows Explorer,
  /// no <b>files</b> can be browsed. An <c>IRepository</c> is turned into a single folder, signaled by a desktop.ini file,
  /// for allowing a customized icon display. An <c>IFolder</c> becomes a folder under an <c>IRepository</c>.
  /// An <c>IDocument</c> becomes a file under an <c>IRepository</c> or under an <c>IFolder</c>.</para>
  /// 
  /// <para>The given <b>file extension</b> for serializing documents must include the '.' character prefixing the file 
  /// extension, for example <c>.hwd</c>.</para>
  /// </remarks>
  public class RepositorySerializer
  {
    /// <summary>
    /// The log.
    /// </summary>
    [NonSerialized]
      private static Log Log = new Log();
    /// <summary>
    /// Desktop file name.
    /// </summary>
    public const string DesktopIniFileName = "desktop.ini";

    /// <summary>
    /// Desktop.ini file, source file name.
    /// </summary>
    private const string DesktopIniSourceFileName = "desktopIni.dat";

    /// <summary>
    /// Desktop.ini section names and value definitions.
    /// </summary>
    private const string DesktopIniDefaultValueName = "Not Found";

    /// <summary>
    /// Desktop ini shell class info section name.
    /// </summary>
    private const string DesktopIniShellClassInfoSectionName = ".ShellClassInfo";

    /// <summary>
    /// Desktop ini resourceDll key name.
    /// </summary>
    private const string DesktopIniResourceDllKeyName = "IconFile";

    /// <summary>
    /// Desktop ini resource dll value name.
    /// </summary>
    private const string DesktopIniResourceDllValueName = "LPIconRes.dll";

    /// <summary>
    /// Desktop ini calbelia section name.
    /// </summary>
    private const string DesktopIniCalbeliaSectionName = "{8D65A268-1226-4da6-B0BA-8FD966B52E7F}";

    /// <summary>
    /// Desktop ini version key name.
    /// </summary>
    private const string DesktopIniVersionKeyName = "Version";

    /// <summary>
    /// The document serializer.
    /// </summary>
    private IDocumentSerialization m_documentSerializer;

    /// <summary>
    /// The folder serializer.
    /// </summary>
    private FolderSerializer m_folderSerializer;

    /// <summary>
    /// The file extension.
    /// </summary>
    private string m_fileExtension;

    /// <summary>
    /// The root path.
    /// </summary>
    private string m_rootPath;

    /// <summary>
    /// Hidden default constructor.
    /// </summary>
    private RepositorySerializer()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="RepositorySerializer"/> class.
    /// </summary>
    /// <param name="fileExtension">The document file extension, with the '.' character needed before, for example <c>.hwd</c>.</param>
    /// <param name="rootPath">The document root path.</param>
    public RepositorySerializer(string fileExtension, string rootPath)
      : this()
    {
      // The extension selects the documents at the root and in the subfolders.
      m_fileExtension = fileExtension;
      m_rootPath = rootPath;
      m_documentSerializer = DocumentSerializerFactory.Create();
      m_folderSerializer = new FolderSerializer(fileExtension);
    }

    /// <summary>
    /// Gets the file extension.
    /// </summary>
    /// <value>The file extension.</value>
    protected string FileExtension
    {
      get
      {
        // Throws if the extension was never set.
        Require.IsNotNull(m_fileExtension, "m_fileExtension");
        return m_fileExtension;
      }
    }

    /// <summary>
    /// Gets the root path.
    /// </summary>
    /// <value>The root path.</value>
    protected string RootPath
    {
      get { return m_rootPath; }
    }

    /// <summary>
    /// Loads all available documents in the repository into a <see cref="IRepository"/> instance,
    /// including subfolders.
    /// </summary>
    /// <param name="modelType">Type of the model.</param>
    /// <returns>Returns a new instance of a <see cref="IRepository"/>.</returns>
    public IRepository Load(ModelType modelType)
    {
      return Load(new AnyDocumentCriterion(), modelType);
    }

    /// <summary>
    /// Loads all available documents in the repository into a <see cref="IRepository"/> instance,
    /// including subfolders, which satisfy the specified criterion.
    /// </summary>
    /// <param name="filteringCriterion">The filtering criterion.</param>
    /// <param name="modelType">Type of the model.</param>
    /// <returns>Returns a new instance of a <see cref="IRepository"/>.</returns>
    /// <remarks>A take of demo: let's say we want to load all docs into the repository, which are dated before 11/12/2004.
    /// The first thing to do is creating the filtering criterion: </remarks>
    /// <example>
    /// CreationDateCriterion filteringCriterion = new CreationDateCriterion();
    /// 
    /// filteringCriterion.NotLessThan(new DateTime());
    /// filteringCriterion.NotMoreThan(new DateTime(2004, 12, 11));
    /// 
    /// then you need to load all your documents :
    /// 
    /// RepositorySerializer repositorySerializer = new RepositorySerializer(".pen", @"c:\my\repo");
    /// IRepository repository = repositorySerializer.Load(filteringCriterion, modelType);
    /// 
    /// <para>Then, use the repository to load and alter the corresponding documents.</para>
    /// 
    /// foreach (IDocument doc in repository.Documents)
    /// {
    ///     // this document satisfies the criterion
    ///     ModifyDocument(doc);
    /// }
    /// </example>
    public IRepository Load(ICriterion filteringCriterion, ModelType modelType)
    {
        return Load(filteringCriterion, modelType, true);
    }

      /// <summary>
      /// Loads all available documents in the repository into a <see cref="IRepository"/> instance,
      /// optionally including subfolders.
      /// </summary>
      /// <param name="filteringCriterion">The filtering criterion.</param>
      /// <param name="modelType">Type of the model.</param>
      /// <param name="includeSubfolders">if set to <c>true</c> include subfolders.</param>
      /// <returns>Returns a new instance of a <see cref="IRepository"/>.</returns>
      public IRepository Load(ICriterion filteringCriterion, ModelType modelType, bool includeSubfolders)
    {
      // Returns null, not an empty repository, when the root is missing or refused.
      if (!Directory.Exists(RootPath) || FileServices.IsAccessRefused(RootPath))
      {
          return null;
      }

      // Creates an instance of the 
      // repository. Inherited classes from RepositorySerializer should re-implement
      // Load method with their own type of repository class.
      IRepository repository = Factory.CreateRepositoryForLoading(RootPath);

      // Manage desktop.ini file.
      ManageDesktopIniFile(new DirectoryInfo(RootPath));

      // Feeds the document repository with documents.
      foreach (string fileName in Directory.GetFiles(RootPath, "*" + FileExtension))
      {
      	if (!FileServices.IsAccessRefused(fileName))
      	{
	        // Creates an instance document to hold the offline document.
      		IDocument doc = new Document(fileName);

	        // Sets the document's Repository property.
    	    doc.Repository = repository;

        	try
	        {
	          // Deserializes the document.
	          m_documentSerializer.Load(doc, modelType);

	          // Adds the doc to the folder, if it meets the criterion.
	          if (filteringCriterion.IsSatisfiedBy(doc))
	          {
	            repository.AddDocument(doc);
	          }
    	    }
			catch (PenFileLoadException)
      		{
				/* Filter out non-Calbelia-Pen-files. */
      		}
      		catch (System.UnauthorizedAccessException)
      		{
				/* Filter out set of non-access-authorized files. */
      		}
      	}
      }

      // Feeds the document repository with subfolders recursively.
      if (includeSubfolders)
      {
          foreach (string dirName in Directory.GetDirectories(RootPath))
          {
              // If the folder is not known yet and is accessible.
              if (repository.ContainsFolder(dirName) == false && !FileServices.IsAccessRefused(dirName))
              {
                  // Creates the new folder in the repository.
                  IFolder folder = new Folder(dirName);
                  repository.AddFolder(folder);

                  // Subfolder contents go through FolderSerializer, which catches no load errors,
                  // unlike the root level.
                  m_folderSerializer.Load(filteringCriterion, folder, modelType);
              }
          }
      }

      return repository;
    }

    /// <summary>
    /// Fills a <see cref="IRepository"/> instance with its folder tree,
    /// without documents.
    /// </summary>
    /// <returns>Returns a new instance of a <see cref="IRepository"/>.</returns>
    public IRepository LoadFirstLevelFolders()
    {
        if (!Directory.Exists(RootPath) || FileServices.IsAccessRefused(RootPath))
        {
            return null;
        }

        // Creates an instance of the 
        // repository. Inherited classes from RepositorySerializer should re-implement
        // Load method with their own type of repository class.
        IRepository repository = Factory.CreateRepositoryForLoading(RootPath);

        // Feeds the document repository with subfolders.
        foreach (string dirName in Directory.GetDirectories(RootPath))
        {
                // Only the folder tree is loaded here; documents are not parsed at any level.
                if (repository.ContainsFolder(dirName) == false && !FileServices.IsAccessRefused(dirName))
                {
                    // Creates the new folder in the repository.
                    IFolder folder = m_folderSerializer.LoadFolders(dirName);
                    repository.AddFolder(folder);
                }
        }
        return repository;
    }

      /// <summary>
      /// Loads all available documents in the repository.
      /// </summary>
      /// <param name="modelType">Type of the model.</param>
      /// <returns>An array of <see cref="IDocument"/>.</returns>
      public IDocument[] LoadDocuments(ModelType modelType)
    {
        return LoadDocuments(modelType, true);
    }

    /// <summary>
    /// Loads all available documents in the repository.
    /// </summary>
    /// <param name="modelType">Type of the model.</param>
    /// <param name="includeSubfolders">if set to <c>true</c> [include subfolders].</param>
    /// <returns>An array of <see cref="IDocument"/>.</returns>
    public IDocument[] LoadDocuments(ModelType modelType, bool includeSubfolders)
    {
      // Feeds the document repository with documents.
      ArrayList docs = LoadDocuments(RootPath, modelType, includeSubfolders);

      // Copies back documents from the collection into a new array.
      Document[] docArray = new Document[docs.Count];
      // Copying into a Document[] throws if the list holds any other IDocument type.
      docs.CopyTo(docArray, 0);
      return docArray;
    }

    /// <summary>
    /// Loads the documents.
    /// </summary>
    /// <param name="path">The path.</param>
    /// <param name="modelType">Type of the model.</param>
    /// <param name="includeSubfolders">if set to <c>true</c> [include subfolders].</param>
    /// <returns>An <see cref="ArrayList"/>.</returns>
    private ArrayList LoadDocuments(string path, ModelType modelType, bool includeSubfolders)
    {
      ArrayList documents = new ArrayList();

      // Returns an empty list, not null, so recursive callers can AddRange the result.
      if (!Directory.Exists(path) || FileServices.IsAccessRefused(path))
      {
        return documents;
      }

      // Feeds the document repository with documents.
      foreach (string fileName in Directory.GetFiles(path, "*" + FileExtension))
      {
		try 
		{
          // Creates an instance document to hold the offline document.
    	  documents.Add(m_documentSerializer.Load(fileName, modelType));
		}
		catch (PenFileLoadException)
		{
			/* Filter out non-Calbelia-Pen-files. */
		}
		catch (System.UnauthorizedAccessException)
		{
			/* Filter out set of non-access-authorized files. */
		}
      }

      // Feeds the document repository with subfolders recursively.
      if (includeSubfolders)
      {
        foreach (string dirName in Directory.GetDirectories(path))
        {
          DirectoryInfo folderInfo = new DirectoryInfo(dirName);

          // If the folder is not a predefined one
          if (!Repository.PredefinedFolderNames.Contains(folderInfo.Name))
          {
        	if ( Directory.Exists(dirName) && FileServices.IsAccessRefused(dirName))
        	{
            	continue;
        	}

            // Loads folders into the repository.
            ArrayList docs = LoadDocuments(dirName, modelType, includeSubfolders);

            // Merges the local collection into the final collection.
            documents.AddRange(docs);
          }
        }
      }
      return documents;
    }

    /// <summary>
    /// Serializes a <see cref="IRepository"/> into a document repository. Objects of the repository that are
    /// of inherited types are not serialized.
    /// </summary>
    /// <param name="repository">Document repository to serialize.</param>
    /// <param name="path">Location where to serialize the repository.</param>
    /// <param name="foldersOnly">if set to <c>true</c> saves folders only.</param>
    public void Save(IRepository repository, string path, bool foldersOnly)
    {
      DirectoryInfo di = new DirectoryInfo(path);
      if (!di.Exists)
      {
        // Create makes any missing parent directories too.
        di.Create();
      }

      // Manage desktop.ini file.
      ManageDesktopIniFile(di);

      // Feeds the document repository with folders.
      foreach (IFolder folder in repository.Folders)
      {
        // The cast throws for any folder that is not a concrete Folder.
        Folder folderForCasting = (Folder)folder;

        // Serializes the folder.
        m_folderSerializer.Save(folderForCasting, Path.Combine(path, new DirectoryInfo(folderForCasting.FullName).Name), foldersOnly);
      }

      // Serializes the documents at root level, unless only folders are saved.
      if (!foldersOnly)
      {
        foreach (IDocument document in repository.Documents)
        {
          m_documentSerializer.Save(Path.Combine(path, document.Name), document);
        }
      }
    }

    /// <summary>
    /// Manages the desktop.ini file that controls the display of the custom icon.
    /// </summary>
    /// <param name="repositoryRootDirectory">The required repository root directory.</param>
    /// <returns>Returns true if the file is managed correctly, false otherwise.</returns>
    protected static bool ManageDesktopIniFile(DirectoryInfo repositoryRootDirectory)
    {
        try
        {
            String gestureHistoryIniFile = Path.Combine(repositoryRootDirectory.FullName, DesktopIniFileName);
            // A file whose version matches the current one is left alone; any other file is
            // replaced, including one not written by this code.
            if(File.Exists(gestureHistoryIniFile))
            {
                // A missing section or key returns "Not Found", which never equals a real version
                // and so forces a rewrite.
                string version = GetVersion(gestureHistoryIniFile);
                if(version.CompareTo(Configuration.Version) == 0)
                {
                    return true;
                }
                File.Delete(gestureHistoryIniFile);
            }
            CreateDesktopIniFile(gestureHistoryIniFile);

            FileInfo gestureHistoryIniFileInfo = new FileInfo(gestureHistoryIniFile);
            // Explorer reads desktop.ini only when it is marked System and Hidden.
            gestureHistoryIniFileInfo.Attributes |= FileAttributes.System | FileAttributes.Hidden;

            FileInfo gestureHistoryDirectoryInfo = new FileInfo(repositoryRootDirectory.FullName);
            // The folder must be ReadOnly for Explorer to apply the desktop.ini customization.
            gestureHistoryDirectoryInfo.Attributes |= FileAttributes.ReadOnly;
        }
        catch (Exception e)
        {
            // Every failure is logged and reported as false, so callers go on without the custom
            // icon.
            Log.Error("Unable to create desktop.ini: {0}", e.Message);
            return false;
        }
        return true;
    }

      /// <summary>
      /// Gets the version.
      /// </summary>
      /// <param name="filePath">The file path.</param>
      /// <returns>A string.</returns>
      private static string GetVersion(string filePath)
    {
        // Values longer than 254 characters are cut off by GetPrivateProfileString.
        StringBuilder returnedString = new StringBuilder(255);
        Kernel32.GetPrivateProfileString(DesktopIniCalbeliaSectionName, DesktopIniVersionKeyName, DesktopIniDefaultValueName, returnedString, returnedString.Capacity, filePath);
        return returnedString.ToString();
    }

      /// <summary>
      /// Initializes the version.
      /// </summary>
      /// <param name="filePath">The file path.</param>
      private static void InitializeVersion(string filePath)
    {
        bool res = Kernel32.WritePrivateProfileString(DesktopIniCalbeliaSectionName, DesktopIniVersionKeyName, Configuration.Version, filePath);
        if(res == false)
        {
            throw new ApplicationException("Can't Write version in desktop.ini file");
        }
        Log.Info("Write version");
    }

      /// <summary>
      /// Initializes the resource DLL path.
      /// </summary>
      /// <param name="filePath">The file path.</param>
      private static void InitializeResourceDllPath(string filePath)
    {
        // The icon DLL path points into the Windows system directory, not the application folder.
        bool res = Kernel32.WritePrivateProfileString(DesktopIniShellClassInfoSectionName, DesktopIniResourceDllKeyName,
                                                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), DesktopIniResourceDllValueName), 
                                                    filePath);
        if (res == false)
        {
            throw new ApplicationException("Can't Write path for ressource dll in desktop.ini file");
        }
        Log.Info("Write path for ressource dll");
    }

      /// <summary>
      /// Creates the desktop.ini file.
      /// </summary>
      /// <param name="path">The path.</param>
      private static void CreateDesktopIniFile(string path)
    {
        // Empty keys are written first so both sections exist, and the two Write calls below then
        // fill in the values.
        StreamWriter w = File.CreateText(path);
        w.WriteLine("[{0}]", DesktopIniShellClassInfoSectionName);
        w.WriteLine("ConfirmFileOp=0");
        w.WriteLine("{0}=", DesktopIniResourceDllKeyName);
        w.WriteLine("IconIndex=0");
        w.WriteLine("[" + DesktopIniCalbeliaSectionName + "]");
        w.WriteLine(DesktopIniVersionKeyName + "=");
        w.Close();

        InitializeVersion(path);
        InitializeResourceDllPath(path);
    }
  }
}
