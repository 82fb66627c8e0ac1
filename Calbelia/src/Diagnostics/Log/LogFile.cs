/*
 * Appends text to a log file that several processes may write at once, and shifts the file once it
 * grows past the configured maximum. Create resolves the path and returns one LogFile per resolved
 * path in this process from a shared table. Each instance opens its own write-only stream and a
 * named system mutex derived from the path. Every append, truncate, open check and close takes
 * that mutex, so writers in other processes don't interleave. When a write crosses
 * LogFileSettings.MaxLength, a FileShifter is started on the stream with that mutex, Shifting and
 * Shifted are raised around it, and the completion callback starts another shift if the file is
 * still too long.
 */
namespace Calbelia.Diagnostics.Log
{
    using System;
    using System.Collections;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using System.Threading;

    using Calbelia.Core;
    using Calbelia.IO;

    public sealed class LogFile
    {
        #region Nested Types

        /// <summary>
        /// Receives the file, the number of bytes to shift and the stream length that number was
        /// computed from.
        /// </summary>
        public delegate void ShiftHandler(LogFile file, long shiftLength, long streamLength);

        #endregion

        #region Private Constants

        /// <summary>
        /// The Global\ prefix puts the mutex in the Windows global kernel namespace, so processes
        /// in other sessions that open the same path share it.
        /// </summary>
        private const string MutexNamePrefix = @"Global\Calbelia.Diagnostics.Log";

        #endregion

        #region Private Static Fields

        /// <summary>
        /// Keys compare case-insensitively with the invariant culture, so two Create calls whose
        /// resolved paths differ only in case return the same instance.
        /// </summary>
        private static Hashtable m_files = Hashtable.Synchronized(new Hashtable(
            new CaseInsensitiveHashCodeProvider(CultureInfo.InvariantCulture),
            new CaseInsensitiveComparer(CultureInfo.InvariantCulture)));

        #endregion

        #region Public Static Methods

        public static LogFile Create()
        {
            return LogFile.Create(null);
        }

        public static LogFile Create(string path)
        {
            // The path is resolved first so the table key is the full path; this step also creates
            // the directory if it is missing.
            path = LogFile.SetupPath(path);

            LogFile logFile;
            // Lookup and insert happen under one lock, so two threads racing on the same new path
            // can't both construct a LogFile; if the constructor throws, nothing is stored.
            lock (m_files.SyncRoot)
            {
                logFile = (LogFile)m_files[path];
                if (logFile == null)
                {
                    m_files[path] = logFile = new LogFile(path);
                }
            }

            return logFile;
        }

        #endregion

        #region Private Static Methods

        private static string GetAppendMutexName(string path)
        {
            // Example: C:\Logs\App.log becomes
            // Global\Calbelia.Diagnostics.Log.Append.c.logs.app.log, which is the same name in
            // every process that opens that file.
            return LogFile.MutexNamePrefix + ".Append." + LogFile.GetMutexNameSuffix(path);
        }

