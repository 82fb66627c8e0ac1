/*
 * Writes one class's trace and error lines to a shared log file. Each public method only picks a
 * level, a LogType and an optional id, then hands off to Write. Write drops the call unless
 * LogEnabler.Enabled is on and the instance's TraceLevel admits the level. It then finds the
 * calling method on the stack, stamps the line with local time, a per-thread namespace and a
 * process-wide sequence number, and appends it to the LogFile that GetFile keeps open for the
 * current LogFileSettings. The file, its lock, the sequence counter and ErrorFeedback are static
 * and shared by every instance; only the level and the owner class name are per instance.
 */
namespace Calbelia.Diagnostics.Log
{
    using System;
    using System.Diagnostics;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Threading;

    /// <summary>
    /// Trace and error log of one class. Classes keep one instance in a static field
    /// (<c>static Log Log = new Log()</c>); every line goes to the log file named by the [LogFile]
    /// settings (<see cref="LogFileSettings"/>), through <see cref="LogFile"/>.
    /// </summary>
    /// <remarks>
    /// No member throws: a log that cannot be written is dropped, so logging never changes what
    /// the caller does. Method entries and exits are written at the Verbose level, so callers
    /// usually test <see cref="IsVerboseEnabled"/> first.
    /// </remarks>
    public class Log
    {
        #region Public Static Properties

