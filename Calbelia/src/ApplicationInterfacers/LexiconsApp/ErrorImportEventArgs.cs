using System;

namespace Calbelia.ApplicationInterfacers.LexiconsApp
{
    /// <summary>
    /// Carries one import error to handlers; both values are set once in the constructor and are
    /// readonly.
    /// </summary>
    public class ErrorImportEventArgs : EventArgs
    {
        /// <summary>
        /// Error message.
        /// </summary>
        private readonly ImportMessage m_message;

        /// <summary>
        /// Error message details.
        /// </summary>
        private readonly string m_details = string.Empty;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">Error message</param>
        /// <param name="details">Error message details</param>
        public ErrorImportEventArgs(ImportMessage message, string details)
        {
            m_message = message;
            // This always overwrites the string.Empty initializer, so a null details argument
            // makes Details return null.
            m_details = details;
        }

        /// <summary>
        /// Message which was generated
        /// </summary>
        public ImportMessage Message
        {
            get { return m_message; }
        }

        /// <summary>
        /// Message details
        /// </summary>
        public string Details
        {
            get { return m_details; }
        }
    }
}
