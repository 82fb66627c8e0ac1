/*
 * Adapts one copy of a page in a stack to IStackPage. Most members read straight through to the
 * wrapped page. Attachment members return fixed empty results, PadFileProvided is derived as the
 * opposite of UsesDefaultPAD, and LastStroke is computed here from GetPenStrokes.
 */
namespace Calbelia.Pen.Lpls30.StorageApi
{
	public class StackPage : Calbelia.Pen.Lpls.StorageApi.IStackPage
	{
		private Evmetix.Lpls30.StorageAPI.IStackPage m_lplsObject;
		public StackPage(Evmetix.Lpls30.StorageAPI.IStackPage lplsObject)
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
		/// No attachments are exposed for stack pages. This property returns null, so callers must
		/// check for null before using it.
		/// </summary>
		public Calbelia.Pen.Lpls.StorageApi.IAttachments Attachments
		{
			get {
				return null;
			}
		}
		
		public bool HasPenStrokes
		{
			get {
				return m_lplsObject.HasPenStrokes;
			}
		}
		
		public bool HasRecentStrokes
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
		
		public int CopyNumber
		{
			get {
				return m_lplsObject.CopyNumber;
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
		
		/// <summary>
		/// True exactly when the library reports that the default PAD is not used; for example,
		/// UsesDefaultPAD false gives true.
		/// </summary>
		public bool PadFileProvided
		{
			get {
				return !m_lplsObject.UsesDefaultPAD;
			}
		}
		
		/// <summary>
		/// Always null, in line with Attachments above.
		/// </summary>
		public Calbelia.Pen.Lpls.StorageApi.IAttachment LastAttachment
		{
			get {
				return null;
			}
		}
		
		/// <summary>
		/// A new zero-length array on each read, so callers can loop over it without a null check.
		/// </summary>
		public System.DateTime[] AttachmentTimes
		{
			get {
				return new System.DateTime[0];
			}
		}
		
		/// <summary>
		/// Fetches the whole stroke collection on every read and returns the final stroke. With 5
		/// strokes it returns strokes[4], which PenStrokes maps to Item(5). With zero strokes it
		/// returns null.
		/// </summary>
		public Calbelia.Pen.Lpls.StorageApi.IPenStroke LastStroke
		{
			get {
				Calbelia.Pen.Lpls.StorageApi.IPenStrokes strokes = GetPenStrokes();
				if (strokes == null)
				{
					return null;
				}
				int count = strokes.Count;
				if (count == 0)
				{
					return null;
				}
				return strokes[count - 1];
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
