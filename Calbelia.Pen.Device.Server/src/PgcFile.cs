/*
 * Presents a PGC file on disk as a synchronizable pen source. Nothing is opened in the
 * constructor. The first use of Parser opens the file, and the first use of AssociatedPen reads
 * the pen id from it and registers that pen with the engine's PenManager. Download reports
 * started, runs the page list (a local copy through the PGC platform's LPLS handler, then
 * DownloadPads and NotifySubscribers) and reports done in a finally block. Commit only raises the
 * stroke-deletion events, and only in DeleteOnSynchronize mode. Rollback and Complete do nothing.
 */
using System;
using System.IO;
using Evmetix;
using Calbelia;
using Calbelia.Diagnostics;
using Calbelia.IO;
using Calbelia.Pen.Lpls;
using Calbelia.Pen.Lpls.DockingEngine;

using EventArgs		= System.EventArgs;
using NonSerialized	= System.NonSerializedAttribute;
using Platform		= Calbelia.Pen.Lpls.Platform;

namespace Calbelia.Pen.Device.Server
{
	/// <summary>
	/// Manages pen communication with the pgc file
	/// </summary>
	internal class PgcFile: Synchronizable, IPgcFile
	{
		#region INTERNAL METHODS

		/// <summary>
		/// Only stores its arguments. A missing or unreadable path surfaces later, when Parser is
		/// first used.
		/// </summary>
		public PgcFile(string pgcPath, SynchronizeWhen synchronizeWhen, TransferMode transferMode)
		{
			m_path				= pgcPath;
			m_synchronizeWhen	= synchronizeWhen;
			m_transferMode		= transferMode;
		}

		/// <summary>
		/// Gets the pen associated with this file
		/// </summary>
		public override IPen AssociatedPen
		{
			get
			{
				// The first access here opens the file and adds the pen to the PenManager.
				EnsurePen();
				return m_pen;
			}
		}
		
		public override string Id
		{
			// Lowercased so that ids compare without regard to case. The Synchronizer finds
			// existing queue items by Id, so "C:\A.pgc" and "c:\a.pgc" are treated as the same
			// item.
			get {return m_path.ToLower();}
		}

		public override PlatformId PlatformId
		{
			get {return PlatformId.MagellanPgcFile;}
		}

		public override string FriendlyName
		{
			get {return Path.GetFileNameWithoutExtension(m_path);}
		}

		public override bool HasNetworkServiceSupport
		{
			get {return false;}
		}

		public override bool IsReadyToSynchronize
		{
			// Always true, so Synchronizer.DoStart never skips a PGC file for not being ready.
			get {return true;}
		}

		public override bool HasSomethingToSynchronize
		{
			get {return true;}
		}

		public override SynchronizeWhen SynchronizeWhen
		{
			get {return m_synchronizeWhen;}
		}

		public override TransferMode TransferMode
		{
			get {return m_transferMode;}
		}

		public override DateTime LastDownloadedDocumentTime
		{
			// Both time properties pass through to the associated pen, so reading them opens the
			// file.
			get {return this.AssociatedPen.LastDownloadedDocumentTime;}
			set {this.AssociatedPen.LastDownloadedDocumentTime = value;}
		}

		public override DateTime LastSynchronizationTime
		{
			get {return this.AssociatedPen.LastSynchronizationTime;}
			// The setter goes through the concrete Pen type.
			set {(this.AssociatedPen as Pen).LastSynchronizationTime = value;}
		}
		
		internal override Synchronization CreateSynchronization()
		{
			return new PgcFileSynchronization(this);
		}
		
		internal override void Download(Synchronization synch)
		{
			// Download started and done are paired by the finally block, even when the page list
			// throws.
			synch.OnDownloadStarted(null);

			try
			{
				SynchronizePageList(synch);
			}
			finally
			{
				synch.OnDownloadDone();
			}
		}

		internal override void Commit(Synchronization synch)
		{
			// Commit has no other work, because the data was already copied during Download.
			DeleteStrokes(synch);
		}