        private static string GetMutexNameSuffix(string path)
        {
            // Backslashes are not allowed in a mutex name after the namespace prefix, so the drive
            // separator and each backslash become dots. Lowercasing keeps the name identical for
            // paths that differ only in case.
            path = path.Replace(@":\", ".");
            path = path.Replace('\\', '.');

            return path.ToLower(CultureInfo.InvariantCulture);
        }

        private static string SetupPath(string path)
        {
            LogFileSettings settings = LogFileSettings.Instance;

            // A null or empty path falls back to the configured file name. A name with no root,
            // such as App.log, has the settings directory prepended directly, with no separator
            // added between them.
            if (path == null || path.Length == 0)
            {
                path = settings.FileName;
            }

            if (Path.GetPathRoot(path).Length == 0)
            {
                path = settings.Directory + path;
            }

            string directory = Path.GetDirectoryName(path);
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            return path;
        }

        #endregion


        #region Events

        public event ShiftHandler Shifting;
        public event ShiftHandler Shifted;

        #endregion

        #region Constructors

        /// <summary>
        /// Open failures are passed on to the caller, so no instance is created for a file that
        /// cannot be opened.
        /// </summary>
        private LogFile(string path)
        {
            m_path = path;
            // The mutex is created without initial ownership, and if another process already made
            // one with this name, this opens the same one. It must exist before OpenStream, which
            // waits on it.
            m_appendMutex = new Mutex(false, GetAppendMutexName(path));
            try
            {
                OpenStream(path);
            }
            catch
            {
                m_appendMutex.Close();
                throw;
            }
        }

        #endregion

        #region Public Properties

        public long Length
        {
            get
            {
                // FileStream.Length asks for the file's current size, so it includes bytes
                // appended by other processes.
                return this.Stream.Length;
            }
        }

        public string Name
        {
            get
            {
                return this.Stream.Name;
            }
        }

        #endregion

        #region Public Methods

        public void Close()
        {
            try
            {
                // Both the append mutex and the table lock are held, so no other process is
                // mid-append and Create in this process can't hand out this instance between the
                // removal and the close. Afterwards this instance can no longer be used; a new one
                // must come from Create.
                m_appendMutex.WaitOne();
                lock (m_files.SyncRoot)
                {
                    // The table is keyed by the path given to Create, so that same path is used
                    // to remove the entry.
                    m_files.Remove(m_path);
                    m_writer.Close();
                }
            }
            finally
            {
                m_appendMutex.ReleaseMutex();
            }
        }

        public void ResetContent()
        {
            try
            {
                m_appendMutex.WaitOne();
                // Truncates the shared file for every process. Other writers seek to the end
                // before each append, so they continue from the new end.
                this.Stream.SetLength(0);
            }
            finally
            {
                m_appendMutex.ReleaseMutex();
            }
        }

        public void WriteLine(DateTime time, string message, string category)
        {
            // Example output: [time] Net: connected. The time is formatted by DateTime's default
            // ToString under the current culture.
            this.WriteLine(string.Format("[{0}] {1}: {2}", time, category, message));
        }

        public void WriteLine(string message, string category)
        {
            this.WriteLine(string.Format("{0}: {1}", category, message));
        }


        public void WriteLine(string message)
        {
            // The line break is added before the single Write, so the text and its terminator go
            // out under one hold of the mutex.
            this.Write(message + System.Environment.NewLine);
        }

        public void Write(string message)
        {
            try
            {
                // The mutex makes seek-then-write atomic across processes; without it, two
                // processes could seek to the same end and overwrite each other's text.
                m_appendMutex.WaitOne();

                FileStream stream = this.Stream;
                // A seek is needed before every write because other processes extend the file
                // independently of this stream's position.
                stream.Seek(0, SeekOrigin.End);
                long oldPosition = stream.Position;

                m_writer.Write(message);
                // AutoFlush is on and ASCII uses one byte per character, so Position now counts
                // exactly the bytes written.
                long newPosition = stream.Position;

                LogFileSettings settings = LogFileSettings.Instance;
                long maxLength = settings.MaxLength;
                // Only the write that crosses the limit starts a shift. Example with the 2,097,152
                // default: an old position of 2,097,100 plus a 100-byte message gives 2,097,200,
                // so a shift starts. A later write that begins above the limit starts none;
                // OnShiftDone rechecks instead.
                if (oldPosition <= maxLength && newPosition > maxLength)
                {
                    this.BeginShift(newPosition);
                }
            }
            finally
            {
                m_appendMutex.ReleaseMutex();
            }
        }

        #endregion


        #region Private Properties

        private FileStream Stream
        {
            get
            {
                // The writer is always built over the FileStream that OpenStream opens, so this
                // cast holds while the writer is open.
                return (FileStream) this.m_writer.BaseStream;
            }
        }

        private Mutex AppendMutex
        {
            get
            {
                return this.m_appendMutex;
            }
        }

        #endregion

        #region Private Methods

        private void OpenStream(string path)
        {
            // OpenOrCreate with FileShare.ReadWrite lets other processes and readers keep the file
            // open at the same time; this stream itself only writes.
            FileStream stream = File.Open(path, FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite);
            // Under ASCII encoding, any character outside ASCII is written as '?'.
            m_writer = new StreamWriter(stream, Encoding.ASCII);
            m_writer.AutoFlush = true;

            try
            {
                m_appendMutex.WaitOne();
                // A file that is already over the limit when opened, for example one another
                // process left oversized, is shifted right away.
                stream.Seek(0, SeekOrigin.End);
                long streamLength = stream.Length;
                LogFileSettings settings = LogFileSettings.Instance;
                long maxLength = settings.MaxLength;

                if (streamLength > maxLength)
                {
                    this.BeginShift(streamLength);
                }
            }
            finally
            {
                m_appendMutex.ReleaseMutex();
            }
        }

        private long GetShiftLength(long streamLength)
        {
            LogFileSettings settings = LogFileSettings.Instance;
            long maxLength = settings.MaxLength;
            long shiftLength = settings.ShiftLength;

            // The result is the excess over MaxLength plus ShiftLength of slack. Example with
            // defaults: 2,097,200 - 2,097,152 + 20,971 = 21,019. Removing that many bytes leaves
            // 2,076,181, below the limit, so the next small writes don't each trigger a shift.
            return streamLength - maxLength + shiftLength;
        }

        private void BeginShift(long streamLength)
        {
            long shiftLength = this.GetShiftLength(streamLength);
            // Shifting is raised before the shifter starts; when called from Write or OpenStream,
            // the append mutex is still held at this point.
            if (Shifting != null)
            {
                Shifting(this, shiftLength, streamLength);
            }

            LogFileSettings settings = LogFileSettings.Instance;
            // The shifter gets the same mutex that guards appends and is given the lowest thread
            // priority. It reports back through OnShiftDone with the lengths it used.
            FileShifter shifter = new FileShifter(this.Stream, m_appendMutex);
            shifter.BeginShift(ThreadPriority.Lowest, shiftLength, settings.BlockSize,
                settings.ShiftAlign, this.OnShiftDone);
        }

        private void OnShiftDone(long shiftLength, long streamLength)
        {
            if (Shifted != null)
            {
                Shifted(this, shiftLength, streamLength);
            }

            LogFileSettings settings = LogFileSettings.Instance;
            // The file may have grown again during the shift, so the reported length is checked
            // against the current limit and another shift starts if needed. This repeats until a
            // shift reports a length within the limit.
            if (streamLength > settings.MaxLength)
            {
                this.BeginShift(streamLength);
            }
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// A named system mutex shared by every process that uses this path.
        /// </summary>
        private Mutex m_appendMutex;
        private StreamWriter m_writer;
        /// <summary>
        /// The resolved path produced by SetupPath, which is the table key; it is kept so Close can
        /// remove the entry.
        /// </summary>
        private string m_path;

        #endregion
    }
}
