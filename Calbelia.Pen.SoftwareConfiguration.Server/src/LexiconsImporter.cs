using System;
using System.Threading;
using System.Windows.Forms;
using Calbelia.Diagnostics.Log;
using Calbelia.Pen;
using Calbelia.Pen.Lexicons;
using Calbelia.ApplicationInterfacers;
using Calbelia.ApplicationInterfacers.LexiconsApp;

namespace Calbelia.Pen.SoftwareConfiguration
{

	/// <summary>
	/// Lexicons importer object
	/// </summary>
	internal class LexiconsImporter : ILexiconsImporter
	{
		#region Constructors
		
		/// <summary>
		/// Lexicons importer constructor
		/// </summary>
		public LexiconsImporter(LexiconsImportWizardController controller)
		{
			m_controller = controller;
		}
		#endregion
		#region Constants

		private const string LexiconsImportThreadName = "LexiconsImport";
		#endregion
		#region Members

		/// <summary>
		/// Lexicons Import Wizard Controller
		/// </summary>
		private LexiconsImportWizardController m_controller;

		/// <summary>
		/// Application name
		/// </summary>
		private ApplicationName m_applicationName;

		/// <summary>
		/// Is running
		/// </summary>
		private bool m_running = false;

		/// <summary>
		/// Progress rate
		/// </summary>
		private float m_progressRate = 0.0f;

		/// <summary>
		/// Estimated remaining time in second
		/// </summary>
		private int m_estimatedTime = 0;

		/// <summary>
		/// Number of imported lexicons
		/// </summary>
		private int m_nbOfImportedRecords = 0;
		
		/// <summary>
		/// Number of lexicons to import
		/// </summary>
		private int m_nbOfRecordsToImport = 0;

		/// <summary>
		/// Total Number of imported lexicons 
		/// </summary>
		private int m_nbTotalOfImportedRecords = 0;

		/// <summary>
		/// Total Number of skipped lexicons 
		/// </summary>
		private int m_nbTotalOfSkippedRecords = 0;

		/// <summary>
		/// Total Number of imported words that are already handle
		/// by Pen InkDesktop application.
		/// </summary>
		private int m_nbTotalOfSkippedLexicons = 0;

		/// <summary>
		/// Thread in which lexicons importation occurs
		/// </summary>
		Thread m_lexiconsImportThread = null;

		/// <summary>
		/// Start time
		/// </summary>
		private DateTime                      m_startTime;

		#endregion
		#region Imports

		/// <summary>
		/// Is running
		/// </summary>
		public bool IsRunning
		{
			get 
			{
				return m_running;
			}
		}

		/// <summary>
		/// Start import lexicons
		/// </summary>
		/// <param name="applicationName">Name of the application</param>
	
		public void Start(ApplicationName applicationName)
		{
			// A second Start while an import runs is ignored, so the application name and thread
			// of the running import are never replaced.
			if (!IsRunning)
			{
				m_applicationName = applicationName;
				m_running = true;
				StartImport();
			}
		}

		/// <summary>
		/// Stop import lexicons
		/// </summary>
		public void Stop()
		{
			if (IsRunning)
			{
				StopImport();
			}
		}

		/// <summary>
		/// Start importing process.
		/// </summary>
		private void StartImport()
		{
			// The import runs on its own thread so the wizard stays responsive; it inherits the
			// caller's UI culture so messages shown from it use the same language.
			m_lexiconsImportThread = new Thread(new ThreadStart(DoImport));
			m_lexiconsImportThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
			m_lexiconsImportThread.Name = LexiconsImportThreadName;
			m_lexiconsImportThread.Start();
		}

		/// <summary>
		/// Do import.
		/// </summary>
		private void DoImport()
		{
			// Counters are reset on every run so figures from a previous import never leak into
			// the new progress reports.
			m_progressRate = 0.0f;
			m_estimatedTime = 0;
			m_nbOfImportedRecords = 0;
			m_nbOfRecordsToImport = 0;
			m_nbTotalOfImportedRecords = 0;
			m_nbTotalOfSkippedRecords = 0;
			m_nbTotalOfSkippedLexicons = 0;

			m_startTime = DateTime.Now;
			try
			{
				Import();
			}
			catch (Exception)
			{
				// A failed import ends the run; the finished report below is still sent.
			}

			// Clearing the flag before the last notification makes that report carry IsFinished =
			// true.
			m_running = false;
			NotifyImportProgress();
		}

