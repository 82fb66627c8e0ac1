/*
 * Wraps a request from a pen: its pen id, the pages it carries as RequestPages, and the
 * PenResponse used to answer it. Initialize passes raw request data to the wrapped object. Pages
 * and PenResponse build new wrappers on each read.
 */
namespace Calbelia.Pen.Lpls30.StorageApi
{
	public class PenRequest : Calbelia.Pen.Lpls.StorageApi.IPenRequest
	{
		private Evmetix.Lpls30.StorageAPI.IPenRequest m_lplsObject;
		public PenRequest(Evmetix.Lpls30.StorageAPI.IPenRequest lplsObject)
		{
			m_lplsObject = lplsObject;
		}
		
		public string PenId
		{
			get {
				return m_lplsObject.PenId;
			}
		}
		
		public Calbelia.Pen.Lpls.StorageApi.IRequestPages Pages
		{
			get {
				return new RequestPages(m_lplsObject.Pages);
			}
		}
		
		public Calbelia.Pen.Lpls.StorageApi.IPenResponse PenResponse
		{
			get {
				return new PenResponse(m_lplsObject.PenResponse);
			}
		}
		
		public void Initialize(object varData)
		{
			m_lplsObject.Initialize(varData);
		}
	}
}
