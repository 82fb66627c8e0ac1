using System;
using static Calbelia.Pen.Device.Server.Resources;
using Calbelia.Pen.Lpls;
using Calbelia.Runtime.Remoting;

namespace Calbelia.Pen.Device.Server
{
	/// <summary>
	/// Any object that has to be synchronized must eventually
    /// inherit from this class.
	/// </summary>
	internal abstract class Synchronizable : EventSender, ISynchronizable
	{
        #region ISynchronizable Members

        /// <summary>
        /// Owner of the synchronizable object.
        /// </summary>
        public abstract IPen AssociatedPen { get; }

        /// <summary>
        /// Uniquely identifies ndp. It's platform independent.
        /// </summary>
        public abstract string Id { get; }

        /// <summary>
        /// Platform identifier.
        /// </summary>
        public abstract PlatformId PlatformId { get; }

        /// <summary>
        /// Friendly name of the ndp.
        /// </summary>
        public abstract string FriendlyName { get; }

        public override string ToString()
        {
            // The id is also the text form, so it is what logs and lists show.
            return Id;
        }

        /// <summary>
        /// Indicates whether the ndp provides network support this section.
        /// </summary>
        public abstract bool HasNetworkServiceSupport { get; }

        /// <summary>
        /// If the ndp is ready to establish a network or local service connection.
        /// </summary>
        public abstract bool IsReadyToSynchronize { get; }

        /// <summary>
        /// If the ndp has something to be synchronized either over the network
        /// or locally.
        /// </summary>
        public abstract bool HasSomethingToSynchronize { get; }

        /// <summary>
        /// The last time a too big document would have been 
        /// downloaded, if any.
        /// </summary>
        public abstract DateTime LastDownloadedDocumentTime { get; set; }

        /// <summary>
        /// Last time the ndp has been synchronized, dataless if none. 
        /// <see cref="DateTime"/>.
        /// </summary>
        public abstract DateTime LastSynchronizationTime { get; set; }

        #endregion ISynchronizable Members

        #region Synchronization processes

        /// <summary>
        /// Gets a new instance of <see cref="Synchronization"/>.
        /// </summary>
        /// <returns>
        /// New instance of a <see cref="Synchronization"/> class.
        /// </returns>
        internal abstract Synchronization CreateSynchronization();
        /// <summary>
        /// Downloads pen's node data.
        /// </summary>
        /// <param name="synch">
        /// Synchronization process.
        /// </param>
        internal abstract void Download( Synchronization synch );
        /// <summary>
        /// Commits the the synchronization.
        /// </summary>
        /// <param name="synch">
        /// Synchronization process.
        /// </param>        
        internal abstract void Commit( Synchronization synch );
        /// <summary>
        /// Rollbacks the synchronization.
        /// </summary>
        /// <param name="synch">
        /// Synchronization process.
        /// </param>
        internal abstract void Rollback( Synchronization synch );
        /// <summary>
        /// Completes the synchronization.
        /// </summary>
        /// <param name="synch">
        /// Synchronization process.
        /// </param>
        /// <param name="isCurrent">
        /// <c>true</c> if its a current synchronization, otherwise <c>false</c>.
        /// </param>        
        internal abstract void Complete( Synchronization synch, bool isCurrent );

        #endregion Synchronization Processes

        #region Shortcuts

        /// <summary>
        /// Procurates engine instance.
        /// </summary>
        public IEngine Engine
        {
            // Every synchronizable item reads the same engine instance, so the settings below are
            // shared unless an override changes them.
            get { return Calbelia.Pen.Device.Server.Engine.Instance; }
        }

        public virtual bool LocalServiceEnabled
        {
            // Virtual, so a subclass can narrow the engine-wide setting for its own item.
            get { return Engine.LocalServiceEnabled; }
        }

        public virtual bool NetworkServiceEnabled
        {
            get { return Engine.NetworkServiceEnabled; }
        }

        public virtual SynchronizeWhen SynchronizeWhen
        {
            get { return Engine.SynchronizeWhen; }
        }

        /// <summary>
        /// Transfer mode configure the way information is sent to the application.
        /// </summary>
        public virtual TransferMode TransferMode
        {
            // Taken from the engine by default, so changing the engine setting changes it for
            // every item that keeps this default.
            get { return Engine.TransferMode; }
        }

        #endregion
    }
}
