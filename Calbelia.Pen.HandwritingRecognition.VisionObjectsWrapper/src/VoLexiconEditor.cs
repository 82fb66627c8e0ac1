namespace Calbelia.Pen.HandwritingRecognition.VisionObjectsWrapper
{
	/// <summary>
	/// This class represents a <b>VOAPI</b> lexicon resource.
	/// </summary>
	public sealed partial class VoLexiconEditor
	{
		private unsafe void* m_hApi;
		/// <summary>
		/// Null means no resource is held, and ReleaseResource then skips the engine call.
		/// </summary>
		private unsafe void* m_hLexRes;

		private static Calbelia.Diagnostics.Log.Log m_pLog = new Calbelia.Diagnostics.Log.Log();

		/// <summary>
		/// Creates a lexicon editor and its resource.
		/// </summary>
		/// <param name="hApi">
		/// VOAPI instance.
		/// </param>
		/// <returns>
		/// Nothing.
		/// <exception cref="VoApiCallException">
		/// Thrown when the VOAPI returns a non zero value.
		/// </exception>
		/// </returns>
		public unsafe VoLexiconEditor(void* hApi)
		{
			m_hApi = hApi;
			m_hLexRes = null;

			// Any exception from creating the resource propagates out of the constructor.
			CreateResource();
		}//VoLexiconEditor

		/// <summary>
		/// Release all resources used by this object.
		/// </summary>
		/// <returns>
		/// Nothing.
		/// <exception cref="VoApiCallException">
		/// Thrown when the VOAPI returns a non zero value.
		/// </exception>
		/// </returns>
		public void Destroy()
		{
			ReleaseResource();
		}//Destroy

		/// <summary>
		/// Release the VOAPI resource.
		/// </summary>
		/// <returns>
		/// Nothing.
		/// <exception cref="VoApiCallException">
		/// Thrown when the VOAPI returns a non zero value.
		/// </exception>
		/// </returns>
		private unsafe void ReleaseResource()
		{
			if (m_hLexRes != null)
			{
				Module.voReleaseResource(m_hApi, m_hLexRes);
				// Clearing the handle makes a second Destroy a no-op instead of a second release.
				m_hLexRes = null;
			}//if
		}//ReleaseResource
	}
}