		/// <summary>
		/// Stop the importation process.
		/// </summary>
		private void StopImport()
		{
			LexiconsManager lexiconManager = LexiconsManager.GetManager();
			IApplicationWrapper application = lexiconManager.ApplicationsManager[m_applicationName];

			// Only serializable wrappers can be aborted; for others the running flag is still
			// cleared and a finished report sent, while their import keeps going.
			if (application is ISerializableLexiconsAppWrapper)
			{
				(application as ISerializableLexiconsAppWrapper).AbortImport();
			}

			m_running = false;
			NotifyImportProgress();
		}

		/// <summary>
		/// Import lexicons.
		/// </summary>
		private void Import()
		{
			LexiconsManager lexiconManager = LexiconsManager.GetManager();
			IApplicationWrapper application = lexiconManager.ApplicationsManager[m_applicationName];
			
			// Handlers are attached before ImportLexicons so progress and error callbacks from the
			// first record are received.
			if (application is ISerializableLexiconsAppWrapper)
			{
				(application as ISerializableLexiconsAppWrapper).ImportHandler = new ImportEventHandler(OnImport);
				(application as ISerializableLexiconsAppWrapper).ErrorImportHandler = new ErrorImportEventHandler(OnImportError);
			}

			lexiconManager.ImportLexicons(m_applicationName);
		}

		/// <summary>
		/// Import event handler called by the ApplicationWrapper
		/// </summary>
		/// <param name="sender">Lexicons application</param>
		/// <param name="e">Import information</param>
		private void OnImport(object sender, ImportEventArgs e)
		{
			m_nbOfRecordsToImport = e.NbOfLexiconsToImport;
			m_nbOfImportedRecords = e.NbOfImportedLexicons;
			m_nbTotalOfImportedRecords = e.NbTotalOfImportedRecords;
			m_nbTotalOfSkippedRecords = e.NbTotalOfSkippedRecords;
			m_nbTotalOfSkippedLexicons = e.NbTotalOfSkippedLexicons;
			
			NotifyImportProgress();
		}

		/// <summary>
		/// Error import event handler called by the ApplicationWrapper
		/// </summary>
		/// <param name="sender">Lexicons application</param>
		/// <param name="e">Import information</param>
		/// <returns>Dialog result</returns>
		private DialogResult OnImportError(object sender, ErrorImportEventArgs e)
		{
			// An error from an unrecognised sender cannot be mapped to a program and is answered
			// with Abort.
			if (sender is ISerializableLexiconsAppWrapper)
			{
				return m_controller.ShowError((sender as ISerializableLexiconsAppWrapper).ApplicationName, e.Message, e.Details);
			}

			return DialogResult.Abort;
		}

		/// <summary>
		/// Notify import progress.
		/// </summary>
		private void NotifyImportProgress()
		{
			// Fraction done, 0 when the total is still unknown; 30 of 120 records gives 0.25.
			m_progressRate = m_nbOfRecordsToImport != 0 ? (float)m_nbOfImportedRecords/(float)m_nbOfRecordsToImport : 0.0f;

			TimeSpan length = DateTime.Now - m_startTime;
			// Remaining time is elapsed divided by rate minus elapsed; 20 s at 0.25 gives 80 - 20
			// = 60 s. It stays 0 until some progress is made, avoiding division by zero.
			m_estimatedTime = (m_progressRate != 0.0f) ? Convert.ToInt32(Convert.ToSingle(length.TotalSeconds) / m_progressRate) - Convert.ToInt32(length.TotalSeconds) : 0;

			m_controller.ImportProgress(new ImportProgressArgs(m_progressRate, m_estimatedTime, !IsRunning, m_nbTotalOfImportedRecords, m_nbTotalOfSkippedRecords, m_nbTotalOfSkippedLexicons));
		}

		#endregion
	}
}
