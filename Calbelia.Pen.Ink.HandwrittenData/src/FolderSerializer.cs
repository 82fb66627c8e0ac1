namespace Calbelia.Pen.Ink.HandwrittenData
{
  using System;
  using System.IO;
  using Calbelia.IO;

  /// <summary>
  /// Class FolderSerializer.
  /// </summary>
  public class FolderSerializer
  {
    /// <summary>
    /// The file extension.
    /// </summary>
	  private static string m_fileExtension = null;

    /// <summary>
    /// Initializes a new instance of the <see cref="FolderSerializer"/> class.
    /// </summary>
    /// <param name="fileExtension">The file extension.</param>
	  public FolderSerializer(string fileExtension)
	  {
		  // The field is static, so each new instance overwrites the extension for all instances.
		  m_fileExtension = fileExtension;
	  }

    /// <summary>
    /// Gets the file extension.
    /// </summary>
    /// <value>The file extension.</value>
    protected static string FileExtension
    {
      get { return m_fileExtension; }
    }


    /// <summary>
    /// Loads the specified filtering criterion.
    /// </summary>
    /// <param name="filteringCriterion">The filtering criterion.</param>
    /// <param name="folder">The folder.</param>
    /// <param name="modelType">Type of the model.</param>
    public void Load(ICriterion filteringCriterion, IFolder folder, ModelType modelType)
    {
        // A missing or refused folder is left empty and raises no error.
        if (Directory.Exists(folder.FullName) == false || FileServices.IsAccessRefused(folder.FullName))
        {
            return;
        }

      // Load documents.
      foreach (string fileName in Directory.GetFiles(folder.FullName, "*" + FileExtension))
      {
      	if (!FileServices.IsAccessRefused(fileName))
      	{
	        // Create the document.
    	    IDocument doc = new Document(fileName);

        	// Set the document's Repository property.
	        doc.Repository = folder.Repository;

    	    // Create Document Serializer.
        	IDocumentSerialization documentSerializer = DocumentSerializerFactory.Create();

	        // Obtain a document from the file.
    	    documentSerializer.Load(doc, modelType);

	        // Add the doc to the folder, if it meets the criterion.
    	    if (filteringCriterion.IsSatisfiedBy(doc))
        	{
	          folder.AddDocument(doc);
    	    }
      	}
      }

      // Load folders.
      foreach (string dirName in Directory.GetDirectories(folder.FullName))
      {
        if (!FileServices.IsAccessRefused(dirName))
        {
          // Create the new folder in the repository.
          IFolder folderChild = new Folder(dirName);
          // The child is attached before its contents are loaded, so it stays in the tree even
          // when nothing inside it matches.
          folder.AddFolder(folderChild);

          FolderSerializer folderSerializer = new FolderSerializer(FileExtension);
          folderSerializer.Load(filteringCriterion, folderChild, modelType);
        }
      }
    }

    /// <summary>
    /// Loads the folder tree found at the specified path, without documents.
    /// </summary>
    /// <param name="path">The folder path.</param>
    /// <returns>The loaded folder, or <c>null</c> if the path does not exist or cannot be accessed.</returns>
    public IFolder LoadFolders(string path)
    {
      if (!Directory.Exists(path) || FileServices.IsAccessRefused(path))
      {
        return null;
      }
      // Only the last path segment is kept as the name, not the full path.
      IFolder folder = new Folder(Path.GetFileName(path));

      // Load folders.
      foreach (string dirName in Directory.GetDirectories(path))
      {
          FolderSerializer folderSerializer = new FolderSerializer(FileExtension);
          // Returns null for a missing or refused directory, and that directory is then
          // skipped.
          IFolder folderChild = folderSerializer.LoadFolders(dirName);
          if (folderChild != null)
          {
            folder.AddFolder(folderChild);
          }
      }
      return folder;
    }

    /// <summary>
    /// Serializes a <see cref="Folder"/>.
    /// </summary>
    /// <param name="folder">The folder.</param>
    /// <param name="path">The path.</param>
    /// <param name="foldersOnly">if set to <c>true</c> save only sub folders.</param>
    public void Save(IFolder folder, string path, bool foldersOnly)
    {
      // Hidden and ReadOnly are applied only when the directory is created here; an existing
      // directory keeps its attributes.
      if (!System.IO.Directory.Exists(path))
      {
        System.IO.Directory.CreateDirectory(path);

        if (folder.Hidden)
        {
          File.SetAttributes(path, File.GetAttributes(path) | FileAttributes.Hidden);
        }
        if (folder.ReadOnly)
        {
          File.SetAttributes(path, File.GetAttributes(path) | FileAttributes.ReadOnly);
        }
      }

      // With foldersOnly the directory is created but no document files are written.
      if (foldersOnly)
      {
        return;
      }

      // Serializes the documents.
      foreach (IDocument document in folder.Documents)
      {
        IDocumentSerialization documentSerializer = DocumentSerializerFactory.Create();
        // Each document is written under path, by its name.
        documentSerializer.Save(Path.Combine(path, document.Name), document);
      }
    }
  }
}
