using System;
using System.Drawing;
using Calbelia.ExtensionInterface;
using Calbelia.Pen.Ink.Sdk;
using IAdaptable = Calbelia.ExtensionInterface.IAdaptable;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// Page.
	/// </summary>
	public interface IPage : IAdaptable, ICloneable
	{
		/// <value>Gets or sets the Lpr address corresponding to this page.</value>
		/// <remarks>More information can be found in Echo 2.0 Sdk Guide.</remarks>
		string			Address {get; set;}

		/// <value>Gets or sets the copy number.</value>
		int				CopyNumber {get; set;}

		/// <value>Gets or sets the id of the pen which has downloaded this page from.</value>
		string			PenId {get; set;}

		/// <value>Gets or sets the DCS id of the site from which this page was downloaded.</value>
		string			IoLocalGuid {get; set;}

		/// <value>Gets or sets whether this page report is synchronizable.</value>
		bool		Synchronizable {get; set;}

		/// <value>Gets or sets whether a pad file is/must be given with this page or not.</value>
		/// <remarks>The pad configuration file corresponds to the download time.
		/// All pages downloaded at the same time should be included at the same time. DCS will be able to tell
		/// the Inbox is fragmented and ask for other pages to be included in request.</remarks>
		bool		PadFileProvided {get; set;}

		/// <value>Gets the page id.</value>
		/// <remarks>The format is [0-9]+:[0-9]+. For v2 documents, this value may be null.</remarks>
		string		Id {get;}

		/// <value>Gets the page index in the containing document</value>
		int			Index {get;}

		/// <value>Gets the current model.</value>
		ModelType	Model {get;}

		/// <value>Returns true only if the current model is "All"; returns false otherwise.</value>
		bool		IncludesStrokes {get;}

		/// <value>Returns the document containing this page.</value>
		IDocument		ContainingDocument {get;}

		/// <value>Gets the collection of areas.</value>
		IAreaList		Areas {get;}

		/// <value>Gets the last modified area in the given list.</value>
		IArea		GetLastModifiedArea(IAreaList areas);

		/// <value>Gets the collection of layers.</value>
		ILayerList		Layers {get;}

		/// <value>Gets the collection of strokes.</value>
		IPageStrokeList	Strokes {get;}

		/// <value>Returns whether this stroke belongs to the latest synchro or not.</value>
		bool		IsFromLastSynchro(IStroke stroke);


		/// <summary>
		/// Finds the containing area and the download id from a stroke.
		/// </summary>
		void		GetContainers(IStroke stroke, out IArea containingArea, out int downloadId);

		/// <returns>The layer containing this stroke or null</returns>
		ILayer	GetContainingLayer(IStroke stroke);

		/// <summary>
		/// Inserts strokes in the given destination area. Strokes are tagged with the given download id.
		/// </summary>
		void InsertStrokes(IStrokeList strokes, IArea destinationArea, int downloadId);

		/// <summary>
		/// Delete all strokes (in all areas).
		/// </summary>
		void		DeleteAllStrokes();

		/// <value>Gets or sets the bounds.</value>
		Rectangle		Bounds {get; set;}

		/// <value>Gets the size.</value>
		Size			Size {get;}

		/// <value>Gets a set of custom attributes.</value>
		ICustomAttributeSet		 CustomAttributes{get;}
		
		/// <summary>
		/// Adds a set of comments to this page.
		/// </summary>
		/// <param name="comments">The non-null collection of comments</param>
		void 						AddComments(ICommentList comments);

		///<summary>
		///Removes the comment with the input specific Id
		///</summary>
		///<returns>true if the comment was found</returns>
		bool						RemoveComment(int Id);
		/// <summary>
		/// Gets the comment list.
		/// </summary>
		ICommentList				Comments{get;}
		
		/// <summary>Gets private data.</summary>
		IPrivateDataSet		PrivateDataSet {get;}


		/// <summary>
		/// Gets current page eNote properties.
		/// </summary>
		ILssPage			Lss {get;}
		
		/// <summary>
		/// Gets current page properties.
		/// </summary>
		IProperties		Properties {get;}
		
		/// <summary>
		/// Gets current page eNote properties.
		/// </summary>
		ILssProperties		LssProperties {get;}
		
		/// <summary>
		/// Gets current page history.
		/// </summary>
		IHistory		History {get;}

		/// <summary>True if the page report has improvements (page is compressed).</summary>
		bool				IsCompressed{get;}

		/// <summary>[internal use only]</summary>
		object		Features{get; set;}
	}
}
