using System;
using Calbelia.Exceptions;
using Calbelia.ExtensionInterface;
using Calbelia.IO;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// Document model type.
	/// </summary>
	public enum ModelType
	{
		/// <summary>For repository snapshot, folder view and file browsing purpose only.</summary>
		NameOnly,

		/// <summary>For each preview report of the folder view UI.</summary>
		ShortInfoOnly,

		/// <summary>For going to HqDownloadRecordPke.</summary>
		DownloadInfoOnly,

		/// <summary>For going to HqDownloadRecordPke and LqDownloadRecordPke.</summary>
		PrivateDataOnly,

		/// <summary>For file parsing purpose.</summary>
		AllExceptStrokes,

		/// <summary>For a full access to the document (new data insertion).</summary>
		All,

		// Names other projects use for the same models.
		/// <summary>Nothing is loaded: the document keeps what it holds.</summary>
		None = NameOnly,
		/// <summary>Organizer list and cache: summary only.</summary>
		OrganizerModel = ShortInfoOnly,
		/// <summary>Organizer cache reload: summary only.</summary>
		Basic = ShortInfoOnly,
		/// <summary>Shell column information: summary only.</summary>
		InformationOnly = ShortInfoOnly,
		/// <summary>Download bookkeeping of the pages.</summary>
		StorageModel = DownloadInfoOnly,
		/// <summary>Properties, text and segments without the ink.</summary>
		Properties = AllExceptStrokes,
		/// <summary>Search: properties and recognized text.</summary>
		Optimized = AllExceptStrokes,
		/// <summary>Text indexing: properties and recognized text.</summary>
		Document = AllExceptStrokes,
		/// <summary>Shell menu: properties and recognized text.</summary>
		Information = AllExceptStrokes,
		/// <summary>Full document with its ink.</summary>
		Ink = All,
		/// <summary>Full document with its ink.</summary>
		Physical = All,
		/// <summary>Full document with its ink.</summary>
		SignatureAndStrokes = All,
		/// <summary>Full document with its ink.</summary>
		Preview = All,
		/// <summary>Full document with its ink.</summary>
		ModelType_XHTML = All
	}
	
	/// <summary>
	/// IDocument.
	/// </summary>
	public interface IDocument : IFolderItem, IVisitable, ICloneable
	{
		/// <summary>Gets the document file version.</summary>
		FileVersion	Version {get;}

		/// <summary>Gets the document file version major number.</summary>
		int	MajorVersion {get;}

		/// <summary>Gets the document file version minor number.</summary>
		int	MinorVersion {get;}

		/// <summary>Moves the document in the given folder (doc.parent == folder).</summary>
		/// <remarks>Takes care of physically move the document in the right directory.</remarks>
		void		Move(IFolder folder);

		/// <summary>Fires when document location in file system changes.</summary>
		event EventHandler LocationChanged;

		/// <summary>
		/// Gets or sets the document download status if it is downloaded from pen.
		/// </summary>
		DownloadStatusType DownloadStatus {get; set;}
		
		/// <summary>
		/// Gets or sets the document's search score.
		/// </summary>
		float SearchScore {get; set;}
		/// <summary>
		/// Gets or sets the search session on which the score is based.
		/// </summary>
		int SearchSession {get; set;}
		/// <summary>
		/// Gets the current document model.
		/// </summary>
		ModelType Model {get;}
		
		/// <summary>
		/// True only if the current model is "All";  false otherwise
		/// </summary>
		bool IncludesStrokes {get;}

		/// <summary>
		/// Changes the document model, loading or unloading datas as needed.
		/// </summary>
		void ChangeTo(ModelType newModel);
		/// <summary>
		/// Determines whether the current model can be changed to the given model.
		/// </summary>
		bool CanChangeTo(ModelType newModel);

		/// <summary>
		/// Gets the pages list.
		/// </summary>
		IPageList	Pages {get;}

		/// <summary>Gets private data.</summary>
		Sdk.IPrivateDataSet		PrivateDataSet {get;}

		/// <summary>
		/// Gets document properties.
		/// </summary>
		IProperties Properties {get;}

		/// <summary>
		/// Gets document eNote properties.
		/// </summary>
		ILssProperties LssProperties {get;}

		/// <summary>
		/// Gets document history.
		/// </summary>
		IHistory History {get;}
	}
}
