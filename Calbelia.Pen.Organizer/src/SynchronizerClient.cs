/*
 * Passes a Synchronizer's download progress to a download controller. Start asks
 * Synchronizer.Create for a synchronizer; OnSynchronizer reports its LastDocumentSet and
 * subscribes, and once subscription is confirmed each new document set is subscribed in turn. A
 * set's Updated, DocumentCompleted and Completed events reach the controller as DownloadStarted,
 * DownloadCompleted and DownloadFinished. When the synchronizer is disposed, Synchronizer.Get is
 * called with the same OnSynchronizer handler, so the chain begins again. Dispose and Stop close
 * this client's EventReceiver, and ReStart is Stop followed by Start.
 */
using System;
using System.Windows.Forms;
using Calbelia.Runtime;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.DesignByContract;

using Calbelia.Pen.Ink.Download;
using Calbelia.Runtime.Remoting;



namespace Calbelia.Pen.Organizer
{
	/// <summary>
	/// Summary description for SynchronizerClient.
	/// </summary>
	public class SynchronizerClient : ISynchronizerClient
	{
		[NonSerialized]
		private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();

		#region  Members
		/// <summary>
		/// Set only by the constructor; Start and OnDocumentSetSubscribe cast its View to Control,
		/// so a View of another type makes those casts throw.
		/// </summary>
		private IDownload m_controller = null;
		#endregion
		#region  Contructor / Destructor
		public SynchronizerClient(IDownload controller)
		{
			Controller = controller;
		}

		~SynchronizerClient()
		{
			Dispose(false);
		}
		#endregion

		#region Methods
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Gets called on destruction, including disposal
		/// </summary>
		/// <param name="disposing">true if called on disposal</param>
		protected virtual void Dispose(bool disposing)
		{
			// unregister from any deleagte
			EventReceiver.Close(this);	
		}

		/// <summary>
		/// Starts a Synchronizer.
		/// </summary>
		public void Start()
		{
			// The view cast runs before Create, so a View that is not a Control throws
			// InvalidCastException and no synchronizer is requested.
			Synchronizer.Create(new EventHandler(OnSynchronizer), (Control) m_controller.View);
		}

		public void Stop()
		{
			// Dispose also calls GC.SuppressFinalize, so after Stop or ReStart the finalizer does
			// not run for this object.
			Dispose();
		}

		public void ReStart()
		{
			Stop();
			Start();
		}

		/// <param name="documentSet">Download iteration to process.</param>
		private void SendDocumentSet(IDocumentSet documentSet)
		{
			Require.IsNotNull(documentSet, "documentSet");
			Controller.LastDownload(documentSet.NewDocuments,
				documentSet.UpdatedDocuments,
				documentSet.FailedDocuments);
		}
		#endregion

		#region  Properties
		protected IDownload Controller
		{
			get { return m_controller; }
			set { m_controller = value; }
		}
		#endregion
		
		#region  Event Handlers (namespace: Calbelia.Pen.Ink.Download)
		#region  ISynchronizer
		/// <summary>
		///	Client is subscribed to all events from a Synchronizer.
		/// </summary>
		/// <param name="sender">IDownload EventReceiver.</param>
		/// <param name="args">No arguments.</param>
		private void OnSynchronizer(object sender, EventArgs args)
		{
			Log.MethodEntry();
	
			// The sender is taken as the synchronizer; any other type makes the cast throw.
			ISynchronizer _synchronizer = (ISynchronizer) sender;
			// The previous download's result is reported before subscribing to new sets. A null
			// LastDocumentSet is not reported, and the subscription below still happens.
			IDocumentSet _lastDocumentSet = _synchronizer.LastDocumentSet;
			if (_lastDocumentSet != null)
				SendDocumentSet(_lastDocumentSet);

			// register to post-subscription events
			EventReceiver.Get(_synchronizer).Subscribe(new EventHandler(OnSynchronizerSubscribe), true );
		}

