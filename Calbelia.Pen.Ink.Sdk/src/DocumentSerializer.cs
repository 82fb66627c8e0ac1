/*
 * Loads and saves SDK documents by converting them to and from their handwritten-data form through
 * GetAdapter, and handing that form to a serializer created fresh for each call. Null documents
 * and a null load path are rejected through Require, and loading from a path first checks that the
 * file exists.
 */
using System;
using System.IO;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Ink.Sdk
{
    public class DocumentSerializer
    {
        public static void Load(Calbelia.Pen.Ink.Sdk.IDocument document)
        {
            Require.IsNotNull(document, "document");

            Calbelia.Pen.Ink.HandwrittenData.IDocumentSerialization documentSerializer = DocumentSerializerFactory.Create();
            // Loads into the document that is passed in, through its handwritten-data adapter,
            // instead of returning a new one.
            documentSerializer.Load((Calbelia.Pen.Ink.HandwrittenData.IDocument)document.GetAdapter(typeof(Calbelia.Pen.Ink.HandwrittenData.IDocument)));
        }

        public static Calbelia.Pen.Ink.Sdk.IDocument Load(string filePath)
        {
            Require.IsNotNull(filePath, "filePath");

            // A missing file raises ArgumentException, not FileNotFoundException.
            if (!File.Exists(filePath))
            {
                throw new ArgumentException(string.Format("File '{0}' does not exist", filePath));
            }

            Calbelia.Pen.Ink.HandwrittenData.IDocumentSerialization documentSerializer = DocumentSerializerFactory.Create();
            Calbelia.Pen.Ink.HandwrittenData.IDocument handwrittenDocument = documentSerializer.Load(filePath);

            // The loaded document is handed back wrapped as an SDK document through GetAdapter.
            return (Calbelia.Pen.Ink.Sdk.IDocument)handwrittenDocument.GetAdapter(typeof(Calbelia.Pen.Ink.Sdk.IDocument));
        }

        public static void Save(Calbelia.Pen.Ink.Sdk.IDocument document)
        {
            Require.IsNotNull(document, "document");

            // Saves to the path held in the document's FullName.
            Save(document, document.FullName);
        }

        public static void Save(Calbelia.Pen.Ink.Sdk.IDocument document, string destFilePath)
        {
            Require.IsNotNull(document, "document");

            Calbelia.Pen.Ink.HandwrittenData.IDocumentSerialization documentSerializer = DocumentSerializerFactory.Create();
            documentSerializer.Save(destFilePath, (Calbelia.Pen.Ink.HandwrittenData.IDocument)document.GetAdapter(typeof(Calbelia.Pen.Ink.HandwrittenData.IDocument)));
        }
    }
}
