namespace Calbelia.Pen.Preview
{
	using System;
    using System.Drawing;

    using Calbelia.Diagnostics.DesignByContract;
    using PageEditor;
    using Calbelia.Pen.Ink.HandwrittenData;

	public class ThumbnailMaker
	{
        public const int THUMBNAIL_EFFECTIVE_HEIGHT = 140;
        /// <summary>
        /// The thumbnail is 30 pixels narrower than it is tall, giving 110x140.
        /// </summary>
        public const int THUMBNAIL_EFFECTIVE_WIDTH = THUMBNAIL_EFFECTIVE_HEIGHT - 30;

        protected const int THUMBNAIL_GENERATION_HEIGHT = 350;
        protected const int THUMBNAIL_GENERATION_WIDTH = THUMBNAIL_GENERATION_HEIGHT;

        /// <summary>
        /// A composite cell is half the single-page size in each dimension: generation 175x175,
        /// effective 70x70.
        /// </summary>
        protected readonly static int COMPOSITE_THUMBNAIL_GENERATION_HEIGHT = THUMBNAIL_GENERATION_HEIGHT / 2;
        protected readonly static int COMPOSITE_THUMBNAIL_GENERATION_WIDTH = COMPOSITE_THUMBNAIL_GENERATION_HEIGHT;

        protected readonly static int COMPOSITE_THUMBNAIL_EFFECTIVE_HEIGTH = THUMBNAIL_EFFECTIVE_HEIGHT / 2;
        protected readonly static int COMPOSITE_THUMBNAIL_EFFECTIVE_WIDTH = COMPOSITE_THUMBNAIL_EFFECTIVE_HEIGTH;

        protected const int FIRST_PAGE = 0;
        protected const int PAGES_PER_COMPOSITE_THUMBNAIL = 4;
        protected const bool INCLUDE_STROKES = true;

        public static Image MakeThumbnail(IDocument document)
        {
            Image thumbnail = null;

            // A single page gets a plain thumbnail. Two or more pages get the tiled composite.
            switch (document.Pages.Count)
            {
                case 0:
                    // An empty document fails the contract check. If that check returns, null is
                    // returned.
                    Require.IsTrue(false, "Empty Document");
                    break;
                case 1:
                    thumbnail = MakeThumbnail(document.Pages[FIRST_PAGE]);
                    break;
                default:
                    thumbnail = MakeCompositeThumbnail(document);
                    break;
            }

            return thumbnail;
        }

        /// <summary>
        /// Makes a thumbnail for a single ink page.
        /// </summary>
        /// <param name="page">Page for which the thumbnail is to be made.</param>
        /// <returns>Returns the thumbnail as an image.</returns>
        public static Image MakeThumbnail(IPage page)
        {
            Image thumbnail = null;

            DrawingManager drawingManager = new DrawingManager(page);
            drawingManager.BackgroundBrush = Brushes.White;
            // The current bounds are kept only when a PAD file exists. Otherwise screen bounds are
            // used.
            drawingManager.Bounds = (drawingManager.GraphicsPage.Page.PadFileProvided
                                    ? drawingManager.Bounds
                                    : DrawingContext.BoundsType.Screen);

            // The page is drawn at the effective size, 110x140.
            drawingManager.Rescale(new System.Drawing.Size(THUMBNAIL_EFFECTIVE_WIDTH,
                                    THUMBNAIL_EFFECTIVE_HEIGHT));

            ImageGenerator generator
                = new ImageGenerator(drawingManager);

            thumbnail = generator.GetBitmap();
            generator.Dispose();

            // If no bitmap is produced, a blank 350x350 bitmap is returned instead, so callers
            // never get null from this method.
            if (thumbnail == null)
            {
                thumbnail
                    = new Bitmap(THUMBNAIL_GENERATION_WIDTH, THUMBNAIL_GENERATION_HEIGHT);
            }

            return thumbnail;
        }



