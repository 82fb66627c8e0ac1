/*
 * Entry point for paper lookups. The constructor creates its own library paper manager, and
 * GetPage wraps each page that manager returns in a new Page adapter.
 */
namespace Calbelia.Pen.Lpls30.PaperApi
{
	public class PaperManager : Calbelia.Pen.Lpls.PaperApi.IPaperManager
	{
		private Evmetix.Lpls30.PaperAPI.IPaperManager m_lplsObject;
		public PaperManager()
		{
			m_lplsObject = new Evmetix.Lpls30.PaperAPI.PaperManagerClass();
		}
		
		public Calbelia.Pen.Lpls.PaperApi.IPage GetPage(string pageAddress)
		{
			return new Calbelia.Pen.Lpls30.PaperApi.Page(m_lplsObject.GetPage(pageAddress));
		}
	}
}
