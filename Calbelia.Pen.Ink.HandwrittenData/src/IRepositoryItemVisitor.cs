namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// Visitors are usually instanciated at the root of the traversal.
	/// </summary>
	public interface IRepositoryItemVisitor
	{
		/// <summary>
		/// Specifies if the Visitor Pattern behaves recursively or not.
		/// </summary>
		/// <value>If IsRecursive returns true, each VisitXXX() method will call
		/// Accept() only for included Folder container.</value>
		bool			IsRecursive{get; set;}

		/// <summary>Asks for traversal to be stopped.</summary>
		bool		StopIsRequested{get; set;}


		/// <summary>
		/// Operates on a repository object from Calbelia.Pen.Ink.HandwrittenData namespace.
		/// </summary>
		void VisitRepository(IRepository rep);

		/// <summary>
		/// Operates on a folder object from Calbelia.Pen.Ink.HandwrittenData namespace.
		/// </summary>
		void VisitFolder(IFolder folder);

		/// <summary>
		/// Operates on a document object from Calbelia.Pen.Ink.HandwrittenData namespace.
		/// </summary>
		void VisitDocument(IDocument doc);
	}
}
