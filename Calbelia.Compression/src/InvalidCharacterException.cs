using System;
using System.Runtime.Serialization;

namespace Calbelia.Compression
{
	/// <summary>
	/// Exception is thrown by compression code when wrong character encoding has been detected 
	/// </summary>
	public class InvalidCharacterException : ApplicationException
    {
        /// <summary>
		/// Default constructor 
		/// </summary>
		public InvalidCharacterException() 
        {
		}
        
        /// <summary>
		/// Constructor with message parameter
		/// </summary>
		/// <param name="message">Specific message for exception. Should be localized to english not to .resw</param>
		public InvalidCharacterException( string message ) : base( message )
        {
		}

        /// <summary>
        /// This constructor was added to meet the serialization requirements of .net
        /// To support serialization it is imperative that this constructor is implemented
        /// </summary>
        /// <param name="info">SerializationInfo structure which contains all the information about the serialization</param>
        /// <param name="context">StreamingContext structure which indicates the source of the serialization</param>
        public InvalidCharacterException( SerializationInfo info, StreamingContext context ) : base( info, context )
        {
        }
    }
}
