namespace Calbelia.IO.Audio.DirectShow
{
    using System;

    /// <summary>
    /// Adds no state of its own: message and inner exception are held by the base Exception, and
    /// the Serializable attribute lets the runtime serialize instances, for example when they cross
    /// an AppDomain boundary.
    /// </summary>
    [Serializable]
    public class FilterAllreadyConnectedException : Exception
    {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="FilterAllreadyConnectedException"/> class.
        /// </summary>
        public FilterAllreadyConnectedException()
            :
                base()
        {
        }        
        
        /// <summary>
        /// Initializes a new instance of the <see cref="FilterAllreadyConnectedException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public FilterAllreadyConnectedException(string message)
            :
                base(message)
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="FilterAllreadyConnectedException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public FilterAllreadyConnectedException(string message, Exception innerException)
            :
                base(
                    message,
                    innerException)
        {
        }
    }
}
