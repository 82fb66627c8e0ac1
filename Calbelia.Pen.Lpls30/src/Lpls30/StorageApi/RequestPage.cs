/*
 * Adapts a page carried in a pen request to IRequestPage. It mirrors the stored-page adapters for
 * areas, attributes, bounds and strokes, each reached through new wrapper objects built per call.
 * It also adds GetICRText for reading recognized text of a requested field.
 */
namespace Calbelia.Pen.Lpls30.StorageApi
{
	public class RequestPage : Calbelia.Pen.Lpls.StorageApi.IRequestPage
	{
		private Evmetix.Lpls30.StorageAPI.IRequestPage m_lplsObject;
		public RequestPage(Evmetix.Lpls30.StorageAPI.IRequestPage lplsObject)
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
		/// Reading Attachments always throws NotSupportedException, so callers must rely on the
		/// other members for page content.
		/// </summary>
		public Calbelia.Pen.Lpls.StorageApi.IAttachments Attachments
		{
			get {
				throw new System.NotSupportedException();
			}
		}
		
		/// <summary>
		/// Passes the field straight through and returns the library's text for it; no conversion
		/// or fallback happens here.
		/// </summary>
		public string GetICRText(Calbelia.Pen.Lpls.StorageApi.IcrField field)
		{
			return m_lplsObject.GetICRText(field);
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
