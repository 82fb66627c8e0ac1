using System;
using System.Runtime.InteropServices;

namespace Calbelia.Pen.HandwritingRecognition.VisionObjectsWrapper
{
	public unsafe partial class VoRecognizerSet
	{
		/// <summary>
		/// One context slot per language and style (LanguageCount x StyleCount), all empty; the current
		/// slot starts at the first language and style. The VOAPI instance is started if needed.
		/// </summary>
		public VoRecognizerSet()
		{
			VoRecognizer.Initialize();
			m_contexts = new ContextType*[(int)VoRecognizer.LanguageType.LanguageCount * (int)VoRecognizer.HandwritingStyleType.StyleCount];
			for (int i = 0; i < m_contexts.Length; i++)
			{
				m_contexts[i] = (ContextType*)Marshal.AllocHGlobal(sizeof(ContextType));
				m_contexts[i]->hHwCtx = null;
				m_contexts[i]->hResAK = null;
				m_contexts[i]->hResHK = null;
			}
			ChangeContext(VoRecognizer.LanguageType.EnglishUK, VoRecognizer.HandwritingStyleType.Icr);
		}

		private ContextType* Current
		{
			get { return m_contexts[(int)m_currentLanguage * (int)VoRecognizer.HandwritingStyleType.StyleCount + (int)m_currentStyle]; }
		}

		protected override void* GetContext()
		{
			return Current->hHwCtx;
		}

		protected override void SetContext(void* hHwCtx)
		{
			Current->hHwCtx = hHwCtx;
		}

		protected override void* GetAkResource()
		{
			return Current->hResAK;
		}

		protected override void SetAkResource(void* hResAK)
		{
			Current->hResAK = hResAK;
		}

		protected override void* GetHkResource()
		{
			return Current->hResHK;
		}

		protected override void SetHkResource(void* hResHK)
		{
			Current->hResHK = hResHK;
		}
	}
}
