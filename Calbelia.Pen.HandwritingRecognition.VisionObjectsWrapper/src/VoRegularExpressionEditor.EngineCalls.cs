using System;
using System.Text;

namespace Calbelia.Pen.HandwritingRecognition.VisionObjectsWrapper
{
	public sealed partial class VoRegularExpressionEditor
	{
		/// <summary>
		/// Compiles the regular expression against the character set resource file (may be null) and
		/// attaches the resulting resource to the handwriting context.
		/// </summary>
		/// <exception cref="VoApiCallException">
		/// Thrown when the VOAPI returns a non zero value.
		/// </exception>
		public unsafe void CreateAndAttachResource(String pRegExpr, void* hHwCtx, String charSetResourcePath)
		{
			ReleaseResource();
			byte[] expression = Encoding.UTF8.GetBytes(pRegExpr);
			byte[] charSet = charSetResourcePath == null ? null : VoRecognizer.Utf8z(charSetResourcePath);
			void* hRes = null;
			fixed (byte* pExpression = expression)
			fixed (byte* pCharSet = charSet)
			{
				VoRecognizer.Check("voCreateRegularExpression",
					Module.voCreateRegularExpression(m_hApi, pExpression, expression.Length, (sbyte*)pCharSet, &hRes));
			}
			m_hLexRes = hRes;
			VoRecognizer.Check("voAttachResource", Module.voAttachResource(m_hApi, hHwCtx, m_hLexRes));
		}//CreateAndAttachResource
	}
}