        /// <summary>
        /// Makes the thumbnail for filmstrip.
        /// The image produced here can be shrunk 
        /// to fit the available size later.
        /// </summary>
        /// <param name="page">The page for which the thumbnail is to be made.</param>
        /// <param name="totalSize">
        /// The total size of thumbnail in filmstrip.
        /// This includes a 3 pixel thich border and a gutter around it.
        /// </param>
        /// <returns>
        /// thumbnail with 3 pixel thich blue colored border and a 1-2 pixel thick gutter around it.
        /// </returns>
        public static Image MakeFilmStripThumbnail(IPage page, Size totalSize)
        {
            // Make space for borders.
            Size filmStripCellSize = new Size(totalSize.Width - 8, totalSize.Height - 8);

            DrawingManager drawingManager
                = new DrawingManager(page);

            // If no PAD file provided, no background image is available.
            if (drawingManager.GraphicsPage.Page.PadFileProvided
                && drawingManager.BackgroundImage != null)
            {
                // This is the same colour as the film cell fill, so the page background blends
                // into the gutter.
                drawingManager.BackgroundBrush
                    = new SolidBrush(Color.FromArgb(143, 174, 204));
            }

            // Pages without a PAD file have no page bounds of their own, so screen bounds are
            // used.
            drawingManager.Bounds = (drawingManager.GraphicsPage.Page.PadFileProvided
                                    ? drawingManager.Bounds
                                    : DrawingContext.BoundsType.Screen);
            drawingManager.Rescale(filmStripCellSize);

            ImageGenerator generator
                = new ImageGenerator(drawingManager);

            Image image = generator.GetBitmap();
            generator.Dispose();

            return FinalizeFilmStripImage(image, totalSize);
        }


        /// <summary>
        /// Makes the thumbnail for filmstrip.
        /// The image produced here can be shrunk 
        /// to fit the available size later.
        /// </summary>
        /// <param name="drawingManager">The drawing manager of the page for which the thumbnail is to be made.</param>
        /// <param name="totalSize">
        /// The total size of thumbnail in filmstrip.
        /// This includes a 3 pixel thich border and a gutter around it.
        /// </param>
        /// <returns>
        /// thumbnail with 3 pixel thich blue colored border and a 1-2 pixel thick gutter around it.
        /// </returns>
        public static Image MakeFilmStripThumbnail(DrawingManager drawingManager, Size totalSize)
        {
            // Make space for borders.
            Size filmStripCellSize = new Size(totalSize.Width - 8, totalSize.Height - 8);

            // The clone takes the background change, so the caller's drawing manager keeps its own
            // brush.
            DrawingManager drawingManagerClone
                = drawingManager.Clone();

            // If no PAD file provided, no background image is available.
            if (drawingManager.GraphicsPage.Page.PadFileProvided
                && drawingManager.BackgroundImage != null)
            {
                drawingManagerClone.BackgroundBrush
                    = new SolidBrush(Color.FromArgb(143, 174, 204));
            }

            ImageGenerator generator
                = new ImageGenerator(drawingManagerClone);

            // Bounds are taken from the original manager but set on the generator's context, so
            // the caller's manager is left unchanged.
            generator.ImageSettings.DrawingContext.Bounds
                = (drawingManager.GraphicsPage.Page.PadFileProvided
                    ? drawingManager.Bounds
                    : DrawingContext.BoundsType.Screen);

            Image image = generator.GetBitmap(filmStripCellSize);
            generator.Dispose();

            return FinalizeFilmStripImage(image, totalSize);
        }

