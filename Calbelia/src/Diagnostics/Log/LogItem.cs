namespace Calbelia.Diagnostics.Log
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.Text;

    /// <summary>
    /// One log entry: a method entry, a method exit or a trace statement, with the thread and the
    /// frame it was written from. ToString gives the line written to the log file.
    /// </summary>
    [Serializable]
    public class LogItem
    {
        #region Constructors

        public LogItem(DateTime time, string threadNamespace, int sequenceId, LogType type,
            TraceLevel level, string format, string[] parameters, LogFrame[] frames, int stackPosition)
        {
            m_time = time;
            m_threadNamespace = threadNamespace;
            m_sequenceId = sequenceId;
            m_type = type;
            m_level = level;
            m_format = format;
            m_parameters = parameters;
            m_frames = frames;
            m_stackPosition = stackPosition;
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Values as written in the log: null as "null", the rest in the invariant culture.
        /// </summary>
        public static string[] ToStrings(object[] args)
        {
            if (args == null)
            {
                return new string[0];
            }

            string[] strings = new string[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                strings[i] = args[i] == null ? "null" : Convert.ToString(args[i], CultureInfo.InvariantCulture);
            }
            return strings;
        }

        #endregion

        #region Public Properties

        public DateTime Time
        {
            get { return m_time; }
        }

        public string ThreadNamespace
        {
            get { return m_threadNamespace; }
        }

        public int SequenceId
        {
            get { return m_sequenceId; }
        }

        public LogType Type
        {
            get { return m_type; }
        }

        public TraceLevel Level
        {
            get { return m_level; }
        }

        public string Format
        {
            get { return m_format; }
        }

        public string[] Parameters
        {
            get { return m_parameters; }
        }

        /// <summary>
        /// Innermost frame first.
        /// </summary>
        public LogFrame[] Frames
        {
            get { return m_frames; }
        }

        /// <summary>
        /// Depth of the innermost frame in the thread's stack.
        /// </summary>
        public int StackPosition
        {
            get { return m_stackPosition; }
        }

        /// <summary>
        /// The statement with its parameters put in; a format that does not match its parameters
        /// is written followed by them.
        /// </summary>
        public string Text
        {
            get
            {
                if (m_format == null)
                {
                    return string.Join(", ", m_parameters);
                }
                if (m_parameters.Length == 0)
                {
                    return m_format;
                }
                try
                {
                    return string.Format(CultureInfo.InvariantCulture, m_format, (object[]) m_parameters);
                }
                catch (FormatException)
                {
                    return m_format + " " + string.Join(", ", m_parameters);
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// For example "2008-05-06 10:11:12.013 Organizer.exe[42]:main[7] #15 Verbose &gt;&gt;
        /// Calbelia.Pen.Organizer.OrganizerController.Open(String): (C:\a.pen)".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder(256);
            sb.Append(m_time.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture));
            sb.Append(' ');
            sb.Append(m_threadNamespace);
            sb.Append(" #");
            sb.Append(m_sequenceId);
            sb.Append(' ');
            sb.Append(m_level);
            sb.Append(' ');
            switch (m_type)
            {
                case LogType.Entry:
                    sb.Append(">> ");
                    break;
                case LogType.Exit:
                    sb.Append("<< ");
                    break;
            }
            if (m_frames.Length > 0)
            {
                sb.Append(m_frames[0].MethodFullName);
                sb.Append(m_frames[0].Parameters);
                sb.Append(": ");
            }
            if (m_type == LogType.Trace)
            {
                sb.Append(this.Text);
            }
            else
            {
                sb.Append('(');
                sb.Append(this.Text);
                sb.Append(')');
            }
            return sb.ToString();
        }

        #endregion

        #region Private Fields

        private DateTime m_time;
        private string m_threadNamespace;
        private int m_sequenceId;
        private LogType m_type;
        private TraceLevel m_level;
        private string m_format;
        private string[] m_parameters;
        private LogFrame[] m_frames;
        private int m_stackPosition;

        #endregion
    }
}
