/*
 * Visits each document in a folder tree and keeps it as a ResultItem when its file name matches
 * the pattern and every criterion accepts it. Documents are loaded from disk only when they have
 * no pages yet. Server sets NbOfDocsToVisit, StartTime and ProgressHandler before calling the
 * folder's Accept, and ClearResults resets per-run state. Progress with a remaining-time estimate
 * is reported every ProgressNotificationPeriod documents. Once StopIsRequested is set, the
 * remaining visits do nothing.
 */
using System;
using Calbelia.Pen.Ink.HandwrittenData;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;

namespace Calbelia.Pen.Search
{
	internal class Visitor : RepositoryItemVisitor
	{
		public static readonly string DefaultNamePattern = Calbelia.Pen.Resources.PenFileWildCard;
		#region Member Data
		private const int DEFAULT_PROGRESS_NOTIFICATION_PERIOD = 10;
		private const int FOUND_DOCUMENT_LIST_INITIAL_CAPACITY = 50;
		private int m_nbOfDocsToVisit;
		private DateTime m_startTime;
		/// <summary>
		/// Incremented in finally for each document visited before a stop, including documents that
		/// fail or don't match. This lets progress reach the expected count.
		/// </summary>
		private int m_nbOfVisitedDocs;	// useful for progress notification
		private int m_progressNotificationPeriod = DEFAULT_PROGRESS_NOTIFICATION_PERIOD;
		private ArrayList /* of ResultItem */ m_results = new ArrayList(FOUND_DOCUMENT_LIST_INITIAL_CAPACITY);
		private ProgressEventHandler m_progressHandler = null;
		private ArrayList /* of ICriterion */ m_criteria = new ArrayList();
		private string m_fileNamePattern = DefaultNamePattern;
		#endregion

		#region constructor
		public Visitor()
		{
			m_startTime = DateTime.MinValue;
		}
		#endregion
		#region Public API

		public ArrayList Criteria
		{
			get {return m_criteria;}
		}
		public int NbOfDocsToVisit
		{
			get {return m_nbOfDocsToVisit;}
			set {m_nbOfDocsToVisit = value;}
		}
		/// <summary>
		/// Specifies the pattern of Short File Name of the documents to be visited.
		/// Example 1: *.pen
		/// Example 2: *Meeting*.Pen
		/// </summary>
		public string ShortFileNamePattern
		{
			get {return m_fileNamePattern;}
			set {m_fileNamePattern = value;}
		}

		/// <summary>
		/// The progress will be notified every 'progressNotificationPeriod' documents.
		/// </summary>
		public int ProgressNotificationPeriod
		{
			get {return m_progressNotificationPeriod;}
			set { m_progressNotificationPeriod = value;}
		}
		/// <summary>
		/// The list of found documents.
		/// </summary>
		public ArrayList Results
		{
			get {return m_results;}
		}
		/// <summary>
		/// Gets the number of already visited documents.
		/// </summary>
		public int NbOfVisitedDocs
		{
			get {return m_nbOfVisitedDocs;}
		}
		/// <summary>
		/// Gets the progress rate.
		/// </summary>
		public float ProgressRate
		{
			// For example, 30 visited of 120 gives 0.25. With NbOfDocsToVisit at zero, the float
			// division gives NaN or infinity instead of throwing.
			get {return (float) NbOfVisitedDocs / (float) NbOfDocsToVisit;}
		}
		/// <summary>
		/// Gets or sets the start time.
		/// </summary>
		public DateTime StartTime
		{
			get {return m_startTime;}
			set {m_startTime = value;}
		}

		public ProgressEventHandler ProgressHandler
		{
			get { return m_progressHandler; }
			set{ m_progressHandler = value;}
		}
		#endregion

