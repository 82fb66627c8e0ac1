using System;
using System.Collections;

using Calbelia.Diagnostics.Log;
using Calbelia.Profile;
using Calbelia.Runtime.Remoting;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Ink.Download.Server
{
    /// <summary>
    /// The documents one download made or changed, published to the clients (Organizer inbox,
    /// tray, training handler). Each document is known by its full path: a new document, an
    /// updated one or one whose update failed. The set raises Updated when its lists change,
    /// DocumentCompleted when every page a document waits for has been merged into it, and
    /// Completed once, when the download ends or is cancelled. A completed set is kept in the
    /// profile, so the next start of the engine gives it back as the last set.
    /// </summary>
    public class DocumentSet : EventSender, IDocumentSet
    {
        private const string Section = "Download\\LastDocumentSet";
        private const string UpdatedEntry = "UpdatedDocuments";
        private const string NewEntry = "NewDocuments";
        private const string FailedEntry = "FailedDocuments";

        [NonSerialized]
        private static Log Log = new Log();

        private ArrayList m_updated = new ArrayList();
        private ArrayList m_new = new ArrayList();
        private ArrayList m_failed = new ArrayList();
        // Full path to the number of pages still to be merged into that document.
        private Hashtable m_impactedPages = new Hashtable();
        private bool m_completed;
        // The lists changed since the clients were last told (Update).
        private bool m_changed;

        public DocumentSet()
        {
        }

        /// <summary>
        /// The set of the last download, read back from the profile; an empty completed set when
        /// there was none.
        /// </summary>
        public static DocumentSet GetLast()
        {
            DocumentSet set = new DocumentSet();
            set.m_completed = true;
            try
            {
                ISingleSectionProfile profile = OpenProfile();
                set.m_updated.AddRange(Split(profile.GetValue(UpdatedEntry, "")));
                set.m_new.AddRange(Split(profile.GetValue(NewEntry, "")));
                set.m_failed.AddRange(Split(profile.GetValue(FailedEntry, "")));
            }
            catch (Exception e)
            {
                Log.Warning(e);
            }
            return set;
        }

        #region IDocumentSet

        public string[] UpdatedDocuments
        {
            get { lock (SyncRoot) return (string[])m_updated.ToArray(typeof(string)); }
        }

        public string[] NewDocuments
        {
            get { lock (SyncRoot) return (string[])m_new.ToArray(typeof(string)); }
        }

        public string[] FailedDocuments
        {
            get { lock (SyncRoot) return (string[])m_failed.ToArray(typeof(string)); }
        }

        #endregion

        /// <summary>
        /// Adds a document made by this download (isNew) or one it changes. A document already in
        /// the set keeps its place.
        /// </summary>
        public void Add(IDocument document, bool isNew)
        {
            lock (SyncRoot)
            {
                AddPath(document.FullName, isNew);
            }
        }

        public void Add(ArrayList documents, bool isNew)
        {
            lock (SyncRoot)
            {
                foreach (IDocument document in documents)
                    AddPath(document.FullName, isNew);
            }
        }

        /// <summary>
        /// One more page of this download has to be merged into the document before it is
        /// complete.
        /// </summary>
        public void IncrementImpactedPageCount(IDocument document)
        {
            lock (SyncRoot)
            {
                string path = document.FullName;
                object count = m_impactedPages[path];
                m_impactedPages[path] = (count == null ? 0 : (int)count) + 1;
            }
        }

        /// <summary>
        /// A page has been merged into the document (or failed to be): when it was the last one
        /// the document waited for, the document is complete.
        /// </summary>
        public void OnePageUpdated(IDocument document)
        {
            string path = document.FullName;
            bool completed = false;
            lock (SyncRoot)
            {
                object count = m_impactedPages[path];
                if (count != null)
                {
                    int left = (int)count - 1;
                    if (left <= 0)
                    {
                        m_impactedPages.Remove(path);
                        completed = true;
                    }
                    else
                        m_impactedPages[path] = left;
                }
            }
            if (completed)
                CompleteDocument(path);
        }

        /// <summary>
        /// The document was saved: a path the set does not know yet (a renamed copy, a backup)
        /// joins the new documents, and the clients are told when the set changed.
        /// </summary>
        public void TryUpdateDocument(IDocument document)
        {
            lock (SyncRoot)
            {
                string path = document.FullName;
                AddPath(path, true);
                if (m_failed.Contains(path))
                {
                    m_failed.Remove(path);
                    m_changed = true;
                }
            }
            Update();
        }

        /// <summary>
        /// The update of the document failed: it moves to the failed documents.
        /// </summary>
        public void DocumentUpdateFailed(string path)
        {
            lock (SyncRoot)
            {
                m_new.Remove(path);
                m_updated.Remove(path);
                if (!m_failed.Contains(path))
                    m_failed.Add(path);
                m_changed = true;
            }
            Update();
        }

        public void CompleteDocument(string path)
        {
            Log.MethodEntry(path);
            if (!Disposing)
                RaiseEvent((int)DocumentSetEvent.DocumentCompleted, this, new DocumentCompletedArgs(path));
        }

        /// <summary>
        /// Tells the clients the lists changed, when they did since the last time: the Organizer
        /// begins each document it is told of.
        /// </summary>
        public void Update()
        {
            lock (SyncRoot)
            {
                if (!m_changed)
                    return;
                m_changed = false;
            }
            if (!Disposing)
                RaiseEvent((int)DocumentSetEvent.Updated, this);
        }

        /// <summary>
        /// Ends the set: the first call wins, later ones (a cancel after the end) do nothing.
        /// </summary>
        public void Complete(bool success)
        {
            lock (SyncRoot)
            {
                if (m_completed)
                    return;
                m_completed = true;
            }

            Log.MethodEntry(success);
            Save();

            if (!Disposing)
                RaiseEvent((int)DocumentSetEvent.Completed, this,
                           new DocumentSetCompletedArgs(success ? DocumentSetCompletionStatus.Success : DocumentSetCompletionStatus.Canceled));
        }

        public void Cancel()
        {
            Complete(false);
        }

        protected override string DoFormatEvent(int eventId)
        {
            return ((DocumentSetEvent)eventId).ToString();
        }

        private object SyncRoot
        {
            get { return m_updated; }
        }

        private void AddPath(string path, bool isNew)
        {
            if (m_new.Contains(path) || m_updated.Contains(path))
                return;
            if (isNew)
                m_new.Add(path);
            else
                m_updated.Add(path);
            m_changed = true;
        }

        private void Save()
        {
            try
            {
                ISingleSectionProfile profile = OpenProfile();
                profile.SetValue(UpdatedEntry, Join(UpdatedDocuments));
                profile.SetValue(NewEntry, Join(NewDocuments));
                profile.SetValue(FailedEntry, Join(FailedDocuments));
            }
            catch (Exception e)
            {
                Log.Warning(e);
            }
        }

        private static ISingleSectionProfile OpenProfile()
        {
            Settings.Initialize();
            return new SingleSectionProfile(ProfileRepository.CurrentProduct, Section);
        }

        private static string Join(string[] paths)
        {
            return string.Join("\n", paths);
        }

        private static string[] Split(string paths)
        {
            return paths.Length == 0 ? new string[0] : paths.Split('\n');
        }
    }
}