        /// <summary>
        /// When set, errors are also written to the System.Diagnostics trace listeners (the
        /// debugger output by default). Servers that run hidden turn it off.
        /// </summary>
        public static bool ErrorFeedback
        {
            // Static, so one switch governs every Log in the process; it only decides whether
            // Error lines are copied to Trace, never whether they reach the file.
            get { return m_errorFeedback; }
            set { m_errorFeedback = value; }
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Forgets the thread described by info (called when its info is collected).
        /// </summary>
        public static void Remove(ThreadLogInfo info)
        {
            // Any failure while removing is swallowed and a null info is ignored, keeping the
            // no-throw rule.
            try
            {
                if (info != null)
                {
                    ThreadLogInfoTable.Instance.Remove(info);
                }
            }
            catch
            {
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The owner class is the one whose initializer creates the log.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Log()
        {
            // Starts at Info, so Verbose lines, including all method entries and exits, are
            // dropped until TraceLevel is raised to Verbose.
            m_traceLevel = m_defaultTraceLevel;
            try
            {
                // Frame 1 is whoever called this constructor. For a static field initializer that
                // is the owner's type initializer, so DeclaringType is the owner class, and
                // NoInlining keeps this constructor from being folded into it. If the frame can't
                // be read, m_className stays null.
                MethodBase creator = new StackFrame(1, false).GetMethod();
                if (creator != null && creator.DeclaringType != null)
                {
                    m_className = creator.DeclaringType.FullName;
                }
            }
            catch
            {
            }
        }

        #endregion

        #region Public Properties

        public TraceLevel TraceLevel
        {
            get { return m_traceLevel; }
            set { m_traceLevel = value; }
        }

        /// <summary>
        /// Lets callers skip building argument arrays when Verbose lines would be dropped anyway.
        /// </summary>
        public bool IsVerboseEnabled
        {
            get { return IsEnabled(TraceLevel.Verbose); }
        }

        public bool IsInfoEnabled
        {
            get { return IsEnabled(TraceLevel.Info); }
        }

        #endregion

        #region Method entry and exit

        /// <summary>
        /// All entry and exit variants reduce to Write at Verbose and differ only in LogType and
        /// id. NoInlining keeps each one a real frame, so Write's stack search sees the Log frames
        /// above the caller's.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MethodEntry(params object[] args)
        {
            Write(TraceLevel.Verbose, LogType.Entry, null, null, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MethodEntryId(object id, params object[] args)
        {
            // The id is passed into the caller's LogFrame; it is not checked or formatted here.
            Write(TraceLevel.Verbose, LogType.Entry, id, null, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MethodBegin(params object[] args)
        {
            Write(TraceLevel.Verbose, LogType.Entry, null, null, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MethodExit(params object[] result)
        {
            Write(TraceLevel.Verbose, LogType.Exit, null, null, result);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MethodExitId(object id, params object[] result)
        {
            Write(TraceLevel.Verbose, LogType.Exit, id, null, result);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MethodEnd(params object[] result)
        {
            Write(TraceLevel.Verbose, LogType.Exit, null, null, result);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MethodEndId(object id, params object[] result)
        {
            Write(TraceLevel.Verbose, LogType.Exit, id, null, result);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LogMethodEntry(params object[] args)
        {
            Write(TraceLevel.Verbose, LogType.Entry, null, null, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LogMethodExit(params object[] result)
        {
            Write(TraceLevel.Verbose, LogType.Exit, null, null, result);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LogMethodEnd(params object[] result)
        {
            Write(TraceLevel.Verbose, LogType.Exit, null, null, result);
        }

        #endregion

        #region Errors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Error(Exception e)
        {
            // The exception becomes the only argument of a "{0}" format, so the message is the
            // text LogItem.ToStrings makes of it.
            Write(TraceLevel.Error, LogType.Trace, null, "{0}", new object[] {e});
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Error(string format, params object[] args)
        {
            Write(TraceLevel.Error, LogType.Trace, null, format, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ErrorId(object id, Exception e)
        {
            Write(TraceLevel.Error, LogType.Trace, id, "{0}", new object[] {e});
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ErrorId(object id, string format, params object[] args)
        {
            Write(TraceLevel.Error, LogType.Trace, id, format, args);
        }

        #endregion

        #region Warnings

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Warning(Exception e)
        {
            Write(TraceLevel.Warning, LogType.Trace, null, "{0}", new object[] {e});
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Warning(string format, params object[] args)
        {
            Write(TraceLevel.Warning, LogType.Trace, null, format, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WarningId(object id, Exception e)
        {
            Write(TraceLevel.Warning, LogType.Trace, id, "{0}", new object[] {e});
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WarningId(object id, string format, params object[] args)
        {
            Write(TraceLevel.Warning, LogType.Trace, id, format, args);
        }

        /// <summary>
        /// LogWarning and Warning write identical lines.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LogWarning(Exception e)
        {
            Write(TraceLevel.Warning, LogType.Trace, null, "{0}", new object[] {e});
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LogWarning(string format, params object[] args)
        {
            Write(TraceLevel.Warning, LogType.Trace, null, format, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LogWarningId(object id, Exception e)
        {
            Write(TraceLevel.Warning, LogType.Trace, id, "{0}", new object[] {e});
        }

        #endregion

        #region Information

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Info(string format, params object[] args)
        {
            Write(TraceLevel.Info, LogType.Trace, null, format, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InfoId(object id, string format, params object[] args)
        {
            Write(TraceLevel.Info, LogType.Trace, id, format, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LogInfo(string format, params object[] args)
        {
            Write(TraceLevel.Info, LogType.Trace, null, format, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Verbose(string format, params object[] args)
        {
            // Verbose trace lines are dropped at the default Info level.
            Write(TraceLevel.Verbose, LogType.Trace, null, format, args);
        }

        #endregion

        #region Private Methods

        private bool IsEnabled(TraceLevel level)
        {
            // The global LogEnabler switch is tested first. TraceLevel values rise from Off 0
            // through Error 1, Warning 2 and Info 3 to Verbose 4. A level of Info (3) therefore
            // admits Error, Warning and Info but not Verbose (4), and Off admits nothing.
            return LogEnabler.Enabled && m_traceLevel >= level;
        }

        /// <summary>
        /// Builds the item from the first frame outside this class and appends it to the file.
        /// </summary>
        private void Write(TraceLevel level, LogType type, object id, string format, object[] args)
        {
            // Returns before the stack is captured, so a disabled level costs only this check.
            if (!IsEnabled(level))
            {
                return;
            }

            try
            {
                StackTrace stack = new StackTrace(false);
                // index is the first frame outside Log. If no such frame exists it reaches
                // FrameCount, and the line falls back to the owner class name, or to no frame at
                // all when that is null too.
                int index = StackServices.GetCallerStackIndex(stack, typeof(Log));
                LogFrame[] frames = new LogFrame[0];
                if (index < stack.FrameCount)
                {
                    MethodBase method = stack.GetFrame(index).GetMethod();
                    frames = new LogFrame[] {new LogFrame(method, id)};
                }
                else if (m_className != null)
                {
                    frames = new LogFrame[] {new LogFrame(m_className, id)};
                }

                // The counter is static and incremented atomically, so numbers are unique across
                // all instances and threads, the first being 1; after int.MaxValue it wraps to
                // int.MinValue. The last argument is the caller's depth: with 12 frames and the
                // caller at index 3 it is 9.
                LogItem item = new LogItem(DateTime.Now, GetThreadNamespace(),
                    Interlocked.Increment(ref m_sequenceId), type, level,
                    format, LogItem.ToStrings(args), frames, stack.FrameCount - index);
                string line = item.ToString();

                GetFile().WriteLine(line);

                // Only Error lines are copied to Trace, and only while ErrorFeedback is set.
                if (level == TraceLevel.Error && m_errorFeedback)
                {
                    Trace.WriteLine(line);
                }
            }
            catch
            {
                // A log line that cannot be written is dropped.
            }
        }

        private static string GetThreadNamespace()
        {
            // The per-thread info is created and registered in ThreadLogInfoTable on the thread's
            // first log line. If that fails, the line is tagged with the managed thread id
            // instead, such as "thread[7]".
            ThreadLogInfo info = ThreadLogInfo.Get();
            if (info == null)
            {
                try
                {
                    info = ThreadLogInfo.Create();
                    ThreadLogInfoTable.Instance.Add(info);
                }
                catch
                {
                    return "thread[" + Thread.CurrentThread.ManagedThreadId + "]";
                }
            }

            return info.ThreadNamespace;
        }

        /// <summary>
        /// The file is opened again when the settings are replaced.
        /// </summary>
        private static LogFile GetFile()
        {
            // Settings are compared by reference, so any new settings object, even one with equal
            // values, makes the next write open a fresh LogFile; the lock makes the check and the
            // replacement one step for all threads.
            LogFileSettings settings = LogFileSettings.Instance;
            lock (m_fileLock)
            {
                if (m_file == null || !object.ReferenceEquals(settings, m_fileSettings))
                {
                    m_file = LogFile.Create();
                    m_fileSettings = settings;
                }

                return m_file;
            }
        }

        #endregion

        #region Private Static Fields

        private static bool m_errorFeedback = true;
        private const TraceLevel m_defaultTraceLevel = TraceLevel.Info;
        private static int m_sequenceId;
        /// <summary>
        /// Guards m_file and m_fileSettings together.
        /// </summary>
        private static readonly object m_fileLock = new object();
        private static LogFile m_file;
        private static LogFileSettings m_fileSettings;

        #endregion

        #region Private Fields

        private TraceLevel m_traceLevel;
        /// <summary>
        /// Used as the line's frame only when no caller frame is found on the stack.
        /// </summary>
        private string m_className;

        #endregion
    }
}
