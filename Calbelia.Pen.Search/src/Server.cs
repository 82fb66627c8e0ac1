/*
 * Holds the search configuration and runs the search. The folder is stored here, while the
 * criteria, pattern and recursion flag live in the Visitor. With a progress handler, Start works
 * on background threads. When ExploreFirst is set, an Explorer thread scans the disk to build the
 * folder tree and count files, and its completion event starts a Visitor thread; otherwise the
 * documents already in the tree are counted and visiting starts at once. Without a handler, the
 * whole search runs on the caller's thread. m_state tracks Idle, Exploring or Visiting, and
 * m_finishedEvent lets Stop wait for the visitor to finish.
 */
using System;
using Calbelia.Pen.Ink.HandwrittenData;
using System.IO;
using System.Collections;
using System.Threading;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.Search
{
	/// <summary>
	/// Server
	/// </summary>
	internal class Server : IConfiguration, IExecution
	{	    
		const string ExplorerThreadName = "Explorer";
		const string VisitorThreadName = "Visitor";

		#region event & delegate
		/// <summary>
		/// Set only for asynchronous exploring, where DoExplore raises it on the explorer thread to
		/// chain into StartVisiting. It is cleared before synchronous exploring so a handler left
		/// from an earlier run does not also start a visit.
		/// </summary>
		event EventHandler m_exploredHandler = null;
		#endregion

		#region member data
		IFolder m_folder = null;
		bool m_exploreFirst = false;
		/// <summary>
		/// Number of documents the visitor expects. It is filled by Explore or CountDocuments and
		/// serves as the denominator of the progress rate.
		/// </summary>
		int m_nbOfDocsToVisit = 0;
		Visitor m_visitor = new Visitor();
		ModelType m_loadingModel = ModelType.Optimized;// which model for loading documents to visit

		enum StateType { Idle, Exploring, Visiting }
		StateType m_state = StateType.Idle;
		Thread m_explorerThread = null;
		Thread m_visitorThread = null;
		ProgressEventHandler m_progressHandler = null;

		/// <summary>
		/// DoVisit signals it when a handler is set, and Stop waits on it after asking the visitor
		/// to stop. Start resets it so a signal from a previous run cannot release Stop early.
		/// </summary>
		AutoResetEvent m_finishedEvent = new AutoResetEvent(false);
		#endregion
		#region Public API
		// fields
		/// <summary>
		/// Gets the found items.
		/// </summary>
		public ArrayList Results
		{
			get {return m_visitor.Results;}
		}
		/// <summary>
		/// Specifies whether to use the abstract or the optimized version of the Page model (when loading of each document).
		/// </summary>
		public ModelType LoadingModel
		{
			get {return m_loadingModel;}
			set {m_loadingModel = value;}
		}
		/// <summary>
		/// Specifies whether exploring to count the number of documents of the folder
		/// before starting the visitor.
		/// </summary>
		public bool ExploreFirst
		{
			get {return m_exploreFirst;}
			set {m_exploreFirst = value;}
		}
		// Configuration
		string IConfiguration.ShortFileNamePattern
		{
			get {return m_visitor.ShortFileNamePattern;}
			set {m_visitor.ShortFileNamePattern = value;}
		}
		bool IConfiguration.IsRecursive
		{
			get {return m_visitor.IsRecursive;}
			set {m_visitor.IsRecursive = value;}
		}
		IFolder IConfiguration.Folder
		{
			get {return m_folder;}
			set
			{
				m_folder = value;
				// Assigning a folder treats it as already populated, so Start will count its
				// documents instead of scanning the disk. A caller that wants exploration must set
				// ExploreFirst after setting the folder.
				this.ExploreFirst = false;
			}
		}
		void IConfiguration.Add(ICriterion criterion)
		{
			m_visitor.Add(criterion);
		}
		void IConfiguration.Clear()
		{
			m_visitor.ClearCriteria();
		}
		// Appli
		ProgressEventHandler IExecution.ProgressHandler
		{
			get {return m_progressHandler;}
			set {m_progressHandler = value;}
		}
		// IExecution
		void IExecution.Start()
		{
			// Precondition: the server must be idle, with no exploring or visiting in progress.
			Require.IsTrue(!((IExecution)this).IsRunning);
			m_visitor.ClearResults();
			m_finishedEvent.Reset();
			// A progress handler selects the threaded path. Without one, Start returns only when
			// the search is done.
			if (((IExecution)this).ProgressHandler != null)
			{
				if (this.ExploreFirst)
				{
					StartExploring();
				}
				else
				{
					m_nbOfDocsToVisit = this.CountDocuments(((IConfiguration)this).Folder, ((IConfiguration)this).IsRecursive);
					StartVisiting();
				}
			}
			else
			{
				if (this.ExploreFirst)
				{
					m_exploredHandler = null;
					DoExplore();
				}
				DoVisit();
			}
		}
		void StartExploring()
		{
			m_state = StateType.Exploring;
			m_exploredHandler = new EventHandler(OnExplored);
			m_explorerThread = new Thread(new ThreadStart(this.DoExplore));
			// Copies the caller's UI culture so that culture-dependent resources on the worker
			// thread match the caller's.
			m_explorerThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
			m_explorerThread.Name = ExplorerThreadName;
			m_explorerThread.Start();
		}
		void OnExplored(object sender, EventArgs e)
		{
			StartVisiting();
		}
		void StartVisiting()
		{
			m_state = StateType.Visiting;
			m_visitor.NbOfDocsToVisit = m_nbOfDocsToVisit;
			m_visitor.ProgressHandler = ((IExecution)this).ProgressHandler;
			((IExecution)this).ProgressHandler (this, new ProgressEventArgs (0, 0, false, 0));
			// With zero documents, no thread is started. The handler immediately gets a finished
			// notification at rate 1, and the state returns to Idle.
			if (m_visitor.NbOfDocsToVisit > 0)
			{
				m_visitorThread = new Thread(new ThreadStart(this.DoVisit));
				m_visitorThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
				m_visitorThread.Name = VisitorThreadName;
				m_visitorThread.Start();
			}
			else
			{
				((IExecution)this).ProgressHandler.Invoke(this, new ProgressEventArgs(1, 0, true, 0));
				m_state = StateType.Idle;
			}
		}
		/// <summary>
		/// Counts documents already attached to the tree, recursing only when asked. For example, 3
		/// in the root plus 2 and 0 in two subfolders gives 5.
		/// </summary>
		int CountDocuments(IFolder folder, bool includeSubfolders)
		{
			int count = folder.Documents.Length;
			if (includeSubfolders)
				foreach (IFolder subfolder in folder.Folders)
					count += this.CountDocuments(subfolder, includeSubfolders);
			return count;
		}
		bool IExecution.IsRunning
		{
			get {return (m_state != StateType.Idle);}
		}
		void IExecution.Stop()
		{
			if (((IExecution)this).IsRunning)
			{
				if (m_state == StateType.Exploring)
				{
					// Exploration has no partial results, so the thread is aborted and the handler
					// is told the search finished at rate 0.
					m_explorerThread.Abort();
					((IExecution)this).ProgressHandler.Invoke(this, new ProgressEventArgs(0, 0, true, 0));
					m_state = StateType.Idle;
				}
				else
				{
					// The visitor checks the flag per document, so the current document completes
					// before DoVisit signals m_finishedEvent and Stop returns.
					m_visitor.StopIsRequested = true;
					m_finishedEvent.WaitOne();
				}
			}
		}
		#endregion

		#region Search Algorithm
		/// <summary>
		/// Runs the visitor over the whole tree. StartTime feeds the visitor's remaining-time
		/// estimate. The state goes back to Idle before the final notification, which reports
		/// IsFinished with the result count.
		/// </summary>
		protected void DoVisit()
		{
			m_visitor.StartTime = DateTime.Now;
			m_folder.Accept(m_visitor);
			m_state = StateType.Idle;
			if (((IExecution)this).ProgressHandler != null)
			{
				((IExecution)this).ProgressHandler.Invoke(this, new ProgressEventArgs(m_visitor.ProgressRate, 0, true, m_visitor.Results.Count));
				m_finishedEvent.Set();
			}
		}
		private void DoExplore()
		{
			// Reset because Explore increments the counter once for each file it adds.
			m_nbOfDocsToVisit = 0;
			this.Explore(((IConfiguration)this).Folder);
			// The folder is now populated, so a later Start only counts its documents.
			m_exploreFirst = false;
			if (m_exploredHandler != null) m_exploredHandler(this, EventArgs.Empty);
		}
		void Explore(IFolder folder)
		{
			DirectoryInfo dirInfo = new DirectoryInfo(folder.FullName);
			// An excluded directory adds no files, but its subdirectories are still listed, and
			// each of them is checked with SearchIn on its own.
			if (SearchIn(dirInfo.FullName))
			{
				FileInfo [] files;
				try
				{
					// Only files matching the short-name pattern are added. An unreadable
					// directory contributes nothing instead of ending the scan.
					files = dirInfo.GetFiles(((IConfiguration)this).ShortFileNamePattern);
				}
				catch (UnauthorizedAccessException)
				{
					files = new FileInfo[0];
				}
				foreach (FileInfo file in files)
				{
					// Each matched file becomes an unloaded document in the tree and counts toward
					// m_nbOfDocsToVisit.
					IDocument doc = Factory.CreateDocument(file.Name);
					folder.AddDocument(doc);
					m_nbOfDocsToVisit ++;
				}
			}
			if (((IConfiguration)this).IsRecursive)
			{
				DirectoryInfo [] folders;
				try
				{
					folders = dirInfo.GetDirectories();
				}
				catch (UnauthorizedAccessException)
				{
					folders = new DirectoryInfo[0];
				}
				foreach (DirectoryInfo subfolder in folders)
				{
					if (SearchIn(subfolder.FullName))
					{
						// Subfolders must pass SearchIn before they are created, so excluded
						// branches are neither added to the tree nor descended into.
						IFolder fol = Factory.CreateFolder(subfolder.Name);
						folder.AddFolder(fol);
						Explore(fol);
					}
				}
			}
		}
		/// <summary>
		/// Returns false if dirName is under a folder that must not been searched in.
		/// </summary>
		private bool SearchIn(string dirName)
		{
			// Only criteria whose exact type is NotInFolderAndSubfoldersCriterion are considered.
			// A non-null PathServices.Diff between the directory and the excluded path marks the
			// directory as excluded.
			foreach (ICriterion criterion in m_visitor.Criteria)
			{
				if (criterion.GetType() == typeof(NotInFolderAndSubfoldersCriterion))
				{
					string relativePath = Calbelia.IO.PathServices.Diff(dirName, ((NotInFolderAndSubfoldersCriterion)criterion).DirectoryPath);
					if (relativePath != null)
						return false;
				}
			}
			return true;
		}
		#endregion
	}
}
