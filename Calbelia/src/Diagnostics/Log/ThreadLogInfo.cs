/*
 * Captures who the current thread is (session, process, application domain and thread, with ids
 * and names) once per thread, and keeps the record in a thread-local data slot. Create builds the
 * record on a thread's first call and returns the same one afterwards. Get returns it, or null if
 * Create has not run on that thread. The namespace properties render it as text such as
 * 2:app.exe[1200]:Plugin[2]:Worker[3456]. A session of 0 is left out, as is a domain named like
 * the process or DefaultDomain.
 */
namespace Calbelia.Diagnostics.Log
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using System.Threading;

    using Calbelia.TerminalService;

    [Serializable]
    public class ThreadLogInfo
    {
        #region Public Static Methods

        public static ThreadLogInfo Create()
        {
            EnsureTls();
            // One slot is shared by all threads but holds a separate value per thread, so each
            // thread sees only its own record.
            ThreadLogInfo info = Thread.GetData(m_tlsSlot) as ThreadLogInfo;
            if (info == null)
            {
                info = new ThreadLogInfo();
                Thread.SetData(m_tlsSlot, info);
            }

            return info;
        }

        public static ThreadLogInfo Get()
        {
            EnsureTls();
            // Returns null on a thread where Create has not been called.
            return (ThreadLogInfo) Thread.GetData(m_tlsSlot);
        }
        #endregion

        #region Public Properties

        public int SessionId
        {
            get
            {
                return m_sessionId;
            }
        }

        public int ProcessId
        {
            get
            {
                return m_processId;
            }
        }

        public int DomainId
        {
            get
            {
                return m_domainId;
            }
        }

        public int ThreadId
        {
            get
            {
                return m_threadId;
            }
        }

        public string SessionName
        {
            get
            {
                return m_sessionName;
            }
        }

        public string ProcessName
        {
            get
            {
                return m_processName;
            }
        }

        public string DomainName
        {
            get
            {
                return m_domainName;
            }
        }

        public string ThreadName
        {
            get
            {
                return m_threadName;
            }
        }

        public string DomainNamespace
        {
            get
            {
                // Holds only the process and domain parts, for example app.exe[1200]:Plugin[2],
                // and is rebuilt on each read.
                StringBuilder sb = new StringBuilder();
                this.AppendProcess(sb);
                this.AppendDomain(sb);

                return sb.ToString();
            }
        }

        public string ThreadNamespace
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                this.AppendProcess(sb);
                this.AppendDomain(sb);
                this.AppendThread(sb);

                return sb.ToString();
            }
        }

        public int LastStackPosition
        {
            get
            {
                return m_lastStackPosition;
            }
            set
            {
                m_lastStackPosition = value;
            }
        }

        /// <summary>
        /// This class only reads it, in the finalizer; when the record is finalized with a nonzero
        /// value, the record is passed to Log.Remove.
        /// </summary>
        public int SyncCount
        {
            get
            {
                return m_syncCount;
            }
            set
            {
                m_syncCount = value;
            }
        }

        #endregion

        #region Public Methods

        public override int GetHashCode()
        {
            // Uses a subset of the fields Equals compares, so equal records always hash the same.
            // The sum wraps on overflow in the default unchecked context.
            return m_threadId.GetHashCode() + m_processId.GetHashCode() + m_domainId.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // The exact type must match, so an instance of a subclass never equals a
            // ThreadLogInfo. SessionId, SyncCount and LastStackPosition are not compared.
            if (obj == null || obj.GetType() != typeof(ThreadLogInfo))
            {
                return false;
            }

            ThreadLogInfo info = (ThreadLogInfo) obj;

            return (m_processId == info.m_processId &&
                    m_domainId == info.m_domainId &&
                    m_threadId == info.m_threadId &&
                    m_processName == info.m_processName &&
                    m_domainName == info.m_domainName &&
                    m_threadName == info.m_threadName);
        }

        public override string ToString()
        {
            return ThreadNamespace;
        }

        #endregion

        #region Private Static Methods

        private static void EnsureTls()
        {
            // Double-checked, so the slot is allocated once per application domain even if several
            // threads call Create or Get at the same time.
            if (m_tlsSlot == null)
            {
                lock (typeof(ThreadLogInfo))
                {
                    if (m_tlsSlot == null)
                    {
                        m_tlsSlot = Thread.AllocateDataSlot();
                    }
                }
            }
        }

        #endregion

        #region Private Constructors

        private ThreadLogInfo()
        {
            Process process = Process.GetCurrentProcess();
            Thread thread = Thread.CurrentThread;
            AppDomain domain = AppDomain.CurrentDomain;

            // Values are taken once here, so a thread renamed later keeps the name it had at
            // creation.
            m_sessionId = Session.GetActiveSessionId();
            m_processId = process.Id;
            m_domainId = Thread.GetDomainID();
            // AppDomain.GetCurrentThreadId returns the operating system thread id, which is also
            // the key ThreadLogInfoTable uses.
            m_threadId = AppDomain.GetCurrentThreadId();
            m_lastStackPosition = 0;

            m_sessionName = m_sessionId.ToString();
            try
            {
                // Reading MainModule can throw Win32Exception when the module can't be queried;
                // the name then becomes UNKNOWN.
                m_processName = Path.GetFileName(process.MainModule.ModuleName);
            }
            catch (Win32Exception)
            {
                m_processName = "UNKNOWN";
            }

            m_domainName = domain.FriendlyName;
            m_threadName = thread.Name;
            // Unnamed threads appear as thread, for example thread[3456].
            if (m_threadName == null)
            {
                m_threadName = "thread";
            }
        }

        ~ThreadLogInfo()
        {
            // Runs on the finalizer thread, not on the thread this record describes.
            if (m_syncCount != 0)
            {
                Log.Remove(this);
            }
        }

        #endregion

        #region Private Methods

        private void AppendProcess(StringBuilder sb)
        {
            // Session 0 adds no prefix; any other session id is written before the process, as in
            // 2:app.exe[1200].
            if (m_sessionId != 0)
            {
                sb.Append(m_sessionName);
                sb.Append(':');
            }

            sb.Append(m_processName);
            sb.Append('[');
            sb.Append(m_processId);
            sb.Append(']');
        }

        private void AppendDomain(StringBuilder sb)
        {
            // A case-insensitive match against the process name or against DefaultDomain leaves
            // the domain part out.
            if (String.Compare(m_domainName, m_processName, true, CultureInfo.InvariantCulture) == 0 ||
                String.Compare(m_domainName, "DefaultDomain", true, CultureInfo.InvariantCulture) == 0)
            {
                return;
            }

            sb.Append(':');
            sb.Append(m_domainName);
            sb.Append('[');
            sb.Append(m_domainId);
            sb.Append(']');
        }

        private void AppendThread(StringBuilder sb)
        {
            sb.Append(':');
            sb.Append(m_threadName);
            sb.Append('[');
            sb.Append(m_threadId);
            sb.Append(']');
        }

        #endregion

        #region Private Fields

        [NonSerialized] private static LocalDataStoreSlot m_tlsSlot;

        private int m_sessionId;
        private int m_processId;
        private int m_domainId;
        private int m_threadId;
        private string m_sessionName;
        private string m_processName;
        private string m_domainName;
        private string m_threadName;
        /// <summary>
        /// Marked NonSerialized, so a deserialized copy starts with both counters at 0.
        /// </summary>
        [NonSerialized] private int m_lastStackPosition;
        [NonSerialized] private int m_syncCount;

        #endregion
    }
}
