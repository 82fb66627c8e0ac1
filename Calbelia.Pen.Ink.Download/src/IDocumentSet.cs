using Calbelia.Runtime.Remoting;
using Calbelia.Runtime.Remoting.Configuration;

namespace Calbelia.Pen.Ink.Download
{
    /// <summary>
    /// Provides remote subscription to document set events.
    /// </summary>
    [EventSenderConfiguration(
        typeof(DocumentSetEvent),
        EventDistributionType = EventDistributionType.Unicast)]
    [RemotingConfiguration(Name = "DocumentSetService",
        Activation = ActivationType.None)]
    public interface IDocumentSet : IEventSender, IRemoteObject
    {
        /// <summary>
        /// The updated documents.
        /// </summary>
        string[] UpdatedDocuments
        {
            // Documents appear only as strings in these three arrays, and nothing here says
            // whether an empty list comes back as null or as an empty array.
            get;
        }

        /// <summary>
        /// The new documents.
        /// </summary>
        string[] NewDocuments
        {
            get;
        }

        /// <summary>
        /// The failed documents.
        /// </summary>
        string[] FailedDocuments
        {
            get;
        }
    }
}
