using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Log;

namespace Calbelia.OS
{
	/// <summary>
	/// The name matches System.Windows.Forms.Clipboard, which is why that one is fully qualified
	/// below.
	/// </summary>
	public class Clipboard
	{
        #region Members
        [NonSerialized]
        private static Log Log = new Log();
        #endregion

        #region Public Methods
        public static bool Empty()
        {
            Thread.Sleep(50);

            // Once opened, the clipboard is closed on both paths. Returns true only when emptying
            // and closing both succeed.
            if (User32.OpenClipboard() != 0)
            {
                if (User32.EmptyClipboard() == 0)
                {
                    Log.Error("Failed to empty the ClipBoard");
                    User32.CloseClipboard();
                    return false;
                }
                else
                    return User32.CloseClipboard() != 0;
            }
            else
            {
                Log.Error("Failed to open the ClipBoard");
                return false;				
            }
        }

        // Takes DMD and bitmap modes.
        public static bool CopyMultiFormat(ClipboardObject co, int resolution)
        {
            // False for a null object or null Data.
            bool bRet = true;

            if (co != null && co.Data != null)
            {
                object[] os = null;
                Metafile mf = co.Metafile;
                if (mf != null)
                {
                    // Get the Metafile and the Bitmap
                    Bitmap bitmap = GetBitmap(mf, resolution);

                    // Array order is data, metafile, bitmap. The bitmap is rendered here, before
                    // CopyToClipboard takes the metafile's handle.
                    os = new object[3];
                    os[1] = mf;
                    os[2] = bitmap;
                }
                else
                    os = new object[1];
                os[0] = co.Data;
                bRet = CopyToClipboard(os);
            }
            else
                bRet = false;

            return bRet;
        }

        public static bool CopyMultiFormatImage(Image image, int resolution)
        {
            if (image == null)
                return false;
            // Only Metafiles are supported for use in the MultiMedia clipboard.
            Image[] os;
            // For a metafile, the bitmap is rendered first, while the metafile can still be drawn.
            // Other images are copied alone.
            if (image is Metafile)
                os = new Image[] { GetBitmap((Metafile)image, resolution), (Metafile)image };
            else
                os = new Image[] { image };

            return CopyToClipboard(os);
        } 
        #endregion

        #region Private Methods
        // Takes objects (of hompgenous format as listed underneath the .Net clipboard class).
        private static bool CopyToClipboard(object[] objects)
		{
			bool bRet = true;

			if (objects != null)
			{
				// Reading Handle creates a window, which serves as clipboard owner.
				IntPtr owner = new Form().Handle;

				try
				{
					//Open and Close to get the right format.
					User32.OpenClipboard(owner);
					User32.EmptyClipboard();
					User32.CloseClipboard();

					// Set the data first.
					DataObject retobj = new DataObject();
					for (int i = 0; i < objects.Length; i++)
					{
						// Metafile and Bitmap go under the standard formats with conversion
						// allowed. Anything else is keyed by its own type.
						if (objects[i].GetType() == typeof(Metafile))
							retobj.SetData(DataFormats.EnhancedMetafile, true, objects[i]);
						else if (objects[i].GetType() == typeof(Bitmap))
							retobj.SetData(DataFormats.Bitmap, true, objects[i]);
						else
							retobj.SetData(objects[i].GetType(), objects[i]);
					}
					System.Windows.Forms.Clipboard.SetDataObject(retobj);

					// Replace the Metafile with a Windows managed Metafile.
					for (int i = 0; i < objects.Length; i++)
					{
						if (objects[i].GetType() == typeof(Metafile))
						{
							// After GetHenhmetafile, this Metafile object can no longer be drawn.
							// Any rendering from it has to be done before this point.
							IntPtr ptrHemf = ((Metafile)objects[i]).GetHenhmetafile();
							// The copy is handed to the clipboard, and the original handle is
							// deleted just below. On success the system owns the copy.
							IntPtr newptrHemf = Gdi32.CopyEnhMetaFile(ptrHemf, new IntPtr(0));
							if (!newptrHemf.Equals(new IntPtr(0)))
							{
								if (User32.OpenClipboard(new Form().Handle))
								{
									User32.SetClipboardData(14, newptrHemf);
									User32.CloseClipboard();
								}
							}
							Gdi32.DeleteEnhMetaFile(ptrHemf);
						}
						else if (objects[i].GetType() == typeof(Bitmap))
						{
							IntPtr ptrHbitmap = ((Bitmap)objects[i]).GetHbitmap();
							User32.OpenClipboard(owner);
							User32.SetClipboardData(2, ptrHbitmap);
							User32.CloseClipboard();
						}
					}
				}
				catch
				{
					// Any exception returns false. Formats set before the failure stay on the
					// clipboard.
					bRet = false;
				}
			}
			else
				bRet = false;

			return bRet;
		}

		/// <summary>
		/// Renders the metafile to a white-backed bitmap sized for resolution dpi. A
		/// 1000-pixel-wide metafile at 96 dpi, asked for at 300, gives 1000 * 300 / 96 = 3125
		/// pixels.
		/// </summary>
		private static Bitmap GetBitmap(Metafile mf, int resolution)
		{
			// Make a control and a Graphics object to
			// draw on so that the GetHdc() function can
			// supple both a system bitmap and a valid handle
			// to an associated graphics.
			UserControl uc = new UserControl();
			Graphics gfx = uc.CreateGraphics();

			// Zero means the screen dpi, taken from a temporary control's Graphics.
			if (resolution == 0)
				resolution = (int)gfx.DpiX;
			
			int ScaledWidth = (int)(resolution * mf.Width / mf.HorizontalResolution);
			int ScaledHeight = (int)(resolution * mf.Height / mf.VerticalResolution);
			
			// Create the bitmap.
			Bitmap bitmap = new Bitmap(ScaledWidth, ScaledHeight, gfx);

			// The screen Graphics only supplied the bitmap's device format. Drawing goes through a
			// Graphics on the bitmap itself. The pixel size follows resolution, while the stored
			// dpi is fixed at 75.
			gfx.Dispose();
			gfx = Graphics.FromImage(bitmap);
			gfx.Clear(Color.White);

			// Complies with all default DMD settings.
			bitmap.SetResolution(75F, 75F);

			// Draw the Metafile
			gfx.DrawImage(mf, 0, 0, ScaledWidth, ScaledHeight);
			gfx.Dispose();

			// return a Bitmap that can conatain the metafile and have the same size and resolution.
			return bitmap;
		}
        #endregion
    }
}
