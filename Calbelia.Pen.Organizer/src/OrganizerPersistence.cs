/*
 * Loads and saves organizer repositories, folders and documents on disk. Repository and folder
 * work goes through serializers created on each call with ".pen", and loading a document by path
 * goes through a factory-made serializer. The remaining document saves and loads are delegated to
 * a DocumentEditorPersistence built in the constructor. Failures in loading and in folder saving
 * are rethrown as IOException, with the path in the message and the original exception kept as the
 * inner one.
 */
using System;
using Calbelia.FileSystem.Persistence;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Diagnostics.DesignByContract;
using System.IO;
using Calbelia.Pen.DocumentEditor;
using Calbelia.IO;

namespace Calbelia.Pen.Organizer
{
	/// <summary>
	/// Persistence for the organizer.
	/// </summary>
	/// <remarks>
	/// Responsibility: Allows repository and document loading and saving
	/// </remarks> 
	public class OrganizerPersistence : Calbelia.FileSystem.Persistence.Persistence, IOrganizerPersistence
	{
		[ NonSerialized ]
		private static readonly Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();
	
		/// <summary>
		/// The delegate is created here, so the document-based SaveDocument and LoadDocument
		/// overloads work right after construction.
		/// </summary>
		public OrganizerPersistence()
		{
			m_documentEditorPersistence = new DocumentEditorPersistence();
		}

        /// <summary>
        /// Loads the repository with path.
        /// </summary>
        /// <param name="filteringCriterion">The filtering criterion.</param>
        /// <param name="path">The path.</param>
        /// <returns></returns>
		public IRepository LoadRepository(ICriterion filteringCriterion, System.String path)
		{
			IRepository repository = null;
			try
			{
				RepositorySerializer serializer = new RepositorySerializer(".pen", path);
				repository = serializer.Load(filteringCriterion, ModelType.OrganizerModel);
			}
			catch (Exception e)
			{
				// Any failure, including one thrown by the serializer's constructor, becomes an
				// IOException naming the path.
				throw new IOException(string.Format("Could not load repository '{0}', reason '{1}'", path, e.Message),e);
			}
			return repository;
		}
	
		/// <summary>
		/// Removes the ReadOnly FileAttribute from a folder and all its subfolders.
		/// </summary>
		/// <param name="folder"></param>
		public void RemoveReadOnly(IFolder folder)
		{
			// Recurses into each subfolder in folder.Folders, so every folder in the tree has
			// ReadOnly cleared and Archive set on its path.
			Calbelia.IO.FileServices.RemoveFileAttribute(folder.FullName, System.IO.FileAttributes.ReadOnly);
			Calbelia.IO.FileServices.AddFileAttribute(folder.FullName, System.IO.FileAttributes.Archive);
			foreach (IFolder subFolder in folder.Folders)
			{
				RemoveReadOnly(subFolder);
			}
		}

		public void SaveFolder(IFolder folder)
		{
			// These checks run outside the try, so they fail with the contract error rather than
			// with an IOException.
			Require.IsNotNull(folder,"folder");
			Require.IsNotNull(folder.Name,"folder.Name");

			try
			{
				FolderSerializer serializer = new FolderSerializer(".pen");
				serializer.Save(folder, folder.FullName, true);
			}
			catch (Exception e)
			{
				throw new IOException(string.Format("Could not save folder '{0}', reason '{1}'", folder.FullName, e.Message),e);
			}
		}

		public IDocument LoadDocument(string path, ModelType modelType)
		{
			Require.IsNotNull(path,"path");
			// A missing file is rejected by the contract check, which names ArgumentException as
			// its exception type, before any serializer is made.
			Require.IsTrue(File.Exists(path),string.Format("File '{0}' does not exist",path),typeof(System.ArgumentException));

			IDocument document = null;
			try
			{
				IDocumentSerialization serialization = DocumentSerializerFactory.Create();
				document = serialization.Load(path, modelType);
			}
			catch (Exception e)
			{
				throw new IOException(string.Format("Document '{0}' could not be loaded, reason {1}", path, e.Message),e);
			}			
			return document;
		}
		
		public void SaveDocument(IDocument document)
		{
			// Both save overloads and the document-based load pass straight through without
			// wrapping exceptions, unlike the path-based methods above.
			m_documentEditorPersistence.SaveDocument(document);
		}
		
		public void SaveDocument(IDocument document, FileVersion version)
		{
			m_documentEditorPersistence.SaveDocument(document, version);
		}

		public void LoadDocument(IDocument document, ModelType modelType)
		{
            m_documentEditorPersistence.LoadDocument(document, modelType);
        }

        /// <summary>
        /// Documenteditor persistance, used for all document load and save
        /// </summary>
        private IDocumentEditorPersistence m_documentEditorPersistence = null;
	}
}
