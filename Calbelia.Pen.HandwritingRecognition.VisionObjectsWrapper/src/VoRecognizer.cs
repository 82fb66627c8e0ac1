using System;

namespace Calbelia.Pen.HandwritingRecognition.VisionObjectsWrapper
{
    /// <summary>
    /// Represents the base class for handwriting recognizers.
    /// To get a specific recognizer use <c>factory</c> methods from <see cref="Calbelia.Pen.HandwritingRecognition.VoRecognizerFactory">VoRecognizerFactory</see>.
    /// </summary>
    public abstract partial class VoRecognizer
    {
        /// <summary>
        /// Shared by every recognizer in the process. Null means no API instance, and
        /// VoAreaRecognizer.Destroy then releases nothing.
        /// </summary>
        private static unsafe void* m_hApi;
        /// <summary>
        /// Store an instance of <c>Log</c>
        /// </summary>
        protected static Calbelia.Diagnostics.Log.Log m_pLog = new Calbelia.Diagnostics.Log.Log();
        /// <summary>
        /// Owned by this recognizer. DestroyLexiconEditor releases it and resets it to null.
        /// </summary>
        private VoLexiconEditor m_pLexiconEditor;

        /// <summary>
        /// Defines the handwriting styles used by the VO API.
        /// VoHwStyle refers to the different kinds of handwritten text used by the HWAL.
        /// </summary>
        public enum HandwritingStyleType
        {
            Icr = 0x00000000,
            Handprinted = 0x00000001,
            CursiveHwr = 0x00000002,
            IcrAdaptation = 0x00000003,
            /// <summary>
            /// Number of styles, not a style to select.
            /// </summary>
            StyleCount = 4
        }//HandwritingStyleType

        /// <summary>
        /// Defines the handwriting languages used by the VO API.
        /// <c>VoLanguage</c> refers to the different kinds of linguistic settings used by the HWAL.
        /// </summary>
        public enum LanguageType
        {
            EnglishUK = 0x00000000,
            EnglishUS = 0x00000001,
            French = 0x00000002,
            German = 0x00000003,
            Italian = 0x00000004,
            Spanish = 0x00000005,
            Swedish = 0x00000006,
            Dutch = 0x00000007,
            /// <summary>
            /// Number of languages, not a language to select.
            /// </summary>
            LanguageCount = 8
        }//LanguageType

        /// <summary>
        /// Defines the resource types used by the VOAPI.
        /// </summary>
        public enum ResourceType
        {
            Other = 0x00000000,
            AlphabetKnowledge = 0x00000003,
            LinguisticKnowledge = 0x00000004,
            HandwritingKnowledge = 0x00000005,
        }//ResourceType

        /// <summary>
        /// Result candidate
        /// </summary>
        public struct CandidateType
        {
            /// <summary>
            /// Score.
            /// </summary>
            public float Score;
            /// <summary>
            /// Reconized string.
            /// </summary>
            public String pText;
        }//CandidateType

        /// <summary>
        /// ResultUnit
        /// </summary>
        public struct ResultUnitType
        {
            /// <summary>
            /// Length of the result array.
            /// </summary>
            public int Count;
            /// <summary>
            /// Index of the first stroke.
            /// </summary>
            public int FirstStrokeIndex;
            /// <summary>
            /// Index of the first point.
            /// </summary>
            public int FirstPointIndex;
            /// <summary>
            /// Index of the last stroke.
            /// </summary>
            public int LastStrokeIndex;
            /// <summary>
            /// Index of the last point.
            /// </summary>
            public int LastPointIndex;
            /// <summary>
            /// Result.
            /// </summary>
            public CandidateType[] Candidates;
        }//ResultType

        /// <summary>
        /// Internal recognizer representation
        /// </summary>
        protected unsafe struct ContextType
        {
            /// <summary>
            /// Handle to associated handwriting context.
            /// </summary>
            public void* hHwCtx;
            /// <summary>
            /// Handle to associated AK resource.
            /// </summary>
            public void* hResAK;
            /// <summary>
            /// Handle to associated HK resource.
            /// </summary>
            public void* hResHK;
        }//ContextType

        /// <summary>
        /// Default constructor.
        /// </summary>
        public VoRecognizer()
        {
            m_pLexiconEditor = null;
        }//VoRecognizer

        /// <summary>
        /// Shut down VOAPI instance.
        /// </summary>
		public static unsafe void Close()
        {
            // Clearing the shared handle affects all recognizers. Calling Close twice uninstalls
            // only once.
            if (m_hApi != null)
            {
                Module.voUninstallApi(m_hApi);
                m_hApi = null;
            }//if

            // Runs on every call and after the API is gone, so the C runtime outlives the last
            // VOAPI call.
            CrtDll.Terminate();
        }//Close

        /// <summary>
        /// Destroy the current recognizer instance.
        /// </summary>
        public abstract void Destroy();

        /// <summary>
        /// Return <c>VOAPI</c> instance handle.
        /// </summary>
        /// <returns>
        /// <c>VOAPI</c> instance handle.
        /// </returns>
		public static unsafe void* GetApi()
        {
            return m_hApi;
        }//GetApi

