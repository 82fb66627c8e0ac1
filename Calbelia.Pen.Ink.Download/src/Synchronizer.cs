using System;
using Calbelia.Runtime.Remoting;
using Connection = Calbelia.Runtime.Remoting.Client.Connection;
using Calbelia.Runtime.Remoting.Configuration;

namespace Calbelia.Pen.Ink.Download
{
    /// <summary>
    /// Encapsulates the behaviors of the Synchronizer service.
    /// </summary>
    public class Synchronizer
    {
        /// <summary>
        /// Create a new Synchronizer instance and return it.
        /// </summary>
        public static ISynchronizer Instance
        {
            get
            {
                // Each read creates a new object through Client.CreateObject, exactly as Create()
                // does; this property keeps no cached instance.
                return (ISynchronizer)Client.CreateObject(ServiceType);
            }

        }

        /// <summary>
        /// The service type of the Synchronizer service.
        /// </summary>
        public static IServiceType ServiceType
        {
            get
            {
                // A new LocalServiceType is built on every read, so two reads are separate
                // objects.
                return new LocalServiceType(typeof(ISynchronizer));
            }
        }

        /// <summary>
        /// Create a new Synchronizer instance and returns it.
        /// </summary>
        /// <returns>A ISynchronizer instance.</returns>
        public static ISynchronizer Create()
        {
            // The cast turns a result of another type into an InvalidCastException.
            return (ISynchronizer)Client.CreateObject(ServiceType);
        }

        /// <summary>
        /// Obtain an instance of the current ISynchronizer, if
        /// one exists, and remotely reference it.
        /// </summary>
        /// <returns> A ISynchronizer instance if one exists, null otherwise.</returns>
        public static ISynchronizer Get()
        {
            // A null result from Client.GetObject passes through the cast as null.
            return (ISynchronizer)Client.GetObject(ServiceType);
        }

        /// <summary>
        /// Create a new Synchronizer instance and initialize all of its
        /// event handlers.
        /// </summary>
        /// <param name="onObject"> The on object creation event handler.</param>
        /// <returns>A connection object which logically connects the client with
        /// the service.</returns>
        public static Connection Create(EventHandler onObject)
        {
            // This overload returns the Connection rather than an ISynchronizer; the onObject
            // handler is handed to Client.CreateObject with the service type.
            return Client.CreateObject(ServiceType, onObject);
        }

        /// <summary>
        /// Create a new Synchronizer instance for the specified UI control
        /// and initialize all of its event handlers.
        /// </summary>
        /// <param name="onObject">The on object creation event hander.</param> 
        /// <param name="control">The UI control.</param>
        /// <returns>A connection object which logically connects the client with
        /// the service.</returns>
        public static Connection Create(EventHandler onObject, 
            System.Windows.Forms.Control control)
        {
            // Same as the overload above, but it also passes the Windows Forms control to
            // Client.CreateObject.
            return Client.CreateObject(ServiceType, onObject, control);
        }

        /// <summary>
        /// Obtain the current Synchronizer instance, if one exists,
        /// and initialize all of its event handlers.
        /// </summary>
        /// <param name="onObject">The on object event handler.</param>
        /// <returns>A connection object which logically connects the client with
        /// the service.</returns>
        public static Connection Get(EventHandler onObject)
        {
            return Client.GetObject(ServiceType, onObject);
        }
    }
}
