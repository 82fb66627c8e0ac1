using System;

namespace Calbelia.Pen.SoftwareConfiguration
{
	/// <summary>
	/// Lexicons import progress event arguments
	/// </summary>
	public class ImportProgressArgs
	{
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="progressRate">Progress rate (in [0..1]).</param>
		/// <param name="estimatedRemainingTimeInSec">Estimated remains time (in second).</param>
		/// <param name="isFinished">True if import has finished.</param>
		/// <param name="importedRecordsCount">Number of imported lexicons.</param>
		/// <param name="skippedRecordsCount">Number of skipped lexicons.</param>
		/// <param name="skippedLexiconsCount">Number of imported words that are already handle by Pen InkDesktop application.</param>
		public ImportProgressArgs(float progressRate, int estimatedRemainingTimeInSec, bool isFinished, int importedRecordsCount, int skippedRecordsCount, int skippedLexiconsCount)
		{
			// Instances are immutable snapshots, one per progress notification, so the view may
			// keep one without it changing underneath.
			m_progressRate                = progressRate;
			m_estimatedRemainingTimeInSec = estimatedRemainingTimeInSec;
			m_isFinished                  = isFinished;
			m_importedRecordsCount        = importedRecordsCount;
			m_skippedRecordsCount         = skippedRecordsCount;
			m_skippedLexiconsCount        = skippedLexiconsCount;
		}

		#endregion
		#region Members
		
		/// <summary>
		/// Progress rate
		/// </summary>
		private readonly float m_progressRate                 = 0;
		
		/// <summary>
		/// Estimated remaining time in second
		/// </summary>
		private readonly int m_estimatedRemainingTimeInSec    = 0;
		
		/// <summary>
		/// Is import finished
		/// </summary>
		private readonly bool m_isFinished                    = false;

		/// <summary>
		/// Number of imported lexicons
		/// </summary>
		private readonly int m_importedRecordsCount           = 0;

		/// <summary>
		/// Number of skipped lexicons
		/// </summary>
		private readonly int m_skippedRecordsCount            = 0;

		/// <summary>
		/// Number of imported words that are already handle by Pen InkDesktop application.
		/// </summary>
		private readonly int m_skippedLexiconsCount           = 0;

		#endregion
		#region Properties

		/// <summary>
		/// Progress rate in [0..1]
		/// </summary>
		public float ProgressRate
		{
			get
			{
				return m_progressRate;
			}
		}

		/// <summary>
		/// Estimated remains time in second
		/// </summary>
		public int EstimatedRemainingTimeInSec
		{
			get
			{
				return m_estimatedRemainingTimeInSec;
			}
		}
		
		/// <summary>
		/// Returns true if import is finished.
		/// </summary>
		public bool IsFinished
		{
			get
			{
				return m_isFinished;
			}
		}

		/// <summary>
		/// Number of imported lexicons 
		/// </summary>
		public int ImportedRecordsCount
		{
			get
			{
				return m_importedRecordsCount;
			}
		}

		/// <summary>
		/// Number of skipped lexicons 
		/// </summary>
		public int SkippedRecordsCount
		{
			get
			{
				return m_skippedRecordsCount;
			}
		}

		/// <summary>
		/// Number of imported words that are already handle by Pen InkDesktop application.
		/// </summary>
		public int SkippedLexiconsCount
		{
			get
			{
				return m_skippedLexiconsCount;
			}
		}

		#endregion
	}
}
