namespace Calbelia.Pen.HandwritingRecognition.VisionObjectsWrapper
{
	/// <summary>
	/// This class represents a VO2 regular expression.
	/// Regular expressions are used to limit recognition to specific patterns as defined in the regular
	/// expression resource. It enables a single recognizer to recognize multiple character sequences with
	/// character position specific alphabets.
	/// </summary>
	public sealed partial class VoRegularExpressionEditor
	{
		private unsafe void* m_hApi;
		/// <summary>
		/// Null until a resource is created. Unlike in VoLexiconEditor, the constructor creates
		/// nothing.
		/// </summary>
		private unsafe void* m_hLexRes;

		private static Calbelia.Diagnostics.Log.Log m_pLog = new Calbelia.Diagnostics.Log.Log();

		/// <summary>
		/// Creates a regular expression editor.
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
		public unsafe VoRegularExpressionEditor(void* hApi)
		{
			m_hApi = hApi;
			// Because nothing is created here, Destroy right after construction makes no engine
			// call.
			m_hLexRes = null;
		}//VoRegularExpressionEditor

		/// <summary>
		/// Releases all resources used by this object.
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
		/// Releases the VOAPI resource.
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
				// Clearing the handle makes repeated Destroy calls no-ops.
				m_hLexRes = null;
			}//if
		}//ReleaseResource
    }//VoRegularExpressionEditor
}
