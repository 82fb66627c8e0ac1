/*
 * Adapts a paper-page object from the Lpls30 library to the shared IPage interface, so callers
 * written against that interface can read page facts without depending on this library version.
 * Every property reads straight through to the wrapped object on each access. Nothing is cached,
 * so each value is whatever the wrapped object reports at that moment.
 */
namespace Calbelia.Pen.Lpls30.PaperApi
{
	public class Page : Calbelia.Pen.Lpls.PaperApi.IPage
	{
		private Evmetix.Lpls30.PaperAPI.IPage m_lplsObject;
		public Page(Evmetix.Lpls30.PaperAPI.IPage lplsObject)
		{
			m_lplsObject = lplsObject;
		}
		
		/// <summary>
		/// A fixed tag that tells shared code which library-specific implementation produced this
		/// page; it never touches the wrapped object.
		/// </summary>
		public Calbelia.Pen.Lpls.PlatformId PlatformId
		{
			get {
				return Calbelia.Pen.Lpls.PlatformId.Lpls30DependentCode;
			}
		}
		
		public string NotePadName
		{
			get {
				return m_lplsObject.NotePadName;
			}
		}
		
		public string[] Services
		{
			get {
				return m_lplsObject.Services;
			}
		}
		
		public string DefaultService
		{
			get {
				return m_lplsObject.DefaultService;
			}
		}
		
		public string PaperCategory
		{
			get {
				return m_lplsObject.PaperCategory;
			}
		}
		
		public string PatternPageType
		{
			get {
				return m_lplsObject.PatternPageType;
			}
		}
		
		public string PageNumber
		{
			get {
				return m_lplsObject.PageNumber;
			}
		}
		
		public bool IsVisible
		{
			get {
				return m_lplsObject.IsVisible;
			}
		}
		
		public int PhysicalPageWidth
		{
			get {
				return m_lplsObject.PhysicalPageWidth;
			}
		}
		
		public int PhysicalPageHeight
		{
			get {
				return m_lplsObject.PhysicalPageHeight;
			}
		}
		
		public int TotalPageCount
		{
			get {
				return m_lplsObject.TotalPageCount;
			}
		}
	}
}
