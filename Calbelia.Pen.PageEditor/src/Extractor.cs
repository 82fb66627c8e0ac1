using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Calbelia.Diagnostics.Log;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Summary description for Extractor.
	/// </summary>
	public class Extractor
	{
		/// <summary>
		/// The source drawing manager and its graphics page are captured once here. Every
		/// extraction clones this page, while the selection is read from the drawing manager at
		/// each call.
		/// </summary>
		static protected Log t = new Log();
		protected DrawingManager m_originalDrawingManager = null;
		protected GraphicsPage m_originalGraphicsPage = null;

		/// <summary>
		/// Different type of extraction that can be done
		/// </summary>
		public enum StrokesFilterType
		{
			/// <summary>
			/// Filter applied per stroke. NoStroke also drops every comment, and SelectedStrokes
			/// and NotSelectedStrokes filter comments by the same selection test.
			/// </summary>
			NoStroke = 0,
			AllStrokes,
			SelectedStrokes,
			NotSelectedStrokes,
			StrokesFromLastSynchro,
			StrokesNotFromLastSynchro,

			// Names the callers use for keeping the selected strokes.
			Selected = SelectedStrokes,
			KeepSelected = SelectedStrokes
		}

		/// <summary>Area filters for ExtractPage and ExtractGraphicsPage.</summary>
		public class VisibleFilterType
		{
			/// <summary>Every area, so every layer keeps its strokes.</summary>
			public const int SelectedLayers = (int)AreaType.AllAreas;
		}

		#region Constructor

		/// <summary>
		/// main constructor for the extractor
		/// </summary>
		/// <param name="drawingManager">the drawingManager to extract into two differents pages.
		/// Note : the drawing manager is instanciated once by the extractor. changing the drawingManager
		/// in the classpassed will generate new extracted pages. Anyway, memory is copied in this class,
		/// the drawing manager can be free after this operation.</param>
		public Extractor(DrawingManager drawingManager)
		{
			Require.IsNotNull(drawingManager,"drawingManager");
			this.m_originalDrawingManager = drawingManager;
			this.m_originalGraphicsPage = this.m_originalDrawingManager.GraphicsPage;
		}
		#endregion Constructor

		/// <summary>
		/// extract page from the graphics features
		/// </summary>
		/// <returns>the extracted page</returns>
		public IPage ExtractPage(int areaFilter, StrokesFilterType strokesFilter)
		{
			try
			{
				// Any failure is logged and reported as null, never thrown, so callers must test
				// the result.
				return this.RebuildPageFromGraphics (areaFilter, strokesFilter);
			}
			catch (Exception e)
			{
				t.Error(e);
				return null;
			}
		}
		
		/// <summary>
		/// generate GraphicsPage from the graphics features
		/// </summary>
		/// <returns>the generated GraphicsPage</returns>
		public GraphicsPage ExtractGraphicsPage(int areaFilter, StrokesFilterType strokesFilter)
		{
			try
			{
				IPage newPage = this.ExtractPage(areaFilter, strokesFilter);
				// The settings object is passed by reference, not cloned, so the new page shares
				// the source page's area filter. Its setter builds the graphics features of the
				// new page at once.
				GraphicsPage graphicsPage = new GraphicsPage (newPage, this.m_originalGraphicsPage.Settings);
				return (graphicsPage);
			}
			catch (Exception e)
			{
				t.Error(e);
				return null;
			}
		}
		
		/// <summary>
		/// generate a drawingManager from the graphics features
		/// </summary>
		/// <returns>the generated drawingManager. WARNING : not registered as an event listener</returns>
		public DrawingManager ExtractDrawingManager(int areaFilter, StrokesFilterType strokesFilter)
		{
			try
			{
				GraphicsPage graphicsPage = this.ExtractGraphicsPage (areaFilter, strokesFilter);
				Image newBackgroundImage = null;
				if (this.m_originalDrawingManager.BackgroundImage != null)
				{
				    // Image and brush are cloned so the new manager owns its own copies and can be
				    // disposed on its own.
				    newBackgroundImage = (Image)this.m_originalDrawingManager.BackgroundImage.Clone ();
				}
				DrawingManager drawingManager = new DrawingManager (graphicsPage, this.m_originalDrawingManager.DrawingContext, newBackgroundImage);
				// A null background brush makes this call throw, which is logged and yields null.
				drawingManager.BackgroundBrush = (Brush)this.m_originalDrawingManager.BackgroundBrush.Clone ();
				return (drawingManager);
			}
			catch (Exception e)
			{
				t.Error(e);
				return null;
			}
		}
		

		#region Protected Methods

		/// <summary>
		/// create a page from the graphics informations
		/// </summary>
		/// <returns>the generated page</returns>
		/// <remarks>This method will make all the magic and reapart all the strokes, based on the features data
		/// the order is the area order, then the layers, then the strokes</remarks>
		protected IPage RebuildPageFromGraphics (int areaFilter, StrokesFilterType strokesFilter)
		{
			// Order matters. FilterStrokes tags every kept stroke with StrokeExtractorFeatures,
			// and ReorganizeLayers casts those tags and swaps the graphics features back in.
			IPage page = this.FilterStrokes (areaFilter, strokesFilter);
			page = this.ReorganizeLayers (page);
			if (page.Strokes.Count != 0)
			{
				StrokesSorter sorter = new StrokesSorter (page);
				// The first entry of StrokesSorter gives the date. An empty page gets
				// DateTime.MinValue.
				page.History.FirstStrokeDate = sorter[0].Date;
			}
			else
			{
				page.History.FirstStrokeDate = DateTime.MinValue;
			}
			return page;
		}


		/// <summary>
		/// Works on a clone of the source page. Dropped strokes are only marked with null features
		/// during the layer walk and removed at the end, so the layer index ranges stay valid while
		/// they are read.
		/// </summary>
		protected IPage FilterStrokes (int areasFilter, StrokesFilterType strokesFilter)
		{
			IPage page_out = (IPage)this.m_originalGraphicsPage.Page.Clone ();
			for (int areaId = 0 ; areaId < page_out.Areas.Count ; areaId++)
			{
				IArea area = page_out.Areas[areaId];
				bool isAreaFilteredOut = false;
				// An area passes only if every bit of its type is set in the filter. For example,
				// type 0x4 passes filter 0x6 but not 0x3.
				if ((areasFilter & (int)area.EnumType) != (int)area.EnumType)
				{
					isAreaFilteredOut = true;
				}
				foreach (ILayer layer in area.Layers)
				{
					for (int id = layer.FirstStrokeIndex ; id < layer.StrokesCount + layer.FirstStrokeIndex ; id++)
					{
						IStroke stroke = page_out.Strokes[id];
						StrokeGraphicsFeatures graphicsFeatures = stroke.Features as StrokeGraphicsFeatures;
						bool isStrokeFilteredOut = false;
						// A stroke without graphics features is not tested against strokesFilter.
						// Only its area can drop it.
						if (graphicsFeatures != null)
						{
							switch (strokesFilter)
							{
								case StrokesFilterType.NotSelectedStrokes:
									isStrokeFilteredOut = this.m_originalDrawingManager.Selection.Contains (stroke);
									break;
								case StrokesFilterType.SelectedStrokes:
									isStrokeFilteredOut = !(this.m_originalDrawingManager.Selection.Contains (stroke));
									break;
								case StrokesFilterType.AllStrokes:
									isStrokeFilteredOut = false;
									break;
								case StrokesFilterType.StrokesFromLastSynchro:
									isStrokeFilteredOut = !(page_out.IsFromLastSynchro (stroke));
									break;
								case StrokesFilterType.StrokesNotFromLastSynchro:
									isStrokeFilteredOut = page_out.IsFromLastSynchro (stroke);
									break;
								case StrokesFilterType.NoStroke:
									isStrokeFilteredOut = true;
									break;
								default:
									isStrokeFilteredOut = false;
									break;
							}
						}
						if ((isAreaFilteredOut) || (isStrokeFilteredOut))
						{
							stroke.Features = null;
						}
						else
						{
							// The tag records the area index and the layer download id, from which
							// ReorganizeLayers rebuilds the layers after removal.
							StrokeExtractorFeatures features = new StrokeExtractorFeatures (areaId,
																				 layer.DownloadId,
																												graphicsFeatures);
							stroke.Features = features;
						}
					}
				}
				// Layer ranges point at indices from before removal, so all layers are cleared
				// here and rebuilt by ReorganizeLayers.
				area.Layers.Clear ();
			}
			page_out.Layers.Clear ();
			// Iterating backwards keeps RemoveAt from shifting entries not yet visited. AllStrokes
			// and both synchro filters keep every comment.
			for (int i = page_out.Comments.Count - 1 ; i >= 0 ; i--)
			{
				IComment comment = page_out.Comments[i];
				switch (strokesFilter)
				{
					case StrokesFilterType.NotSelectedStrokes:
						if (this.m_originalDrawingManager.Selection.Contains (comment))
						{
							page_out.Comments.RemoveAt (i);
						}
						break;
					case StrokesFilterType.SelectedStrokes:
						if (!(this.m_originalDrawingManager.Selection.Contains (comment)))
						{
							page_out.Comments.RemoveAt (i);
						}
						break;
					case StrokesFilterType.NoStroke:
						page_out.Comments.RemoveAt (i);
						break;
				}
			}
			for (int i = page_out.Strokes.Count - 1 ; i >= 0 ; i--)
			{
				if (page_out.Strokes[i].Features == null)
				{
					page_out.Strokes.RemoveAt (i);
				}
			}
			return page_out;
		}
		#endregion

		#region Protected Methods relatives to page_out creation from graphicsFeatures
		#region Method ReorganizeLayers
		/// <summary>
		/// reorganize the layers order and creates layers into the page_out
		/// </summary>
		/// <param name="page">the page to re-structured based on the data informations into informationned strokes</param>
		/// <remarks>this method was initialy made to simply organize layers but due to Delete strokes process in SRA,
		/// this method now reorganize all page_out iteractions for correct cross-system exchange</remarks>
		protected IPage ReorganizeLayers (IPage page)
		{
			// Expects every stroke tagged with StrokeExtractorFeatures. An area layer closes when
			// the area index or the download id changes, and a page layer closes only when the
			// download id changes. For example, tags (a0,d1),(a0,d1),(a1,d1),(a1,d2) give area
			// layers 0-1, 2 and 3, and page layers d1 0-2 and d2 3.
			ILayer layer;
			int prevArea = -1;
			int prevDownloadId = -1;
			int layerStrokesCount = 0;
			int layerFirstStroke = 0;
			int layerStrokesCountGlobal = 0;
			int layerFirstStrokeGlobal = 0;
			for (int idStroke = 0 ; idStroke < page.Strokes.Count ; idStroke++)
			{
				IStroke stroke = page.Strokes[idStroke];
				int currentAreaId = ((StrokeExtractorFeatures)stroke.Features).AreaIndex;
				int currentDownloadId = ((StrokeExtractorFeatures)stroke.Features).DownloadId;
				// Seeding from the first stroke keeps an empty layer from being closed at index 0.
				if (idStroke == 0)
				{
					prevDownloadId = currentDownloadId;
					prevArea = currentAreaId;
				}
				// Ids are renumbered to their positions after removal.
				stroke.Id = idStroke;
				// This restores the graphics features, which may be null.
				stroke.Features = ((StrokeExtractorFeatures)stroke.Features).GraphicsFeatures;
				// if this is a new area
				if ((currentAreaId != prevArea) || (currentDownloadId != prevDownloadId))
				{
					// close the layer of the previous area
					layer = Factory.CreateLayer (prevDownloadId,
											 layerFirstStroke,
											 layerStrokesCount);
					page.Areas[prevArea].Layers.Add (layer);
					layerFirstStroke = idStroke;
					layerStrokesCount = 1;
					if (currentDownloadId != prevDownloadId)
					{
						layer = Factory.CreateLayer (prevDownloadId,
												 layerFirstStrokeGlobal,
												 layerStrokesCountGlobal);
						page.Layers.Add (layer);
						layerFirstStrokeGlobal = idStroke;
						layerStrokesCountGlobal = 1;
					}
					else
					{
						layerStrokesCountGlobal++;
					}
					prevArea = currentAreaId;
					prevDownloadId = currentDownloadId;
				}
				else
				{
					layerStrokesCount++;
					layerStrokesCountGlobal++;
				}
			}
			// With no strokes, prevArea is still -1. Any exception while closing the last layers
			// is swallowed, and nothing is added.
			try
			{
				layer = Factory.CreateLayer (prevDownloadId,
										 layerFirstStroke,
										 layerStrokesCount);
				page.Areas[prevArea].Layers.Add (layer);
				layer = Factory.CreateLayer (prevDownloadId,
										 layerFirstStrokeGlobal,
										 layerStrokesCountGlobal);
				page.Layers.Add (layer);
			}
			catch
			{
			}
			return page;
		}
		#endregion
		#endregion
	}
}
