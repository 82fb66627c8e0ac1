using System;
using System.Drawing;
using System.Drawing.Imaging;

using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// What is dragged or copied: a page holding only the selected strokes and comments, and the
	/// drawing context it was taken with. It is the clipboard and drag-and-drop payload.
	/// </summary>
	[Serializable]
	public class DraggedSelection
	{
		protected IPage m_page;
		protected DrawingContext m_originalDrawingContext;

		/// <summary>The items the last Drop put on a page (see DrawingManager.Drop).</summary>
		[NonSerialized]
		protected IPage m_droppedPage;

		public DraggedSelection(Selection selection, DrawingContext drawingContext)
		{
			GraphicsPage graphicsPage = new GraphicsPage(selection.Page, new GraphicsPageSettings());
			DrawingManager drawingManager = new DrawingManager(graphicsPage, drawingContext, null);
			drawingManager.Selection = selection;
			Extractor extractor = new Extractor(drawingManager);
			m_page = extractor.ExtractPage(0xFFFF, Extractor.StrokesFilterType.SelectedStrokes);
			m_originalDrawingContext = drawingContext.Clone();
		}

		/// <summary>
		/// The dragged strokes and comments; once dropped, the ones that were put on the target
		/// page (so the target can select them).
		/// </summary>
		public IPage Page
		{
			get { return m_droppedPage != null ? m_droppedPage : m_page; }
		}

		/// <summary>The page as it was dragged, whatever was dropped since.</summary>
		public IPage OriginalPage
		{
			get { return m_page; }
		}

		public IPage DroppedPage
		{
			get { return m_droppedPage; }
			set { m_droppedPage = value; }
		}

		public DrawingContext OriginalDrawingContext
		{
			get { return m_originalDrawingContext; }
		}

		/// <summary>A drawing manager over a copy of the dragged page, seen with the given context.</summary>
		public DrawingManager GetDrawingManager(DrawingContext drawingContext)
		{
			IPage page = (IPage)m_page.Clone();
			GraphicsPage graphicsPage = new GraphicsPage(page, new GraphicsPageSettings());
			DrawingManager drawingManager = new DrawingManager(graphicsPage, drawingContext, null);
			drawingManager.BackgroundBrush = Brushes.Transparent;
			return drawingManager;
		}

		/// <summary>The dragged items drawn at the original scale and rotation.</summary>
		public Metafile GetMetaFile()
		{
			DrawingContext drawingContext = m_originalDrawingContext.Clone();
			drawingContext.Bounds = DrawingContext.BoundsType.StrokesBounds;
			drawingContext.Translation = PointF.Empty;
			ImageGenerator generator = new ImageGenerator(GetDrawingManager(drawingContext));
			return generator.GetMetafile();
		}
	}
}
