/*
 * Adapts a named area of a page to IPageArea. Name, type, attributes and the stroke flag are read
 * straight through. Bounds and both stroke queries build new adapters on each call.
 */
namespace Calbelia.Pen.Lpls30.StorageApi
{
	public class PageArea : Calbelia.Pen.Lpls.StorageApi.IPageArea
	{
		private Evmetix.Lpls30.StorageAPI.IPageArea m_lplsObject;
		public PageArea(Evmetix.Lpls30.StorageAPI.IPageArea lplsObject)
		{
			m_lplsObject = lplsObject;
		}
		
		public Calbelia.Pen.Lpls.StorageApi.IBounds Bounds
		{
			get {
				return new Bounds(m_lplsObject.Bounds);
			}
		}
		
		public string Name
		{
			get {
				return m_lplsObject.Name;
			}
		}
		
		public string Type
		{
			get {
				return m_lplsObject.Type;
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
		
		public string GetAttribute(string attribute)
		{
			return m_lplsObject.GetAttribute(attribute);
		}
		
		public bool HasAttribute(string attribute)
		{
			return m_lplsObject.HasAttribute(attribute);
		}
		
		public Calbelia.Pen.Lpls.StorageApi.IPenStrokes GetPenStrokes()
		{
			return new PenStrokes(m_lplsObject.GetPenStrokes());
		}
		
		/// <summary>
		/// Differs from GetPenStrokes only in which library method it calls. Both wrap the result
		/// in a PenStrokes adapter.
		/// </summary>
		public Calbelia.Pen.Lpls.StorageApi.IPenStrokes GetCroppedPenStrokes()
		{
			return new PenStrokes(m_lplsObject.GetCroppedPenStrokes());
		}
	}
}
