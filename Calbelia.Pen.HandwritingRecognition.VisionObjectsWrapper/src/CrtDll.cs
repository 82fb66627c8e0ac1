using System;
using System.Runtime.CompilerServices;

namespace Calbelia.Pen.HandwritingRecognition.VisionObjectsWrapper
{
    /// <summary>
    /// Represents exceptions thrown during initialization or termination of the VOAPI DLL.
    /// Used internally by class <c>VoRecognizer</c> in method <c>Initialize</c>.
    /// </summary>
    [Serializable]
    public class CrtDllException : ApplicationException
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public CrtDllException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }//CrtDllException

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message"> The Error message.
        /// </param>
        /// <param name="innerException">The expception occured.
        /// </param>
        /// <returns>
        ///  void
        /// </returns>
        public CrtDllException(String message, System.Exception innerException)
			: base(message, innerException)
		{
		}//CrtDllException

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <returns>
        ///  void
        /// </returns>
        public CrtDllException(String message)
            : base(message)
        {
        }//CrtDllException

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <returns>
        ///  void
        /// </returns>
		public CrtDllException()
		{
		}//CrtDllException
    }//CrtDllException


    /// <summary>
    /// Represents the C Runtime Licensing DLL, <c>crtdll.dll</c>.
    /// This DLL is part of the VO2 Handwriting Engine.
    /// requires an explicit call to initialize the C runtime.
    /// The functions of this class must be called prior to the
    /// first call to the VOAPI DLL in the present process.
    /// </summary>
    public class CrtDll
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
		public CrtDll()
		{
		}//CrtDll


		/// <summary>
		/// Initialize the C Runtime DLL licensing mechanism.
		/// Calling any VO2 method prior to this one will trigger a
		/// License not valid error.
		/// </summary>
        /// <returns>
        ///  void
        ///  </returns>
        public static void Initialize()
		{
			// Must succeed before the first VOAPI call in the process. VoRecognizer.Close calls
			// Terminate only after uninstalling the API.
			try
			{
                // A zero return from the runtime means failure.
                if (Module.__crt_dll_initialize() == 0)
                    throw new CrtDllException("Unable to initialize C Runtime");
			}
			catch (Exception e)
			{
				// This catch also receives the exception thrown just above. Every failure
				// therefore reaches the caller as a CrtDllException, with the first exception or
				// the underlying error as InnerException.
				throw new CrtDllException("Unable to initialize C Runtime", e);
			}
		}//Initialize

		/// <summary>
		/// Terminate the C Runtime DLL.
		/// Although calling this function is not required, Microsoft suggests that
		/// you call it when the DLL is no longer needed to properly clean up the
		/// DLLs list of clients.
		/// </summary>
        public static void Terminate()
		{
			try
			{
                // VoRecognizer.Close calls this on every call, even when no API instance was
                // installed.
                if (Module.__crt_dll_terminate() == 0)
                    throw new CrtDllException("Unable to terminate C Runtime");
			}
			catch (Exception e)
			{
				// Same wrapping as in Initialize: a zero return surfaces nested inside a second
				// CrtDllException with the same message.
				throw new CrtDllException("Unable to terminate C Runtime", e);
			}
		}//Terminate
    }//CrtDll
}
