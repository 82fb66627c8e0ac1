using System;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Search
{
	/// <summary>
	/// Summary description for LastDownloadCriterion.
	/// </summary>
	public class LastDownloadCriterion : ICriterion
	{
		private readonly string m_penId;
		private readonly DateTime m_lastDownloadTime;
		private readonly string m_localGuid;

        /// <summary>
        /// Checks if Doc's Pen Id is the same as m_penId and if Doc's last pen downloaded date is after to m_lastDownloadTime.
        /// </summary>
        public bool IsSatisfiedBy(IDocument doc)
        {
            // A single page matching all three conditions is enough; a document with no pages
            // never matches.
            foreach (IPage page in doc.Pages)
            {
                if (page.IoLocalGuid == m_localGuid && page.History.LastDownloaded >= m_lastDownloadTime && page.PenId == m_penId)
                    return true;
            }
            return false;
        }
	}
}
