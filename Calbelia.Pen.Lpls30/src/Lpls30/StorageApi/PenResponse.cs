/*
 * Answers a pen request by forwarding Commit, Abort, GetResponse and SetServiceName to the library
 * response. This adapter adds no checks of its own, so any ordering rules between these calls come
 * from the wrapped object.
 */
namespace Calbelia.Pen.Lpls30.StorageApi
{
	public class PenResponse : Calbelia.Pen.Lpls.StorageApi.IPenResponse
	{
		private Evmetix.Lpls30.StorageAPI.IPenResponse m_lplsObject;
		public PenResponse(Evmetix.Lpls30.StorageAPI.IPenResponse lplsObject)
		{
			m_lplsObject = lplsObject;
		}
		
		public void Commit(string message, string url)
		{
			m_lplsObject.Commit(message, url);
		}
		
		public void Abort(string message, string url)
		{
			m_lplsObject.Abort(message, url);
		}
		
		public object GetResponse()
		{
			return m_lplsObject.GetResponse();
		}
		
		public void SetServiceName(string serviceName)
		{
			m_lplsObject.SetServiceName(serviceName);
		}
	}
}
