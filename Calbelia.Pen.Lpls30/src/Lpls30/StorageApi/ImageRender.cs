/*
 * Passes image-rendering calls through to a library renderer. Antialias, ScaleX and ScaleY are
 * write-only here, so values set through them go straight to the wrapped renderer and cannot be
 * read back through this adapter. Each Create and Update method forwards its arguments unchanged
 * and returns the library's boolean result.
 */
namespace Calbelia.Pen.Lpls30.StorageApi
{
	public class ImageRender : Calbelia.Pen.Lpls.StorageApi.IImageRender
	{
		private Evmetix.Lpls30.StorageAPI.IImageRender m_lplsObject;
		public ImageRender(Evmetix.Lpls30.StorageAPI.IImageRender lplsObject)
		{
			m_lplsObject = lplsObject;
		}
		
		public object PatternDPI
		{
			get {
				return m_lplsObject.PatternDPI;
			}
		}
		
		public bool Antialias
		{
			set {
				m_lplsObject.Antialias = value;
			}
		}
		
		public object ScaleX
		{
			set {
				m_lplsObject.ScaleX = value;
			}
		}
		
		public object ScaleY
		{
			set {
				m_lplsObject.ScaleY = value;
			}
		}
		
		/// <summary>
		/// In the Create methods the last two arguments are the output width and height. The Update
		/// methods take x and y offsets in those same positions instead.
		/// </summary>
		public bool CreateBMP(object piDispatch, string fileName, int Width, int Height)
		{
			return m_lplsObject.CreateBMP(piDispatch, fileName, Width, Height);
		}
		
		public bool CreatePNG(object piDispatch, string fileName, int Width, int Height)
		{
			return m_lplsObject.CreatePNG(piDispatch, fileName, Width, Height);
		}
		
		public bool CreateJPG(object piDispatch, string fileName, int Width, int Height)
		{
			return m_lplsObject.CreateJPG(piDispatch, fileName, Width, Height);
		}
		
		public bool UpdateBMP(object piDispatch, string fileName, int xoffset, int yoffset)
		{
			return m_lplsObject.UpdateBMP(piDispatch, fileName, xoffset, yoffset);
		}
		
		public bool UpdatePNG(object piDispatch, string fileName, int xoffset, int yoffset)
		{
			return m_lplsObject.UpdatePNG(piDispatch, fileName, xoffset, yoffset);
		}
		
		public bool UpdateJPG(object piDispatch, string fileName, int xoffset, int yoffset)
		{
			return m_lplsObject.UpdateJPG(piDispatch, fileName, xoffset, yoffset);
		}
	}
}
