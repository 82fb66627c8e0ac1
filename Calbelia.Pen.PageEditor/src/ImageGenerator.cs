/*
 * Renders a page as a bitmap or an EMF+ metafile, drawn through a copy of a source DrawingManager.
 * The constructors build that source from an existing manager, from a page or from a single area,
 * and ImageSettings holds a clone of its drawing context. Each public Get method clones that
 * context again and calls SetupDrawingManager, which builds a fresh manager over the same
 * GraphicsPage with a copied background image and brush. The method may then rescale the copy
 * before the background is filled and all strokes are drawn. Rescaling and resolution changes
 * therefore never reach the source manager or the settings. Methods with a catch block log errors
 * and return null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using Calbelia.Diagnostics.Log;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Summary description for ImageGenerator.
	/// </summary>
	public class ImageGenerator : System.Windows.Forms.Form
	{
		/// <summary>
		/// Derives from Form to get a screen device context, which InitializeMetafile uses as the
		/// metafile reference and GetBitmap for the screen's resolution.
		/// </summary>
		static protected Log t = new Log();

		/// <summary>
		/// Holds a clone of the source context; callers can adjust it through ImageSettings before
		/// generating, and each generation clones it again.
		/// </summary>
		protected ImageSettings m_imageSettings = null;
		protected DrawingManager m_originalDrawingManager = null;

		#region Constructors

		public ImageGenerator (DrawingManager drawingManager)
		{
			Require.IsTrue (((drawingManager != null)), "Failed to build an ImageGenerator with a null DrawingManager");
			this.m_originalDrawingManager = drawingManager;
			this.m_imageSettings = new ImageSettings (this.m_originalDrawingManager);
		}

		public ImageGenerator (Calbelia.Pen.Ink.HandwrittenData.IPage page)
		{
			Require.IsTrue (((page != null)), "Failed to build an ImageGenerator with a null page");
			this.m_originalDrawingManager = new DrawingManager (page);
			this.m_imageSettings = new ImageSettings (this.m_originalDrawingManager);
		}

		public ImageGenerator (Calbelia.Pen.Ink.HandwrittenData.IArea area)
		{
			Require.IsTrue (((area != null)), "Failed to build an ImageGenerator with a null area");
			// We need to create a GraphicsPage
			Calbelia.Pen.Ink.HandwrittenData.IPage page = Calbelia.Pen.Ink.HandwrittenData.Factory.CreatePage ();
			// Copies the name, type and bounds into a new area; the area's strokes are then
			// inserted into it under download id 0.
			Calbelia.Pen.Ink.HandwrittenData.IArea pageArea = Calbelia.Pen.Ink.HandwrittenData.Factory.CreateArea (area.Name, area.Type, area.Bounds);
			page.Areas.Add (pageArea);
			page.InsertStrokes (area.Strokes, pageArea, 0);
			// Default settings include every area whose type bits lie within 0xFFFF, so the
			// GraphicsPage constructor builds features for those inserted strokes.
			GraphicsPage graphicsPage = new GraphicsPage (page, new GraphicsPageSettings ());

			// We need to create a DrawingContext
			DrawingContext drawingContext = new DrawingContext ();
			drawingContext.Bounds = DrawingContext.BoundsType.AreasBounds;

			// And now the drawingManager
			this.m_originalDrawingManager = new DrawingManager (graphicsPage, drawingContext, null);
			this.m_imageSettings = new ImageSettings (this.m_originalDrawingManager);
		}
		#endregion

		#region Properties

		public ImageSettings ImageSettings
		{
			get
			{
				return this.m_imageSettings;
			}
		}
		#endregion Properties
		
		#region Generation Method

		public Bitmap GetBitmap (Size maxSize)
		{
			try
			{
				// Cloning keeps Rescale from changing ImageSettings.DrawingContext, so repeated
				// calls with different sizes all start from the same context.
				DrawingManager drawingManager = this.SetupDrawingManager (this.m_imageSettings.DrawingContext.Clone ());
				// handle rescale manually
				drawingManager.Rescale (maxSize);
				return this.GetBitmap (drawingManager);
			}
			catch (Exception e)
			{
				t.Error (e);
				return null;
			}
		}

		public Bitmap GetBitmap (float bitmapResolution)
		{
			try
			{
				DrawingManager drawingManager = this.SetupDrawingManager (this.m_imageSettings.DrawingContext.Clone ());
				return this.GetBitmap (drawingManager, bitmapResolution);
			}
			catch (Exception e)
			{
				t.Error (e);
				return null;
			}
		}


		public Bitmap GetBitmap ()
		{
			try
			{
				DrawingManager drawingManager = this.SetupDrawingManager (this.m_imageSettings.DrawingContext.Clone ());
				return this.GetBitmap (drawingManager);
			}
			catch (Exception e)
			{
				t.Error (e);
				return null;
			}
		}
		#endregion Generation method


		#region Metafile Generation method
		public Metafile GetMetafile (Size maxSize)
		{
			try
			{
				float resolution = 0;
				DrawingManager drawingManager = this.SetupDrawingManager (this.m_imageSettings.DrawingContext.Clone ());
				// handle rescale manually
				drawingManager.Rescale (maxSize);
				return this.GenerateMetafile (drawingManager, out resolution);
			}
			catch (Exception e)
			{
				t.Error (e);
				return null;
			}
		}

		public Metafile GetMetafile ()
		{
			float resolution = 0;
			DrawingManager drawingManager = this.SetupDrawingManager (this.m_imageSettings.DrawingContext.Clone ());
			return this.GenerateMetafile (drawingManager, out resolution);
		}
		#endregion Metafile Generation method

		#region protected methods

		#region bitmap conversion
		protected Bitmap GetBitmap (DrawingManager drawingManager)
		{
			// The page is drawn straight into the bitmap, at the size a metafile of it would have:
			// libgdiplus (Mono) records nothing into a metafile.
			SizeF imageSize = new SizeF (drawingManager.CurrentDrawingSize.Width * drawingManager.Scale,
									 drawingManager.CurrentDrawingSize.Height * drawingManager.Scale);
			// Sizes are truncated, so an 800.7 by 600.4 drawing gives an 800 by 600 bitmap; a side
			// below 1 makes the Bitmap constructor throw, which the public callers log before
			// returning null.
			Bitmap bitmap = new Bitmap ((int)imageSize.Width, (int)imageSize.Height);
			Graphics graphics = Graphics.FromImage (bitmap);
			// The background is filled first so that strokes are drawn over it.
			graphics.FillRectangle (drawingManager.BackgroundBrush, 0, 0, bitmap.Width, bitmap.Height);
			drawingManager.Draw (graphics, Extractor.StrokesFilterType.AllStrokes);
			graphics.Dispose ();
			return bitmap;
		}

		protected Bitmap GetBitmap (DrawingManager drawingManager, float resolution)
		{
			// For example, 300 dpi requested over a 96 dpi screen gives a ratio of 3.125, so 800
			// px wide becomes 2500.
			Graphics screen = base.CreateGraphics ();
			// The ratio multiplies the scale, so any scale already set on the copy is kept and
			// stretched by it.
			drawingManager.Scale *= resolution / screen.DpiX;
			screen.Dispose ();
			Bitmap bitmap = this.GetBitmap (drawingManager);
			// Stamping the requested DPI on the larger bitmap keeps its physical size equal to the
			// screen rendering.
			bitmap.SetResolution (resolution, resolution);
			return bitmap;
		}

		protected DrawingManager SetupDrawingManager (DrawingContext drawingContext)
		{
			// Stays null if copying the background or building the manager throws; the caller's
			// next use of it then throws as well.
			DrawingManager drawingManager = null;
			try
			{
				Image newBackgroundImage = null;
				if (this.m_originalDrawingManager.BackgroundImage != null)
				{
					newBackgroundImage = (Image)this.m_originalDrawingManager.BackgroundImage.Clone ();
				}
				drawingManager = new DrawingManager (this.m_originalDrawingManager.GraphicsPage, drawingContext, newBackgroundImage);
				drawingManager.BackgroundBrush = (Brush)this.m_originalDrawingManager.BackgroundBrush.Clone ();
			}
			catch (Exception e)
			{
				t.Error (e);
			}
			return drawingManager;
		}
		#endregion bitmap conversion

		protected Metafile GenerateMetafile (DrawingManager drawingManager, out float resolution)
		{
			// The stream receives the metafile's records and is handed over to it, so it is not
			// closed here.
			System.IO.MemoryStream memoStream = new System.IO.MemoryStream ();
			Metafile metafile = null;
			// 150 is returned only when an exception occurs before the drawing surface's DPI is
			// read.
			resolution = 150;
			try 
			{
				SizeF imageSize = new SizeF (drawingManager.CurrentDrawingSize.Width * drawingManager.Scale,
										 drawingManager.CurrentDrawingSize.Height * drawingManager.Scale);
				metafile = this.InitializeMetafile (memoStream, imageSize);
				Graphics drawGraph = Graphics.FromImage (metafile);
				drawGraph.FillRectangle (drawingManager.BackgroundBrush, 0, 0, imageSize.Width, imageSize.Height);

				
				drawingManager.Draw (drawGraph, Extractor.StrokesFilterType.AllStrokes);
				// The DPI the metafile was drawn at (GetBitmap draws its bitmap straight, not from it).
				resolution = drawGraph.DpiX;
				drawGraph.Dispose ();
			}
			catch (Exception e)
			{
				t.Error (e);
			}

			return metafile;
		}

		protected Metafile InitializeMetafile (System.IO.MemoryStream memoStream, SizeF imageSize)
		{
			Require.IsTrue (((imageSize.Width != 0) && (imageSize.Height != 0)), "cannot generate a metafile of null size");
			Metafile metafile;
			// The form's screen graphics supplies the reference device context for the metafile's
			// resolution and units.
			Graphics graphics = base.CreateGraphics ();
			IntPtr hdc = graphics.GetHdc ();
			// The frame is in pixels at the scaled drawing size; EmfPlusDual writes both EMF+
			// records and plain EMF records.
			metafile = new Metafile (memoStream, hdc,
									 new RectangleF (0, 0, imageSize.Width, imageSize.Height),
									 MetafileFrameUnit.Pixel,
									 EmfType.EmfPlusDual);

			// The handle is released before the Graphics is disposed, because GetHdc holds the
			// Graphics until ReleaseHdc is called.
			graphics.ReleaseHdc (hdc);
			graphics.Dispose ();
			return metafile;
		}
		#endregion protected methods

		#region Windows Form Designer generated code

		/// <summary>
		/// Designer-generated setup that loads the form's properties from the resources of this
		/// type.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ImageGenerator));
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "ImageGenerator";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
		}
		#endregion

	}
}
