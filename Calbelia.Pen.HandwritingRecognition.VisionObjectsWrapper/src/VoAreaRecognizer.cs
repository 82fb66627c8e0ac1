using System;
using System.Text;
namespace Calbelia.Pen.HandwritingRecognition.VisionObjectsWrapper
{
	/// <summary>
	/// This class represents a <b>VOAPI</b> recognizer specialized for general numeric and alphabetic character recognition in sequence.
	/// </summary>
	public partial class VoAreaRecognizer:VoRecognizer
	{
		/// <summary>
		/// These handles stay null until set. Destroy releases each non-null one and sets it back
		/// to null.
		/// </summary>
		private unsafe void* m_hHwCtx;
		private unsafe void* m_hResAK;
		private unsafe void* m_hResHK;
		/// <summary>
		/// Passed to the regular expression editor together with the context.
		/// </summary>
		private String m_charSetResourcePath;

        /// <summary>
        /// Destroy the current recognizer instance.
		/// </summary>
		/// <returns>
        /// Nothing.
        /// <exception cref="VoApiCallException">
        /// Thrown when the VOAPI returns a non zero value.
        /// </exception>
        /// </returns>
		public override unsafe void Destroy()
        {
		    // With no API instance the handles are left untouched, since every release call needs
		    // the API.
		    if (VoRecognizer.GetApi() != null)
            {
                if (GetContext() != null)
                {
                    // Errors from destroying the context are ignored. The handle is still cleared,
                    // and the resources below are still released.
                    try
                    {
                        Module.voDestroyHandwritingContext(VoRecognizer.GetApi(), GetContext());
                    }//try
                    catch (Exception)
                    {
                    }//catch
                    // SetContext only stores the handle, so clearing it makes no engine call.
                    SetContext(null);
                }//if

                // Optional: release HK et AK
                if (GetAkResource() != null)
                {
                    // The context is destroyed before the resources attached to it are released.
                    // Unlike the context call, a failure here is not caught and stops the
                    // remaining steps.
                    ReleaseResource(GetAkResource());
                    SetAkResource(null);
                }//if

                if (GetHkResource() != null)
                {
                    ReleaseResource(GetHkResource());
                    SetHkResource(null);
                }//if
            }//if VO API loaded
        }//Destroy

        /// <summary>
        /// Define a recognition regular expression limiting the recognizer.
        /// </summary>
        /// <param name="pRegExpr">
        /// Regular expression parameter object.
        /// </param>
        /// <returns>
        /// Nothing.
        /// <exception cref="VoApiCallException">
        /// Thrown when the VOAPI returns a non zero value.
        /// </exception>
        /// </returns>
        public unsafe void SetRegularExpression(String pRegExpr)
        {
            // A new editor is made on each call. It holds no resource until
            // CreateAndAttachResource runs.
            VoRegularExpressionEditor editor = new VoRegularExpressionEditor(VoRecognizer.GetApi());

            try
            {
                // Create the resource, attach it to the context
                editor.CreateAndAttachResource(pRegExpr,
                    GetContext(),
					m_charSetResourcePath);

            }//try
            catch (VoApiCallException e)
            {
                // The finally block still runs before the exception leaves this method.
                throw e;
            }//catch
 			finally
            {
                // Also runs on success, so the editor's resource handle is released once the
                // expression has been attached.
                editor.Destroy();
            }//finaly
        }//SetRegularExpression

        /// <summary>
        /// Convert a unicode (UTF-16) string into a UTF-8 byte array.
        /// </summary>
        /// <param name="word">
        /// UTF-16 string to be converted.
        /// </param>
        /// <param name="length">
        /// Length of the returned UTF-8 byte string.
        /// </param>
        /// <returns>
		/// Address of the first byte of the UTF-8 representation of the given UTF-16 string, in
		/// unmanaged memory that the caller frees with Marshal.FreeHGlobal.
        /// </returns>
        public unsafe IntPtr StringToUtf8(String word, /* size_t* */ int* length)
        {
            UTF8Encoding utf8encoding = new UTF8Encoding();
            // Length is counted in bytes, not characters: "é" gives 2, and an empty string gives
            // 0. A null word makes GetBytes throw ArgumentNullException.
            byte[] buffer = utf8encoding.GetBytes(word);

            *length = buffer.Length;
            IntPtr utf8 = System.Runtime.InteropServices.Marshal.AllocHGlobal(buffer.Length);
            System.Runtime.InteropServices.Marshal.Copy(buffer, 0, utf8, buffer.Length);
            return utf8;
        }//StringToUtf8

        /* Inherited slots */
		/// <summary>
		/// Return the handwriting context handle.
		/// </summary>
        ///	<returns>
		///	Handle to handwriting context object.
		/// </returns>
        protected override unsafe void* GetContext()
        {
            return m_hHwCtx;
        }//GetContext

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
        protected override unsafe void SetContext(void* hHwCtx)
        {
            // Never delete the HW context !!!!
            m_hHwCtx = hHwCtx;
        }//SetContext

        /// <summary>
        /// Return the used AK resource handle.
		/// </summary>
		/// <returns>
		/// AK resource handle.
		/// </returns>
		protected override unsafe void* GetAkResource()
        {
            return m_hResAK;
        }//GetAkResource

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
		protected override unsafe void SetAkResource(void* hResAK)
        {
            m_hResAK = hResAK;
        }//SetAkResource

		/// <summary>
		/// Return the used HK resource handle.
		/// </summary>
		/// <returns>
		/// HK resource handle.
		/// </returns>
		protected override unsafe void* GetHkResource()
        {
            return m_hResHK;
        }//GetHkResource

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
		protected override unsafe void SetHkResource(void* hResHK)
        {
            m_hResHK = hResHK;
        }//SetHkResource
    }//VoAreaRecognizer
}
