/*
 * Holds the document a list item shows, with a last-write time and an optional data object; all
 * are fixed at construction and exposed read-only.
 */
using System;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Organizer{ 
    internal class DocumentTag : IDocumentTag
    {
        private IDocument m_doc;
        private object m_data;
        private DateTime m_lastWriteTime;

        public DocumentTag(IDocument doc)
        {
            m_doc = doc;
            // DateTime.MinValue stands for an unknown write time, as in inbox rows built with this
            // constructor.
            m_lastWriteTime = DateTime.MinValue;
            m_data = null;
        }

        public DocumentTag(IDocument doc, DateTime lastWriteTime)
        {
            m_doc = doc;
            m_lastWriteTime = lastWriteTime;
            m_data = null;
        }

        public DocumentTag(IDocument doc, DateTime lastWriteTime, object data)
        {
            m_doc = doc;
            m_lastWriteTime = lastWriteTime;
            m_data = data;
        }

        public IDocument Document
        {
            get
            {
                return m_doc;
            }
        }

        /// <summary>
        /// In the all-documents list this is the file's LastWriteTime when the row was added.
        /// </summary>
        public DateTime LastWriteTime
        {
            get
            {
                return m_lastWriteTime;
            }
        }

        public object Data
        {
            get
            {
                return m_data;
            }
        }

    }

}
