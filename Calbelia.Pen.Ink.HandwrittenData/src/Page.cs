using Calbelia.Conversion;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.ExtensionInterface;

using System;
using Calbelia.Collections;
using System.Collections;
using System.Drawing;
using Calbelia.Diagnostics.Log;
using System.Collections.Generic;
using System.Drawing.Printing;


namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// This class defines a page. A page contains a date and a collection of strokes.
	/// </summary>
	[Serializable()]
	internal sealed class Page : AdaptableObject, IPage, ILssPage, IProperties, ILssProperties, IHistory, ICloneable
	{
		/// <summary>
		/// log for Page
		/// </summary>
		[NonSerialized()]
		static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();

		#region Static Constructors
		/// <summary>
		/// Static constructor.
		/// </summary>
		static Page()
		{
			// Adapters are registered once per type, for this class and for the SDK page type, so
			// that GetAdapter calls on either resolve through the same factory.
			IAdapterManager instAdapterManager = Platform.AdapterManager;
			IAdapterFactory adapterFactory = new PageAdapterFactory();
			instAdapterManager.RegisterAdapters(adapterFactory, typeof(Page));
			instAdapterManager.RegisterAdapters(adapterFactory, typeof(Pen.Ink.Sdk.Page));
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Constructor that initialize all the member fields.
		/// </summary>
		public Page()
		{
			// Every collection is created here so a fresh page never exposes a null list; the copy
			// constructor relies on this and then replaces most of them.
			m_editableDocumentInformation = new EditableDocumentInformation();
			// DateTime.MinValue is the marker for "never downloaded", and ClearHistory resets to
			// the same value.
			m_lastDownloaded = DateTime.MinValue;
			m_areas = new AreaList(this);
			m_layers = new LayerList();
			m_strokes = new PageStrokeList();
			m_comments = new CommentList();
			m_customAttributes = new CustomAttributeSet();
			m_privateDataSet = new PrivateDataSet();
			// New pages take part in page locking by default; the paper-size constructor turns
			// this off.
			m_synchronizable = true;
		}

		/// <summary>
		/// Constructor that initializes the identity and all the member fields.
		/// </summary>
		public Page(string penId, string address, int copyNumber, string ioLocalGuid)
			: this()
		{
			// These four values make up Id, which is also the hash code, so changing any of them
			// after the page is placed in a hashed collection loses it there.
			PenId = penId;
			Address = address;
			CopyNumber = copyNumber;
			IoLocalGuid = ioLocalGuid;
		}

		/// <summary>
		/// Constructor that initializes an empty page with a standard page size
		/// </summary>
		public Page(PaperKind stdPaperSize)
			: this()
		{
			// Paper sizes are given in hundredths of an inch; multiplying by 84.6667 and dividing
			// by 100 gives tablet units, which this code treats as 84.6667 per inch. For example a
			// width of 827 becomes (int)(84.6667 * 827 / 100) = 700, with the fraction truncated.
			PaperSize size = Paper.GetSize(stdPaperSize);
			Size sizeTablet = new Size((int)(84.6667f * size.Width / 100.0f), (int)(84.6667f * size.Height / 100.0f));
			// A blank page gets one area named "drawing" that covers the whole sheet, so Size then
			// reports the paper size.
			this.Areas.Add(new Area("drawing", "drawing", new Rectangle(0, 0, sizeTablet.Width, sizeTablet.Height)));
			// Pages built from a paper size are not tied to a pen download, so locking is skipped
			// for them unless Configuration.DisablePageLocking already forces it.
			Synchronizable = false;
		}

		/// <summary>
		/// Constructor from a page
		/// </summary>
		/// <param name="page">The page to copy</param>
		public Page(Page page)
			: this(page.PenId, page.Address, page.CopyNumber, page.IoLocalGuid)
		{
			// The identity comes from the chained constructor; the lines below copy the remaining
			// state.
			PadFileProvided = page.PadFileProvided;
			Synchronizable = page.Synchronizable;
			m_model = page.m_model;
			m_isCompressed = page.m_isCompressed;
			Bounds = new Rectangle(page.Bounds.Location, page.Bounds.Size);
			EditableDocumentInformation = page.EditableDocumentInformation.Clone();
			LastDownloaded = page.LastDownloaded;
			FirstStrokeDate = page.FirstStrokeDate;
			// The cloned area list would still point at the source page, so it has to be
			// re-parented to this page.
			m_areas = page.m_areas.Clone();
			m_areas.Page = this;
			m_layers = page.m_layers.Clone();
			m_strokes = page.m_strokes.Clone();
			m_comments = page.m_comments.Clone();
			m_customAttributes = page.m_customAttributes.Clone();
			m_privateDataSet = page.m_privateDataSet.Clone();
			// Features is shared by reference with the source page, unlike the lists above, which
			// are cloned.
			m_features = page.m_features;
		}
		#endregion
		#region Override Methods
		/// <summary>
		/// Returns the page Key
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Return the page Key
			return Id;
		}

		/// <summary>
		/// Returns the hash code of this page
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// The hash is taken from Id, so pages with equal pen, address, copy number and guid
			// hash alike.
			return Id.GetHashCode();
		}
		#endregion

		#region ICloneable Members

		/// <summary>
		/// Make a clone of this page
		/// </summary>
		/// <returns></returns>
		object System.ICloneable.Clone()
		{
			return new Page(this);
		}
		#endregion

		#region identity.
		/// <summary>
		/// Gets or sets the Address to assign to the page.
		/// </summary>
		public string Address
		{
			get
			{
				return m_address;
			}
			set
			{
				m_address = value;
			}
		}
		/// <summary>
		/// Gets or sets the copy number to assign to the page.
		/// </summary>
		public int CopyNumber
		{
			get
			{
				return m_copyNumber;
			}
			set
			{
				m_copyNumber = value;
			}
		}
		/// <summary>
		/// Gets or sets the pen's identity to assign to the page.
		/// </summary>
		public string PenId
		{
			get
			{
				return m_penId;
			}
			set
			{
				m_penId = value;
			}
		}

        /// <summary>
        /// Gets or sets the io locale Guid to assign to the page.
        /// </summary>
		public string IoLocalGuid
        {
			get
			{
				return m_ioLocalGuid;
			}

			set
			{
				m_ioLocalGuid = value;
			}
        }

		/// <summary>
		/// Gets or sets the page's capability to be synchronized (take care of page locking or not).
		/// </summary>
		public bool Synchronizable
		{
			get
			{
				// When page locking is disabled in the configuration, every page reports itself as
				// synchronizable whatever was stored.
				return m_synchronizable || Configuration.DisablePageLocking;
			}
			set
			{
				m_synchronizable = value;
			}
		}

		/// <summary>
		/// Gets or sets the attribute telling whether or not the pad has provided a pad file
		/// </summary>
		public bool PadFileProvided
		{
			get
			{
				return m_padFileProvided;
			}
			set
			{
				m_padFileProvided = value;
			}
		}

		/// <summary>
		/// Id: a string used as a Key for pages
		/// Gets the page as formated by PenId, Address, CopyNumber and IoLocalGuid
		/// </summary>
		public string Id
		{
			get
			{
				// The parts are joined with '|'. For example pen "P1", address "A", copy 2 and
				// guid "g" give "P1|A|2|g". A part that contains '|' makes the key ambiguous.
				return String.Format("{0}|{1}|{2}|{3}", PenId, Address, CopyNumber, IoLocalGuid);
			}
		}

		/// <summary>
        /// Index in containing list. If not contained in a list, will return -1.
		/// If contained in more than one list, then will return the last index
		/// </summary>
		public int Index
		{
			get
			{
				// A page may belong to several lists, but only the last list assigned here is
				// remembered, so the index refers to that list.
				if (ContainingList == null)
				{
					return -1;
				}
				else
				{
					// return the index
					return ContainingList.IndexOf(this);
				}
			}
		}
		#endregion

		#region Model
		public ModelType Model
		{
			get { return m_model; }
			set {m_model = value;}
		}
		public bool IncludesStrokes
		{
			get { return Model == ModelType.All; }
		}
		/// <summary>
		/// Whether a model change is allowed is decided by the document's rule table, not by the
		/// page itself.
		/// </summary>
		public bool CanChangeTo(ModelType newModel)
		{
			return Document.CanChangeFromTo(Model, newModel);
		}

		public void ChangeTo(ModelType newModel)
		{
			// Only the precondition is checked here; the stored Model is not changed by this call.
			Require.IsTrue(CanChangeTo(newModel));
		}
		#endregion
		#region Strokes
		public void ClearStrokes()
		{
			// Strokes, the page layers and every area's layers have to be cleared together,
			// because layers locate strokes by index into the page list.
			Strokes.Clear();
			Layers.Clear();
			// reinitialize criteria in all areas
			foreach (Area a in Areas)
			{
				a.ClearStrokes();
			}
		}
		#endregion
		#region Data management

		/// <summary>
		/// Removes all strokes, properties and comments.
		/// Date of last download stays unchanged.
		/// </summary>
		public void ClearUserData()
		{
			// LastDownloaded and FirstStrokeDate are kept; only strokes, properties and comments
			// are removed.
			ClearStrokes();
			ClearProperties();
			Comments.Clear();
		}
		#endregion

		#region private ClearProperties methods

		/// <summary>
		/// Clears all properties.
		/// </summary>
		private void ClearProperties()
		{
			EditableDocumentInformation.Clear();
		}

		#endregion

		#region private cleaning methods

		/// <summary> 
		/// Resets the last download date and the first stroke date
		/// </summary>
		private void ClearHistory()
		{
			LastDownloaded = DateTime.MinValue;
			FirstStrokeDate = DateTime.MinValue;
		}

		/// <summary>
		/// Initializes:
		/// - PageAddress
		/// - PenId
		/// - IoLocalGuid
		/// - CopyNumber
		/// - Synchronizable
		/// - PadFileProvided
		/// </summary>
		private void ClearDownloadInfo()
		{
			// After this call Id contains empty parts and -1 for the copy number, so the page no
			// longer matches its previous key.
			m_address = string.Empty;
			m_penId = string.Empty;
			m_ioLocalGuid = string.Empty;
			m_copyNumber = -1;
			m_synchronizable = false;
			m_padFileProvided = false;
		}
		#endregion

		#region IPage Members

		/// <summary>
		/// Gets the containing document
		/// </summary>
		public IDocument ContainingDocument
		{
			get
			{
				if (ContainingList == null)
				{
					return null;
				}
				else
				{
					return ContainingList.Document;
				}
			}
		}

		#region Areas

		/// <summary>
		/// Get the private implementation of the area list contained in the page
		/// </summary>
		public IAreaList Areas
		{
			get
			{
				return m_areas;
			}
		}

		/// <summary>
		/// Get from areas the one containing a stroke the most recent in time, i.e. the one storing the most recently modified layer.
		/// </summary>
		public IArea GetLastModifiedArea(IAreaList areas)
		{
			// The last stroke of each area's newest layer is collected, and after sorting the
			// latest of these decides the result.
			ArrayList layerStrokes = new ArrayList();
			foreach (IArea area in areas)
			{
				if (area != null && area.Layers.Count > 0)
				{
					// The index is FirstStrokeIndex + StrokesCount - 1, the last stroke of the
					// layer. For example a layer starting at 10 with 4 strokes gives 13. This is
					// only valid while the layer indices match the page stroke list.
					layerStrokes.Add(Strokes[area.Layers.Last.FirstStrokeIndex + area.Layers.Last.StrokesCount - 1]);
				}
			}
			layerStrokes.Sort();
			if (layerStrokes.Count == 0)
			{
				// When no area has any layer, there is no modified area to return.
				return null;
			}
			// The area is looked up again in this page's Areas, not in the list that was passed
			// in.
			return Areas.GetContaining((IStroke)layerStrokes[layerStrokes.Count - 1]);
		}

		#endregion

		#region Layers

		public ILayerList Layers
		{
			get
			{
				return m_layers;
			}
		}
		#endregion

		#region Strokes

		public IPageStrokeList Strokes
		{
			get
			{
				return m_strokes;
			}
		}

		/// <summary>
		/// Determines whether the stroke is children of last synchro task
		/// </summary>
		/// <param name="stroke">Stroke to analyse</param>
		/// <returns>Whether or not the stroke is from last download</returns>
		public bool IsFromLastSynchro(IStroke stroke)
		{
			// With no layers, no stroke can belong to a synchronization, so the answer is false.
			if (Layers.Count == 0)
			{
				return false;
			}
			else
			{
				// The last page layer is the most recent download; any stroke whose id is at or
				// above its first index counts as part of it. This depends on ids matching
				// positions, which UpdateStrokesId keeps.
				return (stroke.Id >= ((Layer)Layers[Layers.Count - 1]).FirstStrokeIndex);
			}
		}

		/// <summary>
		/// Gets the area and layer containing a given stroke.
		/// </summary>
		/// <param name="stroke">Stroke to test</param>
		/// <param name="containingArea">Area containing the stroke or null if not found</param>
		/// <param name="downloadId">Download id of layer containing the stroke or 0 if not found</param>
		public void GetContainers(IStroke stroke, out IArea containingArea, out int downloadId)
		{
			// initialize output parameter
			containingArea = null;
			// Zero means "not found" only by convention; a layer with download id 0 cannot be told
			// apart from no layer.
			downloadId = 0;

			// loop on the collection of areas
			foreach (IArea area in Areas)
			{
				// test if the area contains the stroke
				if (area.Contains(stroke))
				{
					// The first area that contains the stroke is kept even when none of its layers
					// match, so the area may be set while downloadId stays 0.
					containingArea = area;

					// loop on the collection of layers
					foreach (ILayer layer in area.Layers)
					{
						// test if the layer contains the stroke
						if (layer.Contains(stroke))
						{
							// The first match wins; later areas are not searched.
							downloadId = layer.DownloadId;
							// stop the various loops here
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets the area and layer containing a given stroke.
		/// </summary>
		/// <param name="stroke">Stroke to test</param>
		/// <returns>Layer containing the stroke or null if not found</returns>
		public ILayer GetContainingLayer(IStroke stroke)
		{
			// loop on the collection of areas
			foreach (IArea area in Areas)
			{
				// test if the area contains the stroke
				if (area.Contains(stroke))
				{
					// loop on the collection of layers
					foreach (ILayer layer in area.Layers)
					{
						// test if the layer contains the stroke
						if (layer.Contains(stroke))
						{
							// stop the various loops here
							return layer;
						}
					}
				}
			}

			// Not found
			return null;
		}

		/// <summary>
		/// Insert strokes in  downloadId layer. If layer does not exist, create it.
		/// Used to Insert strokes from new file on an existing page
		/// </summary>
		/// <param name="strokes">Strokes to insert</param>
		/// <param name="destinationArea">area in which to insert strokes</param>
		/// <param name="downloadId">associated layer for this area</param>
		public void InsertStrokes(IStrokeList strokes, IArea destinationArea, int downloadId)
		{
			// Returning early leaves layers, ids and FirstStrokeDate untouched when there is
			// nothing to insert.
			if (strokes.Count == 0)
			{
				// OK, return immediately
				return;
			}

			// set initial insertion point to the end of the page strokes
			int insertionPoint = Strokes.Count;

			// try to find a layer with wanted download id
			ILayer destinationLayer = Layers.GetFromDownloadId(downloadId);
			// A download id has a page-wide layer and a per-area layer linked to it; both have to
			// grow by the same count.
			ILayer linkedLayer = destinationArea.Layers.GetFromDownloadId(downloadId);

			// test if we found the layer
			if (destinationLayer == null)
			{
				// it does not exist, create it on its first stroke position
				destinationLayer = new Layer(downloadId, Strokes.Count, strokes.Count);
				// set the linked layer
				linkedLayer = (ILayer)destinationLayer.Clone();
				// For a new download id the strokes go at the end of the page, and both layers
				// start at the old stroke count.
				Layers.Add(destinationLayer);
				destinationArea.Layers.Add(linkedLayer);
			}
			else
			{
				// destination layer already exists.

				// test if linked item has been created
				if (linkedLayer == null)
				{
					// it has not yet been created
					insertionPoint = destinationLayer.FirstStrokeIndex + destinationLayer.StrokesCount;
					// The area gets its first strokes for this download right after the existing
					// page layer, so later strokes and layers have to move up.
					linkedLayer = new Layer(downloadId, insertionPoint, strokes.Count);
					destinationArea.Layers.Add(linkedLayer);
				}
				else
				{
					// linked item already exists
					insertionPoint = linkedLayer.FirstStrokeIndex + linkedLayer.StrokesCount;
					// The insertion point is the end of this area's own run for the download,
					// which keeps each area's strokes in one contiguous block.
					linkedLayer.AddStrokes(strokes.Count);
				}
				// The page-wide layer covers every area's strokes for this download, so it grows
				// in each case.
				destinationLayer.AddStrokes(strokes.Count);
			}

			// shift all layers in all areas if needed
			foreach (IArea sourceArea in Areas)
			{
				// now, loop on layers
				foreach (ILayer layer in sourceArea.Layers)
				{
					// if , of course, not the source destinationLayer, and if shifted
					if (layer != linkedLayer && layer.FirstStrokeIndex >= insertionPoint)
					{
						// Every area layer starting at or after the insertion point moves by the
						// inserted count. The linked layer is skipped because it already owns the
						// new slots. Without this step, layer index ranges would point at the
						// wrong strokes.
						layer.Shift(strokes.Count);
					}
				}
			}
			
			// shift also all destinationLayers
			foreach (ILayer lay in Layers)
			{
				if (lay != destinationLayer && lay.FirstStrokeIndex >= insertionPoint)
				{
					// The page layers are shifted by the same rule, except for the destination
					// layer, which was grown rather than moved.
					lay.Shift(strokes.Count);
				}
			}

			// do the insertion
			Strokes.InsertRange(insertionPoint, strokes);

			// sort strokes id
			UpdateStrokesId();

			// Sort received strokes to update the First Stroke date
			IPageStrokeList pageStrokes = Factory.CreatePageStrokeList();
			// A sorted copy is used so the page stroke order is not disturbed when finding the
			// oldest new stroke.
			pageStrokes.AddRange(strokes);

			// This assumes stroke sorting puts the earliest date first, so index 0 holds the
			// oldest inserted stroke.
			pageStrokes.Sort();

			// Update History_FirstStroke if it is the first stroke on the page or if
			// current stroke is older than the oldest stroke on the page
			if ((FirstStrokeDate == DateTime.MinValue) || (FirstStrokeDate > pageStrokes[0].Date))
				FirstStrokeDate = pageStrokes[0].Date;
		}

		/// <summary>
		/// Delete all strokes
		/// </summary>
		public void DeleteAllStrokes()
		{
			// clear strokes
			ClearStrokes();

			// history
			FirstStrokeDate = DateTime.MinValue;
		}

		/// <summary>
		/// Get all strokes of an area ordered by their date. 
		/// </summary>
		/// <param name="areaName">Name of the area</param>
		/// <returns>return result stroke list</returns>
		public IAreaStrokeList GetAreaStrokes(string areaName)
		{
			// create the result
			IAreaStrokeList result = new AreaStrokeList();

			// get the area
			IArea area = Areas[areaName];

			// loop on destinationLayers to compute number of strokes in area
			int strokeCount = 0;
			// The total computed here is not used to size or check the result.
			foreach (ILayer layer in area.Layers)
			{
				// add to stroke number
				strokeCount += layer.StrokesCount;
			}

			// now, loop on destinationLayers
			foreach (ILayer layer in area.Layers)
			{
				// get the part of strokes corresponding to this query
				((AreaStrokeList)result).AddRange(Strokes.GetRange(layer.FirstStrokeIndex, layer.StrokesCount));
			}

			// Strokes come back in layer order, and each layer is taken as a contiguous range of
			// page strokes.
			return result;
		}

		#endregion

		#region Other members of IPage

		/// <summary>
		/// Returns the bounds of the page.
		/// </summary>
		public Rectangle Bounds
		{
			get
			{
				return m_bounds;
			}
			set
			{
				m_bounds = value;
			}
		}
		/// <summary>
		/// Is assigned with Size of Bounds.
		/// <remarks>At page read, is assigned with Size of Bounds</remarks>
		/// </summary>
		public Size Size
		{
			get
			{
				// Starting from an empty rectangle at the origin makes the union always include
				// (0,0), so an area offset from the origin still counts from the top left.
				Rectangle union = new Rectangle(0,0,0,0);

				// compile union because page size is defined to by union of areas size.
				// Note that at first this is null so we force initialization to 0,0,0,0.
				foreach (IArea area in Areas)
				{
					// With no areas the size is 0 by 0.
					union = Rectangle.Union(union, area.Bounds);
				}
				
				// return the size
				return union.Size;
			}
		}
		#endregion

		#region Attributes

		/// <summary>
		/// Obtains the set of custom attributes.
		/// </summary>
		public ICustomAttributeSet CustomAttributes
		{
			get
			{
				return m_customAttributes;
			}
		}

		#endregion

		#region Comments

		/// <summary>
		/// Obtains the collection of comments.
		/// </summary>
		public ICommentList Comments
		{
			get
			{
				return m_comments;
			}
		}

		/// <summary>
		/// Add commentArray to m_comments User Comments collection
		/// </summary>
		/// <param name="comments">Array to add</param>
		public void AddComments(ICommentList comments)
		{
			// Appended comments are numbered on from the current count, so ids stay equal to list
			// positions; the incoming comment objects are themselves changed.
			int id = Comments.Count;
			foreach (Comment c in comments)
			{
				c.Id = id++;
				Comments.Add(c);
			}
		}

		/// <summary>
		/// Remove comment with Id as identifier and fix the Id stored in comments behind removed one
		/// </summary>
		/// <param name="Id">Identifier of comment to remove</param>
		/// <returns>Returns whether or not the comment has been removed</returns>
		public bool RemoveComment(int Id)
		{
			// The id is treated as a position in the list, which holds only while ids and
			// positions stay in step.
			if ((Id < 0) || (Id >= this.Comments.Count))
			{
				return false;
			}

			// remove comment from page
			this.Comments.RemoveAt(Id);

			// Every remaining comment is renumbered from 0 so its id matches its new position.
			int i = 0;
			// diminish all Id after removed one
			foreach (Comment comm in this.Comments)
			{
				comm.Id = i++;
			}
			return true;
		}
		#endregion

		#region PrivateData
		/// <summary>
		/// Obtains the collection of PrivateData
		/// </summary>
		public Pen.Ink.Sdk.IPrivateDataSet PrivateDataSet
		{
			get { return this.m_privateDataSet; }
		}
		#endregion

		#region Adaptation
		/// <summary>
		/// Gets the LSS page associated with this page
		/// </summary>
		public ILssPage Lss
		{
			get
			{
				// Adapt this to Lss
				return (ILssPage)GetAdapter(typeof(ILssPage));
			}
		}
		/// <summary>
		/// Gets the LSS properties of this page
		/// </summary>
		public IProperties Properties
		{
			get
			{
				// Adapt this to IProperties
				return (IProperties)GetAdapter(typeof(IProperties));
			}
		}
		/// <summary>
		/// Gets the LSS properties of this page
		/// </summary>
		public ILssProperties LssProperties
		{
			get
			{
				// Adapt this to ILssProperties
				return (ILssProperties)GetAdapter(typeof(ILssProperties));
			}
		}

		/// <summary>
		/// Gets the description of "Lss" format for properties
		/// </summary>
		ILssProperties IProperties.Lss
		{
			get
			{
				// Return properties in lss format
				return LssProperties;
			}
		}
		/// <summary>
		/// Gets the history of this page
		/// </summary>
		public IHistory History
		{
			get
			{
				// Adapt this to IHistory
				return (IHistory)GetAdapter(typeof(IHistory));
			}
		}
		#endregion

		#region Features
		/// <summary>
		/// Gets or sets the features object
		/// </summary>
		public object Features
		{
			get
			{
				return m_features;
			}
			set
			{
				m_features = value;
			}
		}
		#endregion

		#region page number
		/// <summary>
		/// Gets the user defined page number as defined in LSS attribute "page_num" (if found)
		/// Returns empty string is attribute not defined
		/// </summary>
		public string PageNum
		{
			get
			{
				// If "page_num" is missing, an empty string is returned instead of calling the
				// indexer.
				if (!CustomAttributes.Contains("page_num"))
				{
					return String.Empty;
				}
				else
				{
					return CustomAttributes["page_num"];
				}
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// Tell the page to update its properties with ICR results
		/// </summary>
		public void UpdateWithIcrResults()
		{
			EditableDocumentInformation.UpdateWithIcrResults(this);
		}
		#region IsForm
		/// <summary>
		/// Gets whether the document is a form or not.
		/// </summary>
		public bool IsForm
		{
			get
			{
				return (m_editableDocumentInformation.Activity == ActivityType.Form);
			}
		}
		#endregion
		#region Activity
		/// <summary>
		/// Gets or sets the current document activity type
		/// </summary>
		public ActivityType Activity
		{
			get
			{
				return m_editableDocumentInformation.Activity;
			}
			set
			{
				m_editableDocumentInformation.Activity = value;
			}
		}
		#endregion
		#region Keywords
		/// <summary>
		/// Gets or sets the keywords associated with this document
		/// </summary>
		public StringSet Keywords
		{
			get
			{
				return m_editableDocumentInformation.Keywords;
			}
			set
			{
				m_editableDocumentInformation.Keywords = value;
			}
		}
		#endregion
		#region Language
		/// <summary>
		/// Gets or sets the ISO language code
		/// </summary>
		public string IsoLanguage
		{
			get
			{
				return m_editableDocumentInformation.IsoLanguage;
			}
			set
			{
				m_editableDocumentInformation.IsoLanguage = value;
			}
		}
		#endregion
		#region Orientation
		/// <summary>
		/// Gets or sets document orientation
		/// </summary>
		public Pen.Ink.Sdk.OrientationType Orientation
		{
			get
			{
				return m_editableDocumentInformation.Orientation;
			}
			set
			{
				m_editableDocumentInformation.Orientation = value;
			}
		}
		#endregion
		#region Author
		/// <summary>
		/// Gets or sets document author
		/// </summary>
		public string Author
		{
			get
			{
				return m_editableDocumentInformation.Author;
			}
			set
			{
				m_editableDocumentInformation.Author = value;
			}
		}
		#endregion
		#region Company
		/// <summary>
		/// Gets or sets company which is the author of the document
		/// </summary>
		public string Company
		{
			get
			{
				return m_editableDocumentInformation.Company;
			}
			set
			{
				m_editableDocumentInformation.Company = value;
			}
		}
		#endregion
		#region Comment
		/// <summary>
		/// Gets or sets the document comments
		/// </summary>
		public string Comment
		{
			get
			{
				return m_editableDocumentInformation.Comment;
			}
			set
			{
				m_editableDocumentInformation.Comment = value;
			}
		}
		#endregion
		#region Edit properties
		/// <summary>
		/// Edit all properties of document if synchronized with newProperties properties
		/// </summary>
		/// <param name="newProperties">New properties of document</param>
		public void Edit(IProperties newProperties)
		{
			// The argument has to be a Page, or this cast throws; the properties are cloned so the
			// two pages do not share state afterwards.
			EditableDocumentInformation = ((Page)newProperties).EditableDocumentInformation.Clone();
		}
		#endregion
		#region States
		#region StartDateTime
		/// <summary>
		/// Gets the document calendar start DateTime
		/// </summary>
		public DateTime CalendarStartDateTime
		{
			get
			{
				return m_editableDocumentInformation.CalendarStartDateTime;
			}
		}
		#endregion
		#region EndDateTime
		/// <summary>
		/// Gets the document calendar end DateTime
		/// </summary>
		public DateTime CalendarEndDateTime
		{
			get
			{
				return m_editableDocumentInformation.CalendarEndDateTime;
			}
		}
		#endregion
		#region Done
		/// <summary>
		/// Gets or sets whether document has ended or not
		/// </summary>
		public bool IsDone
		{
			get
			{
				return m_editableDocumentInformation.IsDone;
			}
			set
			{
				m_editableDocumentInformation.IsDone = value;
			}
		}
		#endregion
		#region Subject
		/// <summary>
		/// Gets or sets subject of document
		/// </summary>
		public string Subject
		{
			get
			{
				return m_editableDocumentInformation.Subject;
			}
			set
			{
				m_editableDocumentInformation.Subject = value;
			}
		}
		#endregion
		#region To
		/// <summary>
		/// Gets or sets recipient of document
		/// </summary>
		public string To
		{
			get
			{
				return m_editableDocumentInformation.To;
			}
			set
			{
				m_editableDocumentInformation.To = value;
			}
		}
		#endregion
		#region Cc
		/// <summary>
		/// Gets or sets copy recipient of document
		/// </summary>
		public string Cc
		{
			get
			{
				return m_editableDocumentInformation.Cc;
			}
			set
			{
				m_editableDocumentInformation.Cc = value;
			}
		}
		#endregion
		#region Bcc
		/// <summary>
		/// Gets or sets blind copy recipient of document
		/// </summary>
		public string Bcc
		{
			get
			{
				return m_editableDocumentInformation.Bcc;
			}
			set
			{
				m_editableDocumentInformation.Bcc = value;
			}
		}
		#endregion
		#region Reminder
		/// <summary>
		/// Flag telling wether to remind (on pad and PC) todo is on or not (if document is a todo).
		/// </summary>
		public bool Reminder
		{
			get
			{
				return m_editableDocumentInformation.Reminder;
			}
			set
			{
				m_editableDocumentInformation.Reminder = value;
			}
		}
		#endregion
		#region ToDoDueDate
		/// <summary>
		/// Gets or sets ToDoDueDate as a DateTime
		/// Get returns expected ToDoDueDate (always future)
		/// Set sets stated Due Date in LSS page
		/// </summary>
		public DateTime ToDoDueDate
		{
			get
			{
				return m_editableDocumentInformation.ToDoDueDate;
			}
			set
			{
				m_editableDocumentInformation.ToDoDueDate = value;
			}
		}
		#endregion

		#region CalendarDate
		/// <summary>
		/// Gets document date on calendar
		/// </summary>
		public DateTime CalendarDate
		{
			get
			{
				return m_editableDocumentInformation.CalendarDate;
			}
			set
			{
				m_editableDocumentInformation.CalendarDate = value;
			}
		}
		#endregion
		#region StartTime
		/// <summary>
		/// Gets or sets the start time of a calendar document
		/// </summary>
		public TimeSpan CalendarStartTime
		{
			get
			{
				return m_editableDocumentInformation.CalendarStartTime;
			}
			set
			{
				m_editableDocumentInformation.CalendarStartTime = value;
			}
		}
		#endregion
		#region EndTime
		/// <summary>
		/// Gets or sets the end time of a calendar document
		/// </summary>
		public TimeSpan CalendarEndTime
		{
			get
			{
				return m_editableDocumentInformation.CalendarEndTime;
			}
			set
			{
				m_editableDocumentInformation.CalendarEndTime = value;
			}
		}
		#endregion
		#endregion

		#endregion
		#endregion

		#region History

		/// <summary>
		/// Gets or sets the date this page was last downloaded.
		/// Returns DateTime.MinValue if page never downloaded.
		/// </summary>
		public DateTime LastDownloaded
		{
			get
			{
				return m_lastDownloaded;
			}
			set
			{
				m_lastDownloaded = value;
			}
		}

		/// <summary>
		/// Gets or sets the date of the first stroke on the page.
		/// </summary>
		public DateTime FirstStrokeDate
		{
			get
			{
				return m_firstStroke;
			}
			set
			{
				m_firstStroke = value;
			}
		}

		#endregion

		#region Internal members

		/// <summary>
		/// Gets and sets the list from which this page is
		/// taken from.
		/// </summary>
		public PageList ContainingList
		{
			get
			{
				return m_containingList;
			}
			set
			{
				m_containingList = value;
			}
		}
		#endregion

		#region Properties Internal members

		/// <summary>
		/// Gets and sets the editable properties of this page.
		/// </summary>
		internal EditableDocumentInformation EditableDocumentInformation
		{
			get
			{
				return m_editableDocumentInformation;
			}
			set
			{
				m_editableDocumentInformation = value;
			}
		}
		#endregion

		#region Compression

		/// <summary>
		/// Gets or sets whether page is compressed or not
		/// </summary>
		public bool IsCompressed
		{
			get
			{
				return m_isCompressed;
			}
			set
			{
				m_isCompressed = value;
			}
		}

		#endregion

		#region Public implementation

		/// <summary>
		/// Convenient method to make a down cast from ICloneable to Page 
		/// </summary>
		/// <returns>a clone of the instance as a Page</returns>
		public Page Clone()
		{
			// This goes through the ICloneable copy constructor, so strokes, areas and layers are
			// deep-copied but Features is shared.
			return (Page)((ICloneable)this).Clone();
		}
		#endregion

		#region Private implementation

		/// <summary>
		/// updates Strokes Id.
		/// Works after insert-delete because criteria on layers being used later has been recomputed.
		/// </summary>
		private void UpdateStrokesId()
		{
			// Ids are reset to page positions 0..n-1; IsFromLastSynchro and the layer ranges
			// compare ids with these positions.
			int i = 0;
			foreach (Stroke stroke in Strokes)
			{
				stroke.Id = i++;
			}
		}
		#endregion

		#region Private fields
		private string m_address;
		private string m_penId;
		private string m_ioLocalGuid;
		private int m_copyNumber;
		private bool m_synchronizable;
		private bool m_padFileProvided;
		private PageList m_containingList;
		private Rectangle m_bounds;
		private AreaList m_areas;
		private LayerList m_layers;
		private PageStrokeList m_strokes;
		private object m_features;
		private CommentList m_comments;
		private CustomAttributeSet m_customAttributes;
		private PrivateDataSet m_privateDataSet;
		private EditableDocumentInformation m_editableDocumentInformation;
		private DateTime m_lastDownloaded;
		private DateTime m_firstStroke;
		ModelType m_model;
		bool m_isCompressed; // Tag to be serialized to know if page is compressed or not
		#endregion
	}

}