        /// <summary>
        /// Return the handwriting context handle.
        /// </summary>
        /// <returns>
        /// Handle to handwriting context object.
        /// </returns>
		protected abstract unsafe void* GetContext();

        /// <summary>
        /// Set the handwriting context.
        /// </summary>
        /// <returns>
		/// Nothing.
        /// <exception cref="ArgumentException">
        /// Thrown when specified context does not exist.
        /// </exception>
        /// </returns>
        /// <exception cref="System.ArgumentException">
        /// This method should be called before using methods of the base class.
        /// </exception>
		protected abstract unsafe void SetContext(void* hHwCtx);

        /// <summary>
        /// Return the used AK resource handle.
        /// </summary>
        /// <returns>
		/// AK resource handle.
        /// </returns>
		protected abstract unsafe void* GetAkResource();

		/// <summary>
		/// Sets the AK resource.
		/// Attach AK resource to the handwriting context.
		/// </summary>
		/// <returns>
		/// Nothing.
		/// <exception cref="VoApiCallException">
		/// Thrown when the VOAPI returns a non zero value.
		/// </exception>
		/// </returns>
		protected abstract unsafe void SetAkResource(void* hResAK);

		/// <summary>
		/// Return the used HK resource handle.
		/// </summary>
		/// <returns>
		/// HK resource handle.
		/// </returns>
		protected abstract unsafe void* GetHkResource();

		/// <summary>
		/// Sets the HK resource.
		/// Attach HK resource to the handwriting context.
		/// </summary>
		/// <returns>
		/// Nothing.
		/// <exception cref="VoApiCallException">
		/// Thrown when the VOAPI returns a non zero value.
		/// </exception>
		/// </returns>
		protected abstract unsafe void SetHkResource(void* hResHK);

        /// <summary>
        /// Destroys the current <c>VoLexiconEditor</c> instance.
        /// </summary>
        /// <returns>
        /// Nothing.
        /// <exception cref="VoApiCallException">
        /// Thrown when the VOAPI returns a non zero value.
        /// </exception>
        /// </returns>
		public void DestroyLexiconEditor()
        {
            // delete the lexicon editor
            if (m_pLexiconEditor != null)
            {
                // If Destroy throws, the field keeps the editor, so the call can be repeated.
                m_pLexiconEditor.Destroy();
                // With the field cleared, a repeat call does nothing.
                m_pLexiconEditor = null;
            }//if
        }//DestroyLexiconEditor    

        /// <summary>
        /// Loads a resource from a file.
        /// </summary>
		/// <param name="fileName">
        /// Resource file name.
		/// </param>
        /// <returns>
        /// <c>VOAPI</c> resource.
		/// <exception cref="VoApiCallException">
		/// Thrown when the VOAPI returns a non zero value.
		/// </exception>
        /// </returns>
		protected unsafe void* LoadResourceFromFile(/* const char* */ String fileName)
		{
			// Uses the shared API handle, so an API instance must exist before loading.
			return LoadResourceFromFile(fileName, m_hApi);
		}//LoadResourceFromFile

        /// <summary>
        /// Release a VOAPI resource.
		/// </summary>
		/// <param name="hres">
        /// VOAPI resource.
		/// </param>
        /// <returns>
        /// Nothing.
		/// <exception cref="VoApiCallException">
		/// Thrown when the VOAPI returns a non zero value.
		/// </exception>
        /// </returns>
		protected unsafe void ReleaseResource(void* hres)
        {
			// There is no null check here. Callers test the handle first, as
			// VoAreaRecognizer.Destroy does.
			Module.voReleaseResource(GetApi(), hres);
        }//ReleaseResource

        /// <summary>
        /// Convert an array of recognizer labels into a UTF-8 string.
        /// </summary>
        /// <param name="string">
        /// Buffer receiving the UTF-8 string.
        /// </param>
		/// <param name="hresAK">
		/// AK resource handle.
		/// </param>
        /// <param name="label">
        /// Pointer to an array of labels.
        /// </param>
        /// <param name="length">
        /// Number of labels.
        /// </param>
		/// <returns>
        /// Nothing.
        /// </returns>
        protected unsafe void RecoLabelToString(/* char* */ SByte* @string, void* hresAK, UInt16* label, int length)
       	{
  			// The caller must size the buffer for the UTF-8 bytes of all labels together plus a
  			// terminator. No bound is passed in.
  			Int32 i;
			UInt16 value;

			// With length zero nothing is written, not even a terminator.
			for (i = 0; i < length; i++)
			{
			    value = VoHelper.AlphabetIndexToClassId(GetApi(), hresAK, label[i]);
				// Writes one label's text at the current end of the buffer.
				VoHelper.ClassIdToString(value, @string);
				// strlen counts bytes, so a label whose text is two UTF-8 bytes advances the
				// pointer by 2. The next label then starts where this text ends, and the pieces
				// join into one string.
				@string += (int)Module.strlen(@string);
			}//for
        }//RecoLabelToString
    }//VoRecognizer
}
