using System;
using System.IO;
using System.Diagnostics;
using System.Threading;
using Calbelia.Runtime.Remoting;
using Calbelia.Pen.Ink.Download;

namespace MySTrainingSynchHandler
{
    /// <summary>
    /// SynchronizerClient.
    /// </summary>
    public class SynchronizerClient : IDisposable
    {
        private ManualResetEvent m_waitHandle;
        public SynchronizerClient(ManualResetEvent waitHandle)
        {
            m_waitHandle = waitHandle;

            ISynchronizer synchronizer = (ISynchronizer)Client.CreateObject(ServiceTypes.Synchronizer);

            if (synchronizer != null)
            {
                EventReceiver eventReceiver = EventReceiver.Get(synchronizer);
                // OnSynchronizerSubscribe casts its sender to ISynchronizer before registering for
                // new document sets.
                eventReceiver.Subscribe(new EventHandler(OnSynchronizerSubscribe));
                IDocumentSet lastDocumentSet = synchronizer.LastDocumentSet;
            }
        }

        private void OnSynchronizerPostDisposed(object sender, EventArgs args)
        {

            EventReceiver.Close();
            Client.GetObject(ServiceTypes.Synchronizer, new EventHandler(OnSynchronizer));
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~SynchronizerClient()
        {
            // Finalizer calls Dispose(false)
            Dispose(false);
        }


        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Dispose of all client resources.
            Dispose(true);
            // Suppress finalization since we just disposed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing">flag</param>
        protected virtual void Dispose(bool disposing)
        {
            // Release the event receivers for this client instance
            EventReceiver.Close(this);
            // Suppress finalization for this object since it
            // has already been disposed.
            GC.SuppressFinalize(this);
        }

        public void OnSynchronizer(Object sender, EventArgs args)
        {
            ISynchronizer synchronizer = (ISynchronizer)sender;
            EventReceiver eventReceiver = EventReceiver.Get(synchronizer);
            eventReceiver.Subscribe(new EventHandler(OnSynchronizerSubscribe));
            IDocumentSet lastDocumentSet = synchronizer.LastDocumentSet;
        }

        public void OnSynchronizerSubscribe(object sender, EventArgs args)
        {
            ISynchronizer synchronizer = (ISynchronizer)sender;

            EventReceiver eventReceiver = EventReceiver.Get(synchronizer);
            
            // Register for the new document set event of the synchronizer.
            eventReceiver.AddEvent((int)SynchronizerEvent.NewDocumentSet,new EventHandler(OnNewDocumentSet));
            
        }


        public void OnNewDocumentSet(object sender, EventArgs args)
        {
            ISynchronizer synchronizer = (ISynchronizer)sender;
            // The cast throws unless the event carries NewDocumentSetArgs.
            IDocumentSet  documentSet  = ((NewDocumentSetArgs)args).DocumentSet;

            // Register for events from the document set before it completes so
            // we know when it updates.
            EventReceiver eventReceiver = EventReceiver.Get(documentSet);
            // OnDocumentSetSubscribe then adds the update and completion handlers for this set.
            eventReceiver.Subscribe(new EventHandler(OnDocumentSetSubscribe));

        }

        public void OnDocumentSetSubscribe(object sender, EventArgs args)
        {
            IDocumentSet documentSet = (IDocumentSet)sender;

            // Register for events from the document set.
            EventReceiver eventReceiver = EventReceiver.Get(documentSet);

            // Register for the update event indicating that a document was received
            eventReceiver.AddEvent((int)DocumentSetEvent.Updated,new EventHandler(OnDocumentSetUpdated), true);

            // Register for the completed event from the document set so we know
            // when all documents have been processed.

            eventReceiver.AddEvent((int)DocumentSetEvent.Completed, 
            new EventHandler(OnDocumentSetCompleted), true);
        }

        public void OnDocumentSetUpdated(object sender, EventArgs args)
        {
            IDocumentSet documentSet = (IDocumentSet)sender;
        }

        public void OnDocumentSetCompleted(object sender, EventArgs args)
        {
            try
            {
                IDocumentSet documentSet = (IDocumentSet)sender;
                DocumentSetCompletionStatus documentSetCompletionStatus 
                    = ((DocumentSetCompletedArgs)args).Status;
                EventReceiver.Close(documentSet, this);	
                // Close with the instance (this) this client is associated with,
                // so only this client's handlers are removed.
                    
                // write training filename to file           
                if (documentSetCompletionStatus == DocumentSetCompletionStatus.Success)
                {
                    // CreateText replaces any earlier TrainingFiles.txt in the working directory.
                    // Updated documents are listed before new ones, and a batch with no documents
                    // leaves an empty file.
                    StreamWriter w = File.CreateText("TrainingFiles.txt");
                    for (int i = 0; i < documentSet.UpdatedDocuments.Length; i++)
                       w.WriteLine(documentSet.UpdatedDocuments[i]);
                    for (int i = 0; i < documentSet.NewDocuments.Length; i++)
                       w.WriteLine(documentSet.NewDocuments[i]);
                    w.Close();
                }           
               // This runs for every completion status, not only Completed, so Main returns after
               // any finished batch even when no file was written.
               m_waitHandle.Set();
              }
            catch (Exception e)
            {
                Debug.Assert (false, "failed to get documentSet : " + e.Message );
                m_waitHandle.Set();
            }
        }
    }

    class SynchHandler
    {
        [STAThread]
        private static void Main(string[] args)
        {

            // The handle starts unsignaled so WaitOne blocks until OnDocumentSetCompleted sets it.
            ManualResetEvent waitHandle = new ManualResetEvent (false);
            SynchronizerClient app = new SynchronizerClient(waitHandle);
            // The process lives only as long as this wait; all the work happens in the event
            // handlers.
            waitHandle.WaitOne();
        }
    }
}
