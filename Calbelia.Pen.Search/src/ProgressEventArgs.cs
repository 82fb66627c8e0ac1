using System;

namespace Calbelia.Pen.Search
{
	/// <summary>
	/// Summary description for ProgressEventArgs.
	/// </summary>
	public class ProgressEventArgs : EventArgs
	{
		/// <summary>
		/// Immutable snapshot raised to the progress handler; every field is fixed by the
		/// constructor and readable through the getters below.
		/// </summary>
		private readonly float m_progressRate = 0;
		private readonly int m_estimatedRemainingTimeInSec = 0;
		private readonly bool m_isFinished = false;
		private readonly int m_foundDocumentCount = 0;

		/// <summary>
		/// Constructeur par défaut.
		/// </summary>
		public ProgressEventArgs(float progressRate, int estimatedRemainingTimeInSec, bool isFinished, int foundDocumentCount)
		{
			m_progressRate = progressRate;
			m_estimatedRemainingTimeInSec = estimatedRemainingTimeInSec;
			m_isFinished = isFinished;
			m_foundDocumentCount = foundDocumentCount;
		}

		/// <summary>
		/// Gets taux de progression (de 0 à 1)
		/// </summary>
		public float ProgressRate
		{
			get { return m_progressRate; }
		}
		/// <summary>
		/// Gets Temps restant estimé en secondes.
		/// Vaut zéro si exploration en cours.
		/// </summary>
		public int EstimatedRemainingTimeInSec
		{
			// The visitor computes this as elapsed / rate - elapsed; it stays zero until a start
			// time is set.
			get { return m_estimatedRemainingTimeInSec; }
		}
		/// <summary>
		/// Gets Vrai si exploration terminé.
		/// </summary>
		public bool IsFinished
		{
			get { return m_isFinished; }
		}
		/// <summary>
		/// Gets Nombre de documents trouvés.
		/// </summary>
		public int FoundDocumentCount
		{
			// Counts results found so far, not documents visited.
			get { return m_foundDocumentCount; }
		}
	}
}
