using System;
using System.Text;

namespace Calbelia.Pen.HandwritingRecognition.VisionObjectsWrapper
{
	public sealed partial class VoLexiconEditor
	{
		/// <summary>
		/// Adds a word to the lexicon resource.
		/// </summary>
		/// <exception cref="VoApiCallException">
		/// Thrown when the VOAPI returns a non zero value.
		/// </exception>
		public unsafe void AddWord(String word)
		{
			byte[] utf8 = Encoding.UTF8.GetBytes(word);
			fixed (byte* pWord = utf8)
			{
				VoRecognizer.Check("voAddWordToLexicon", Module.voAddWordToLexicon(m_hApi, m_hLexRes, pWord, utf8.Length));
			}
		}//AddWord

		/// <summary>
		/// Attaches the lexicon resource to a handwriting context, which keeps it after Destroy.
		/// </summary>
		/// <exception cref="VoApiCallException">
		/// Thrown when the VOAPI returns a non zero value.
		/// </exception>
		public unsafe void AttachResource(void* hHwCtx)
		{
			VoRecognizer.Check("voAttachResource", Module.voAttachResource(m_hApi, hHwCtx, m_hLexRes));
		}//AttachResource

		/// <summary>
		/// Creates the empty lexicon resource.
		/// </summary>
		private unsafe void CreateResource()
		{
			void* hLexRes = null;
			VoRecognizer.Check("voCreateLexicon", Module.voCreateLexicon(m_hApi, &hLexRes));
			m_hLexRes = hLexRes;
		}//CreateResource
	}
}
