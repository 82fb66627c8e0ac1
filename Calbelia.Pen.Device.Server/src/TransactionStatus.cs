using System;

namespace Calbelia.Pen.Device.Server
{
    /// <summary>
    /// Enum for the different states the transactions from 
    /// the client can be in
    /// </summary>
    internal enum TransactionStatus
    {
        /// <summary>
        /// Item has been added to the outbox and awaiting lpls upload
        /// </summary>
        Queued = 0,

        /// <summary>
        /// the item has been committed by the client and is ready to be
        /// uploaded to lpls
        /// </summary>
        Committed = 1,

        /// <summary>
        /// the item is currently being processed by the perodic task that
        /// moves transactions from the outbox to lpls
        /// </summary>
        Processing = 2,

        /// <summary>
        /// Item has failed an upload to lpls
        /// </summary>
        Failed = -1,

        /// <summary>
        /// the item has been deleted by the Client and is awaiting
        /// deletion from LPLS
        /// </summary>
        Deleted = 3,
        NeverAttempted = Queued
    }

}