		public void OnSynchronizerSubscribe(object sender, EventArgs args)
		{
			ISynchronizer _synchronizer = (ISynchronizer) sender;
			EventReceiver _receiver = EventReceiver.Get(_synchronizer);
			// Handlers for new document sets and for disposal are only attached once the
			// subscription reports back here.
			_receiver.SubscribeEvent((int) SynchronizerEvent.NewDocumentSet, new EventHandler(OnNewDocumentSet));
			_receiver.AddEvent((int) EventSenderEvent.Disposed, new EventHandler(OnSynchronizerDisposed));
		}

		/// <summary>
		/// Calling Synchronizer.Get with OnSynchronizer means a replacement synchronizer again has
		/// its LastDocumentSet reported and is subscribed.
		/// </summary>
		private void OnSynchronizerDisposed(object sender, EventArgs args)
		{
			//In case organizer is down while Syncrhonizer is created.
			//
			Synchronizer.Get(new EventHandler(OnSynchronizer));
		}

		public void OnNewDocumentSet(object sender, EventArgs args)
		{
			Log.MethodEntry();

			ISynchronizer _synchronizer = (ISynchronizer) sender;
			// The args must be NewDocumentSetArgs; any other type makes this cast throw.
			IDocumentSet _documentSet = ((NewDocumentSetArgs) args).DocumentSet;

			// The set's own events are attached in OnDocumentSetSubscribe once this subscription
			// reports back.
			EventReceiver.Get(_documentSet).Subscribe(new EventHandler(OnDocumentSetSubscribe)
				);
		}
		#endregion
		#region  IDocumentSet
		public void OnDocumentSetSubscribe(object sender, EventArgs args)
		{
			IDocumentSet _documentSet = (IDocumentSet) sender;
			EventReceiver _receiver = EventReceiver.Get(_documentSet);
			// All three set events are subscribed with the same true flag and the controller's
			// view as a Control.
			_receiver.SubscribeEvent((int) DocumentSetEvent.Updated, new EventHandler(OnDocumentSetUpdated),
				true, (Control) m_controller.View);
			_receiver.SubscribeEvent((int) DocumentSetEvent.DocumentCompleted, new EventHandler(OnDocumentCompleted),
				true, (Control) m_controller.View);
			_receiver.SubscribeEvent((int) DocumentSetEvent.Completed, new EventHandler(OnDocumentSetCompleted), 
				true, (Control) m_controller.View);
		}

		public void OnDocumentSetUpdated(object sender, EventArgs args)
		{
			Log.MethodEntry();

			IDocumentSet _documentSet = (IDocumentSet) sender;
			// Only new and updated documents are passed here; failures are reported per document
			// and when the set completes.
			Controller.DownloadStarted(_documentSet.NewDocuments,
				_documentSet.UpdatedDocuments);
		}

		/// <summary>
		/// Called when a document is done downloading.
		/// </summary>
		/// <param name="sender">The document set.</param>
		public void OnDocumentCompleted(object sender, EventArgs args)
		{
			Log.MethodEntry();

			IDocumentSet _documentSet = (IDocumentSet) sender;
			// A completed document counts as succeeded when its path is absent from
			// FailedDocuments: with FailedDocuments holding "a", path "b" reports true and path
			// "a" reports false.
			System.Collections.ArrayList _failedDocumentNames = new System.Collections.ArrayList(_documentSet.FailedDocuments);
			string _documentName = ((DocumentCompletedArgs) args).DocumentPath;
			Controller.DownloadCompleted(_documentName, !_failedDocumentNames.Contains(_documentName));

		}

		public void OnDocumentSetCompleted(object sender, EventArgs args)
		{
			try
			{
				Log.MethodEntry();
			
				IDocumentSet _documentSet = (IDocumentSet) sender;
				DocumentSetCompletionStatus _status = ((DocumentSetCompletedArgs) args).Status;

				// With the mock synchronizer configured, the set's receiver is left open.
				if (!Configuration.UseMockSynchronizer)
					EventReceiver.Close(_documentSet, this);

				// Any exception in this block, such as a wrong args type or a failing controller
				// call, is logged below and not rethrown.
				Controller.DownloadFinished(_documentSet.NewDocuments,
					_documentSet.UpdatedDocuments,
					_documentSet.FailedDocuments);
			}
			catch(Exception e)
			{
				string msg = "failed to get documentSet : " + e.Message;

				Log.Error(msg);
			}
		}
		#endregion
		#endregion
	}
}
