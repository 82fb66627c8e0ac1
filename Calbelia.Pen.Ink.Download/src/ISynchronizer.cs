using Calbelia.Runtime.Remoting;
using Calbelia.Runtime.Remoting.Configuration;

namespace Calbelia.Pen.Ink.Download
{
	/// <summary>
	/// Provides remote subscription to SynchronizerProxy events.
	/// </summary>
	[EventSenderConfiguration(
         typeof(SynchronizerEvent), 
         EventDistributionType=EventDistributionType.Topic)]
	[RemotingConfiguration(Name="SynchronizerService", 
		Activation=ActivationType.Singleton)]
    public interface ISynchronizer :
        IEventSender,
        IRemoteObject
	{
        /// <summary>
        /// Get the last document set.
        /// </summary>
        IDocumentSet LastDocumentSet
        {
            // The returned set is itself an event sender, so a caller can subscribe to its
            // DocumentSetEvent events after reading it.
            get;
        }

        /// <summary>
        /// Exit the document synchronization process and stop the 
        /// synchronizer service.
        /// </summary>
        void Exit();
	}
}
