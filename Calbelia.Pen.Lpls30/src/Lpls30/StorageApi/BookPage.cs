/*
 * Adapts a page stored in a book to the shared IBookPage interface. Scalar properties and
 * attribute lookups pass straight to the wrapped page. Areas, bounds and strokes are returned as
 * new adapter objects built on each call, so two reads of the same member never return the same
 * instance.
 */
namespace Calbelia.Pen.Lpls30.StorageApi
{
	public class BookPage : Calbelia.Pen.Lpls.StorageApi.IBookPage
	{
		private Evmetix.Lpls30.StorageAPI.IBookPage m_lplsObject;
		public BookPage(Evmetix.Lpls30.StorageAPI.IBookPage lplsObject)
		{
			m_lplsObject = lplsObject;
		}
		
		public string PageAddress
		{
			get {
				return m_lplsObject.PageAddress;
			}
		}
		
		public Calbelia.Pen.Lpls.StorageApi.IPageAreas PageAreas
		{
			get {
				return new PageAreas(m_lplsObject.PageAreas);
			}
		}
		
		/// <summary>
		/// Attachments are not available through this adapter. Reading this property always throws
		/// NotSupportedException, so callers must not read it on pages from this library.
		/// </summary>
		public Calbelia.Pen.Lpls.StorageApi.IAttachments Attachments
		{
			get {
				throw new System.NotSupportedException();
			}
		}
		
		public bool HasPenStrokes
		{
			get {
				return m_lplsObject.HasPenStrokes;
			}
		}
		
		public object AttributeList
		{
			get {
				return m_lplsObject.AttributeList;
			}
		}
		
		public Calbelia.Pen.Lpls.StorageApi.IBounds Bounds
		{
			get {
				return new Bounds(m_lplsObject.Bounds);
			}
		}
		
		public string Category
		{
			get {
				return m_lplsObject.Category;
			}
		}
		
		public string Service
		{
			get {
				return m_lplsObject.Service;
			}
		}
		
		public bool UsesDefaultPAD
		{
			get {
				return m_lplsObject.UsesDefaultPAD;
			}
		}
		
		public Calbelia.Pen.Lpls.StorageApi.IPageArea GetPageArea(string areaName)
		{
			return new PageArea(m_lplsObject.GetPageArea(areaName));
		}
		
		public bool HasPageArea(string areaName)
		{
			return m_lplsObject.HasPageArea(areaName);
		}
		
		public string GetAttribute(string attribute)
		{
			return m_lplsObject.GetAttribute(attribute);
		}
		
		public bool HasAttribute(string attribute)
		{
			return m_lplsObject.HasAttribute(attribute);
		}
		
		/// <summary>
		/// Whatever area the library returns for the magic box is wrapped in a PageArea, the same
		/// adapter that GetPageArea uses.
		/// </summary>
		public Calbelia.Pen.Lpls.StorageApi.IPageArea GetMagicBoxArea()
		{
			return new PageArea(m_lplsObject.GetMagicBoxArea());
		}
		
		public Calbelia.Pen.Lpls.StorageApi.IPenStrokes GetPenStrokes()
		{
			return new PenStrokes(m_lplsObject.GetPenStrokes());
		}
	}
}