        /// <summary>
        /// Finalize filmstrip image.
        /// </summary>
        /// <param name="pageImage">image of the page.</param>
        /// <param name="totalSize">totalSize of the image including borders.</param>
        /// <returns>filmstrip image for one cell in filmstrip with a border.</returns>
        protected static Image FinalizeFilmStripImage(Image pageImage, Size totalSize)
        {
            Image filmCell = new Bitmap(totalSize.Width, totalSize.Height);

            Graphics g = Graphics.FromImage(filmCell);

            // The whole cell is filled first, so any area the page image does not cover shows the
            // blue-grey gutter colour.
            g.FillRectangle(new SolidBrush(Color.FromArgb(143, 174, 204)),
                            0, 0, totalSize.Width, totalSize.Height);

            // The page image is centred in the cell. With a 100x100 cell and a 92x92 image the
            // offset is 4,4. An image larger than the cell gives a negative offset and is clipped.
            int sourceX = ((totalSize.Width - pageImage.Width) / 2);
            int sourceY = ((totalSize.Height - pageImage.Height) / 2);

            g.DrawImage(pageImage, sourceX, sourceY);
            // The outline is drawn after the image so it lies on top of the image's edge.
            // DrawRectangle covers width+1 by height+1 pixels, which puts the right and bottom
            // lines just outside the image.
            g.DrawRectangle(Pens.Black,
                             sourceX, sourceY,
                             pageImage.Width, pageImage.Height);

            return filmCell;
        }

        /// <summary>
        /// Makes a composite thumbnail that will include small images 
        /// of first four pages of a notebook.
        /// </summary>
        /// <param name="document">The document whose thumbnail is to be made.</param>
        /// <returns>Composite thumbnail containing small images of the first four pages.</returns>
        protected static Image MakeCompositeThumbnail(IDocument document)
        {
            DrawingManager drawingManager
                = new DrawingManager(document.Pages[FIRST_PAGE]);
            drawingManager.BackgroundBrush = Brushes.LightGray;
            drawingManager.Rescale(new Size(THUMBNAIL_GENERATION_WIDTH, THUMBNAIL_GENERATION_HEIGHT));
            ImageGenerator generator
                = new ImageGenerator(drawingManager);

            // The bitmap returned here is discarded, so the composite does not depend on it.
            generator.GetBitmap();
            generator.Dispose();

            // The composite is drawn at the effective size, 110x140, not the 350x350 generation
            // size.
            Bitmap compositeBmp
                     = new Bitmap(THUMBNAIL_EFFECTIVE_WIDTH, THUMBNAIL_EFFECTIVE_HEIGHT);

            // At most four pages are tiled. A notebook with two or three pages leaves the unused
            // cells blank.
            for (int i = 0; i < Math.Min(document.Pages.Count, PAGES_PER_COMPOSITE_THUMBNAIL); ++i)
            {
                DrawingManager imageDrawingMgr
                    = new DrawingManager(document.Pages[i]);
                imageDrawingMgr.Bounds = (imageDrawingMgr.GraphicsPage.Page.PadFileProvided
                                            ? imageDrawingMgr.Bounds
                                            : DrawingContext.BoundsType.Screen);
                imageDrawingMgr.Rescale(new Size(COMPOSITE_THUMBNAIL_GENERATION_WIDTH,
                                                 COMPOSITE_THUMBNAIL_GENERATION_HEIGHT));
                ImageGenerator imageGenerator
                    = new ImageGenerator(imageDrawingMgr);

                Image image = imageGenerator.GetBitmap();
                imageGenerator.Dispose();

                Graphics g
                    = Graphics.FromImage(compositeBmp);

                // Each page is drawn into a 55x70 cell, half of the 110x140 composite. Index 0
                // goes top-left, 1 top-right, 2 bottom-left and 3 bottom-right. The 55 and 70 must
                // stay in step with the effective width and height.
                g.DrawImage(image, (i % PAGES_PER_COMPOSITE_THUMBNAIL) % 2 == 0 ? 0 : 55, 
                                   (i % PAGES_PER_COMPOSITE_THUMBNAIL) <= 1 ? 0 : 70, 55, 70);
            }

            return compositeBmp;
        }
    }
}