		#region Configuration
		public void Add(ICriterion criterion)
		{
			m_criteria.Add(criterion);
		}
		public void ClearCriteria()
		{
			m_criteria.Clear();
			// Clearing the criteria also restores the default pattern and turns recursion off, so
			// a new configuration starts from defaults.
			m_fileNamePattern = DefaultNamePattern;
			base.IsRecursive = false;
		}
		public void ClearResults()
		{
			this.Results.Clear();
			m_nbOfVisitedDocs = 0;
			base.StopIsRequested = false;
			// MinValue means no start time, which disables the remaining-time estimate until
			// DoVisit sets the time.
			this.StartTime = DateTime.MinValue;
		}
		#endregion
		#region IRepositoryItemVisitor's Methods
		/// <summary>
		/// The repository and folders need no work; only documents are tested.
		/// </summary>
		public override void VisitRepository(IRepository rep)
		{
		}
		public override void VisitFolder(IFolder folder)
		{
		}
		public override void VisitDocument(IDocument doc)
		{
			if (!base.StopIsRequested)
			{
				bool allCriteriaSatisfiedByTheDoc = true;
				try
				{
					FileInfo fileInfo = new FileInfo(doc.FullName);
					// comparaison sans prendre en compte les majuscules et minuscules,
					// pour palier la bizarrerie de Microsoft :
					Regex regex = Calbelia.IO.PathServices.Wildcard2Regex(ShortFileNamePattern);
					// Documents whose names don't match are not loaded, but they still count as
					// visited.
					if (regex.Match(fileInfo.Name).Success)
					{
						// An empty page list is taken to mean the document is not loaded yet, so
						// it is read using its own model.
						if (doc.Pages.Count == 0)	// document non chargé
						{
							IDocumentSerialization docSerializer = DocumentSerializerFactory.Create();
							docSerializer.Load(doc, doc.Model);
						}
						foreach (ICriterion criterion in m_criteria)
						{
							// Criteria are combined with AND, and the first rejection ends
							// evaluation.
							if (!criterion.IsSatisfiedBy(doc))
							{
								allCriteriaSatisfiedByTheDoc = false;
								break;
							}
						}
						// AJOUTER doc à résultat
						if (allCriteriaSatisfiedByTheDoc)
						{
							float confidence = ContainingTextCriterion.ConfidenceMax;
							foreach (ICriterion criterion in m_criteria)
							{
								// Confidence starts at ConfidenceMax and is multiplied by the
								// Confidence of each text or keyword criterion. For example, 0.8
								// and 0.5 give ConfidenceMax × 0.4.
								if (criterion.GetType() == typeof(ContainingTextCriterion)
									|| criterion.GetType() == typeof(ContainingKeywordCriterion))
									confidence *= ((ContainingTextCriterion)criterion).Confidence;
							}
							ResultItem item = new ResultItem(doc, new ResultItemData(confidence));
							this.Results.Add(item);
						}
					}
					// APPELER le callback
					if (this.ProgressHandler != null
						&& (m_nbOfVisitedDocs + 1) % this.ProgressNotificationPeriod == 0)
					{
						// Uses m_nbOfVisitedDocs + 1 because the counter is only increased in
						// finally. With a period of 10, the 10th, 20th and later documents notify.
						float progressRate = this.ProgressRate;
						int estimatedTime = 0;
						if (this.StartTime != DateTime.MinValue)
						{
							TimeSpan timeUsed = System.DateTime.Now - this.StartTime;
							// Projected total time minus elapsed time. For example, 20 s elapsed
							// at rate 0.25 gives 80 − 20 = 60 s remaining.
							estimatedTime = System.Convert.ToInt32(System.Convert.ToSingle(timeUsed.TotalSeconds) / progressRate)
								- System.Convert.ToInt32(timeUsed.TotalSeconds);
						}
						this.ProgressHandler.Invoke(this, new ProgressEventArgs(progressRate, estimatedTime, false, this.Results.Count));
					}
				}
				catch(Ink.Sdk.PenFileLoadException x)
				{
					// Load and criterion failures are logged and the document is skipped, so one
					// bad file does not end the search.
					t.Error("Could not load file '" + doc.FullName + "': " + (x.InnerException != null ? x.InnerException.Message : x.Message));
				}
				catch(Exception x)
				{
					t.Error("Could not load file: '" + doc.FullName + "'" + (x.InnerException != null ? x.InnerException.Message : x.Message));
				}
				finally
				{
					m_nbOfVisitedDocs ++;
				}
			}
		}
		protected static Calbelia.Diagnostics.Log.Log t = new Calbelia.Diagnostics.Log.Log();
		#endregion
	}
}
