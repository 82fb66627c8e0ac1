/*
 * Read-only view of a rectangle from the library, used by pages, areas and strokes. Each side and
 * size is read from the wrapped object on access. Width and Height are taken as the library
 * reports them rather than computed from the sides here.
 */
namespace Calbelia.Pen.Lpls30.StorageApi
{
	public class Bounds : Calbelia.Pen.Lpls.StorageApi.IBounds
	{
		private Evmetix.Lpls30.StorageAPI.IBounds m_lplsObject;
		public Bounds(Evmetix.Lpls30.StorageAPI.IBounds lplsObject)
		{
			m_lplsObject = lplsObject;
		}
		
		public int Top
		{
			get {
				return m_lplsObject.Top;
			}
		}
		
		public int Left
		{
			get {
				return m_lplsObject.Left;
			}
		}
		
		public int Bottom
		{
			get {
				return m_lplsObject.Bottom;
			}
		}
		
		public int Right
		{
			get {
				return m_lplsObject.Right;
			}
		}
		
		public int Height
		{
			get {
				return m_lplsObject.Height;
			}
		}
		
		public int Width
		{
			get {
				return m_lplsObject.Width;
			}
		}
	}
}
