using System;
using System.Drawing;
using System.IO;

using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Log;
using Calbelia.FileSystem.Persistence;
using Calbelia.IO;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.Ink.Sdk;
using IDocument = Calbelia.Pen.Ink.HandwrittenData.IDocument;

namespace Calbelia.Pen.DocumentEditor
{
    /// <summary>
    ///	Description résumée de DocumentEditorPersistence.
    ///	Implémentation des opérations de la couche <c>persistence</c> pour une instance de <c>DocumentEditor</c>
    /// </summary>
    public class DocumentEditorPersistence : Calbelia.FileSystem.Persistence.Persistence, IDocumentEditorPersistence
    {
        #region constructors
        /// <summary>
        ///	Constructs an instance of DocumentEditorPersistence.
        /// </summary>		
        public DocumentEditorPersistence()
        {
        }
        #endregion

        #region IDocumentEditorPersistence implementation
        /// <summary>
        /// Save a document, with the most recent file version.
        /// </summary>
        /// <param name="document">The document to save.</param>
        public void SaveDocument(IDocument document)
        {
            // Delegates so that a plain save always writes the newest format known to the version
            // manager.
            SaveDocument(document, VersionManager.MostRecentFileVersion);
        }

        /// <summary>
        /// Save a document, with a given file version.
        /// </summary>
        /// <param name="document">The document to save.</param>
        /// <param name="version">The version to apply.</param>
        public void SaveDocument(IDocument document, FileVersion version)
        {
            // Checks PRECONDITIONS
            Require.IsNotNull(document, "document");
            // The name is checked, but the serializer writes to FullName, so both must be usable
            // before saving.
            Require.IsNotNull(document.Name, "document.Name");

            // Only save failures are translated; any other exception from the serializer passes
            // through unchanged.
            try
            {
                // A new serializer is created per call, so no serializer state is kept between
                // saves.
                IDocumentSerialization documentSerializer = DocumentSerializerFactory.Create();
                documentSerializer.Save(document.FullName, document, version);
            }
            catch (PenFileSaveException ex)
            {
                // Callers only need to handle IOException for save failures; the original
                // exception stays available as InnerException.
                throw new IOException(string.Format("Document '{0}' could not be saved, reason {1}", document.Name, ex.Message), ex);
            }
        }

        /// <summary>
        /// Load the document.
        /// </summary>
        /// <param name="document">The document to load.</param>
        /// <param name="modelType">The format to load.</param>
        public void LoadDocument(IDocument document, ModelType modelType)
        {
            // Checks PRECONDITIONS
            Require.IsNotNull(document, "document");
            // A missing file is rejected up front as an ArgumentException, so it is never wrapped
            // as an IOException below.
            Require.IsTrue(File.Exists(document.FullName), string.Format("File '{0}' does not exist", document.FullName),
                typeof (ArgumentException));

            // Unlike saving, every load failure is caught, so callers see IOException whatever the
            // serializer threw.
            try
            {
                IDocumentSerialization documentSerializer = DocumentSerializerFactory.Create();
                documentSerializer.Load(document, modelType);
            }
            catch (Exception ex)
            {
                // The message uses FullName rather than Name, so the failing path is visible in
                // logs.
                throw new IOException(string.Format("Document '{0}' could not be loaded, reason {1}", document.FullName, ex.Message), ex);
            }
        }
        #endregion
    }
}