		internal override void Rollback(Synchronization synch)
		{
		}

		internal override void Complete(Synchronization synch, bool isCurrent)
		{
		}

		#endregion
		#region PRIVATE INTERFACE
		
		private PgcFileParser Parser
		{
			get
			{
				EnsureParser();
				return m_parser;
			}
		}

		private IController LplsController
		{
			// Looks up the LPLS controller registered for this object's PlatformId.
			get {return Platform.Instance[this.PlatformId];}
		}
		
		/// <summary>
		/// Creates the pgc file parser
		/// </summary>
		private void EnsureParser()
		{
			if (m_parser == null)
			{
				// Opens the file read-only and lets other readers share it. The parser keeps the
				// stream, and m_parser caches the parser, so the file is opened at most once per
				// instance.
				FileStream fs = new FileStream(m_path, FileMode.Open, FileAccess.Read, FileShare.Read);
				m_parser = new PgcFileParser(fs);
			}
		}
		
		/// <summary>
		/// Gets the pen's properties and adds it to the pen manager
		/// </summary>
		private void EnsurePen()
		{
			if (m_pen == null)
			{
				// The pen id comes from the file's own properties, so the pen is known only after
				// parsing.
				string penId = (string)Parser.Properties.PenId;
				
				PenManager manager = Engine.PenManager as PenManager;
				// The pen returned by AddPen is cached in m_pen, so it is added only once per
				// instance.
				m_pen = manager.AddPen(penId);
			}
		}

		private void SynchronizePageList(Synchronization synch)
		{
			Log.MethodEntry();
			
			// When the local service is disabled, no page-list events are raised, but Download
			// still reports started and done.
			if (!LocalServiceEnabled)
				return;

			try
			{
				synch.OnPageListStarted(null);

				// Order matters: the local copy runs before DownloadPads, and subscribers are
				// notified last.
				LocalCopy(synch);
				synch.DownloadPads();
				synch.NotifySubscribers();
			}
			finally
			{
				synch.OnPageListDone();
			}
		}

		private void LocalCopy(Synchronization synch)
		{
			Log.MethodEntry();
			
			IDataHandler lpls = null;
			
			// Progress is reported as 0 here. This class raises no further progress updates while
			// the handler runs.
			synch.OnLocalCopyStarted(0);
			try
			{
				IPgcHandler handler = LplsController.PgcHandler;
				lpls = handler.HandlePgc(Parser.Content);
			}
			catch (Exception e)
			{
				// Reports the failure code before rethrowing so listeners see local copy done
				// either way (a file with no PGC data throws from its parser).
				synch.OnLocalCopyDone(lpls, Pen.LplsErrorFromException(e));
				throw;
			}
			// Reached only when HandlePgc did not throw, so Success is reported at most once.
			synch.OnLocalCopyDone(lpls, ErrorCode.Success);
		}

		private void DeleteStrokes(Synchronization synch)
		{
			Log.MethodEntry();
			
			// Erase strokes on delete
			//
			if (TransferMode != TransferMode.DeleteOnSynchronize)
				return;
			
			// The started and deleted events are still raised as a pair, although nothing is
			// removed from the file itself.
			try
			{
				synch.OnStrokesDeleting();

				// Now, the strokes in the file are deleted
				// So, nothing left to do
				//
			}
			finally
			{
				synch.OnStrokesDeleted();
			}
		}

		#endregion PRIVATE INTERFACE

		#region	PRIVATE DATA

		[@NonSerialized] private static Calbelia.Diagnostics.Log.Log	Log = new Calbelia.Diagnostics.Log.Log();
				/// <summary>
				/// m_parser and m_pen start as null and are filled on first use. The other fields
				/// are fixed by the constructor.
				/// </summary>
				private string					m_path;
				private PgcFileParser			m_parser;
				private Pen						m_pen;
				private SynchronizeWhen			m_synchronizeWhen;
				private TransferMode			m_transferMode;

		#endregion PRIVATE DATA
	}
}
