/*
 * Keeps handwriting contexts per language and style for a recognizer, and tracks which language
 * and style pair is current. The static tables of 16-bit values are filled once by the static
 * constructor. ChangeContext only records the pair, and the context and resource accessors are
 * then called for it. Destroy walks 8 languages by 4 styles this way to free what is held.
 */
using System;
namespace Calbelia.Pen.HandwritingRecognition.VisionObjectsWrapper
{
	public unsafe partial class VoRecognizerSet : VoRecognizer
	{
		protected struct ContextType
		{
			public void* hHwCtx;
			public void* hResAK;
			public void* hResHK;
		}
		/// <summary>
		/// Pointers to unmanaged context records. Each record holds a handwriting context handle
		/// and two resource handles.
		/// </summary>
		protected ContextType*[] m_contexts;
		protected VoRecognizer.HandwritingStyleType m_currentStyle;
		protected VoRecognizer.LanguageType m_currentLanguage;
		protected static ushort[] UppercaseLetters;
		protected static ushort[] Digits;
		protected static ushort[] CommonSymbols;
		protected static ushort[] FrenchSet;
		protected static ushort[] GermanSet;
		protected static ushort[] ItalianSet;
		protected static ushort[] SpanishSet;
		protected static ushort[] SwedishSet;
		protected static ushort[] DutchSet;

		static VoRecognizerSet()
		{
			UppercaseLetters = new ushort[]
			{
				24640, 24768, 24832, 24896, 25024, 25088, 25152, 25216, 25280, 25344,
				25408, 25472, 25536, 25600, 25664, 25792, 25856, 25920, 25984, 26112,
				26176, 26240, 26304, 26368, 26432, 26496
			};
			Digits = new ushort[]
			{
				16384, 16385, 16386, 16387, 16388, 16389, 16390, 16391, 16392, 16393
			};
			CommonSymbols = new ushort[]
			{
				8838, 8195, 10246, 8194, 8197, 8713, 9802, 9867, 9232, 9233,
				8707, 8897, 8706, 8192, 8708, 8709, 9810, 9235, 9876, 8839,
				8198, 8204, 10250, 10259
			};
			FrenchSet = new ushort[]
			{
				26182, 24650, 24645, 24836, 25034, 25025, 25029, 25030, 25285, 25286,
				25669, 25728, 26186
			};
			GermanSet = new ushort[]
			{
				24646, 25670, 26182, 26048
			};
			ItalianSet = new ushort[]
			{
				24650, 25034, 25025, 25290, 25281, 25285, 25674, 25665, 26186, 26177
			};
			SpanishSet = new ushort[]
			{
				24641, 25025, 25281, 25619, 25665, 26177, 26182, 8774, 8775
			};
			SwedishSet = new ushort[]
			{
				24657, 24646, 25670
			};
			DutchSet = new ushort[]
			{
				24646, 25670, 26182, 26048
			};
		}

		/// <summary>
		/// Marshalled as a one-byte boolean. The result is true only when both the context and the
		/// AK resource are set. The HK resource is not checked.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool AreResourcesLoadedForCurrentContext()
		{
			return GetContext() != null && GetAkResource() != null;
		}

		/// <summary>
		/// This only records the pair. Nothing is loaded or released here.
		/// </summary>
		public void ChangeContext(VoRecognizer.LanguageType language, VoRecognizer.HandwritingStyleType style)
		{
			m_currentStyle = style;
			m_currentLanguage = language;
		}

		public VoRecognizer.HandwritingStyleType GetCurrentStyle()
		{
			return m_currentStyle;
		}

		public VoRecognizer.LanguageType GetCurrentLanguage()
		{
			return m_currentLanguage;
		}

		public override void Destroy()
		{
			if (VoRecognizer.GetApi() == null)
			{
				return;
			}
			// The pair is switched before each lookup, so Destroy leaves the current pair at
			// language 7, style 3.
			for (int language = 0; language < 8; language++)
			{
				for (int style = 0; style < 4; style++)
				{
					ChangeContext((VoRecognizer.LanguageType)language, (VoRecognizer.HandwritingStyleType)style);
					if (GetContext() != null)
					{
						try
						{
							// The context is cleared only on a nonzero result. Exceptions from the
							// native call are swallowed, so the remaining pairs are still visited.
							if (Module.voDestroyHandwritingContext(VoRecognizer.GetApi(), GetContext()) != 0)
							{
								SetContext(null);
							}
						}
						catch (Exception)
						{
						}
					}
					if (GetAkResource() != null)
					{
						// Setting the handle to null after release makes a second Destroy skip
						// this resource.
						ReleaseResource(GetAkResource());
						SetAkResource(null);
					}
					if (GetHkResource() != null)
					{
						ReleaseResource(GetHkResource());
						SetHkResource(null);
					}
				}
			}
		}

		/// <summary>
		/// Forwards the file name unchanged to AttachResource.
		/// </summary>
		public void AttachAdaptationResource(string fileName)
		{
			AttachResource(fileName);
		}
	}
}
