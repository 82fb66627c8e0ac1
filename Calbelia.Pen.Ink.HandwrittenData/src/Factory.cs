/*
 * Collects static creation methods for the HandwrittenData model. Each method builds one object
 * from the given arguments and returns it typed as an interface. Most are a single constructor
 * call. The repository methods instead build on one another: CreateRepositoryCompleteForSaving
 * calls CreateRepositoryPartialForSaving, which calls CreateRepositoryForLoading, and each saving
 * variant adds folders to the repository it receives. No state is kept between calls.
 */
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;

using Calbelia.Pen.Ink.Sdk;


namespace Calbelia.Pen.Ink.HandwrittenData
{
    /// <summary>
    /// Factory class with static methods, each responsible of creating and initializing
    /// an object of a given type.
    /// </summary>
    public class Factory
    {
        // Document

        /// <summary>
        /// Create a new empty document with all default values.
        /// </summary>
        /// <returns>A new empty document.</returns>
        public static IDocument CreateDocument()
        {
            // Unqualified Document resolves to HandwrittenData.Document, the same class the path
            // overload builds.
            return new Document();
        }

        /// <summary>
        /// Create a new empty document located at the specified file path.
        /// </summary>
        /// <param name="path">Path of the file name to use.</param>
        /// <returns>A new empty document located at the specified file path.</returns>
        public static IDocument CreateDocument(string path)
        {
            return new HandwrittenData.Document(path);
        }

        // Page

        public static IPage CreatePage()
        {
            return new HandwrittenData.Page();
        }

        public static IPage CreatePage(string penId, string address, int copyNumber, string ioLocalGuid)
        {
            return new HandwrittenData.Page(penId, address, copyNumber, ioLocalGuid);
        }

        public static IPage CreatePage(PaperKind stdPaperSize)
        {
            return new HandwrittenData.Page(stdPaperSize);
        }

        // Area

        public static IArea CreateArea(string name, string type, Rectangle bounds)
        {
            return new HandwrittenData.Area(name, type, bounds);
        }

        // Layer

        public static ILayer CreateLayer(int downloadId, int firstStrokeIndex, int strokesCount)
        {
            return new HandwrittenData.Layer(downloadId, firstStrokeIndex, strokesCount);
        }

        // Stroke
        public static IStroke CreateStroke(PointF[] points, byte[] forces, int startS, int startMS, int duration, int color, float width)
        {
            return new HandwrittenData.Stroke(points, forces, startS, startMS, duration, color, width);
        }

        // PageStrokeList
        
        public static IPageStrokeList CreatePageStrokeList()
        {
            return new HandwrittenData.PageStrokeList();
        }

        // Stroke Id Comparer
        public static IComparer CreateStrokeIdComparer()
        {
            // The comparer is returned as the non-generic IComparer, so it can be given to
            // Array.Sort or ArrayList.Sort over object collections.
            return new HandwrittenData.StrokeIdComparer();
        }

        // AreaStrokeList
        
        public static IAreaStrokeList CreateAreaStrokeList(HandwrittenData.IStroke[] strokes)
        {
            return new HandwrittenData.AreaStrokeList(strokes);
        }

        // Comment
        
        public static IComment CreateComment(string text, RectangleF bounds, string fontFamily, float fontSize, int fontStyle, int color, float orientation)
        {
            return new HandwrittenData.Comment(text, bounds, fontFamily, fontSize, fontStyle, color, orientation);
        }

        // Comment Id Comparer
        public static IComparer CreateCommentIdComparer()
        {
            return new HandwrittenData.CommentIdComparer();
        }

        /// <summary>
        /// This overload takes a Font in place of separate family, size and style values; both
        /// overloads build a HandwrittenData.Comment.
        /// </summary>
        public static IComment CreateComment(string text, RectangleF bounds, Font font, int color, float orientation)
        {
            return new HandwrittenData.Comment(text, bounds, font, color, orientation);
        }

        // Recognition Segment
        public static IRecognitionSegment CreateRecognitionSegment()
        {
            return new HandwrittenData.RecognitionSegment();
        }

        public static IRecognitionCandidate CreateRecognitionCandidate(string text, float confidence)
        {
            return new HandwrittenData.RecognitionCandidate(text, confidence);
        }

        /// <summary>
        /// The return type is Sdk.IPrivateData rather than a HandwrittenData interface, which
        /// matches PrivateDataAdapterFactory offering only that Sdk interface.
        /// </summary>
        public static Sdk.IPrivateData CreatePrivateData(string companyName, string applicationId, string data)
        {
            return new HandwrittenData.PrivateData(companyName, applicationId, data);            
        }

        public static IFolder CreateFolder(string path)
        {
            return new HandwrittenData.Folder(path);
        }

		public static IFolderView CreateFolderView(string name)
		{
			return new HandwrittenData.FolderView(name);
		}
        
        public static IRepository CreateRepository(string path)
        {
            return new HandwrittenData.Repository(path);
        }

        public static IRepository CreateRepositoryForLoading(string path) 
        {
            // No folders are added here, unlike in the two saving variants.
            return CreateRepository(path);
        }

        public static IRepository CreateRepositoryPartialForSaving(string path) 
        {
            HandwrittenData.IRepository repository = CreateRepositoryForLoading(path);

            // CreateFolder returns a HandwrittenData.Folder, so the cast used to set Hidden
            // succeeds. The trash folder is marked hidden before it is added.
            HandwrittenData.IFolder trashFolder = CreateFolder(Folders.TrashName);
            ((HandwrittenData.Folder)(trashFolder)).Hidden = true;
            repository.AddFolder(trashFolder);

            return repository;
        }

        public static IRepository CreateRepositoryCompleteForSaving(string path)
        {
            Calbelia.Pen.Ink.HandwrittenData.IRepository repository = CreateRepositoryPartialForSaving(path);

            // Adds the samples folder after the hidden trash folder, so a complete repository gets
            // both folders, trash first.
            repository.AddFolder(CreateFolder(Folders.SamplesName));

            return repository;
        }
    }    
}
