/*
 * Exercises the foundation library through its public entry points: the log file, a mail client's
 * registry entry, the activation queue, the rendezvous, type-safe enums and the command-line
 * parser. The log tests swap the static LogFileSettings.Instance and restore the previous value in
 * a finally block, so other tests using the log keep their settings. The mail test creates a
 * registry key under HKEY_LOCAL_MACHINE and deletes it afterwards, which needs rights to write
 * there. The queue and rendezvous tests coordinate worker threads with events, thread-state
 * polling and join timeouts rather than fixed sleeps.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using Calbelia.Diagnostics.Log;
using Calbelia.Mail;
using Calbelia.Threading;
using Calbelia.UI.CommandLine;
using Microsoft.Win32;
using Xunit;

namespace Calbelia.Tests
{
    /// <summary>
    /// Calbelia foundation: the log file, the activation queue, type-safe enums and the command line.
    /// </summary>
    public class FoundationTests
    {
        /// <summary>
        /// FileShare.ReadWrite lets the read succeed while another handle still has the file open
        /// for writing, as the log's own writer may.
        /// </summary>
        private static string ReadShared(string path)
        {
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        [Fact]
        public void LogWritesALineToTheConfiguredLogFile()
        {
            // The trailing separator is needed because the path is later built by plain
            // concatenation with the file name; the GUID keeps parallel or repeated runs from
            // sharing a folder.
            string directory = Path.Combine(Path.GetTempPath(), "calbelia-log-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            LogFileSettings previous = LogFileSettings.Instance;
            LogFileSettings.Instance = new LogFileSettings("Foundation.log", directory, 1024 * 1024, 4096, 10000, true);
            try
            {
                Log log = new Log();
                log.Error("page {0} could not be read", 7);

                string text = ReadShared(directory + "Foundation.log");
                Assert.Contains("page 7 could not be read", text);
                // The written line must carry the calling class and method as well as the
                // formatted message.
                Assert.Contains("FoundationTests.LogWritesALineToTheConfiguredLogFile", text);
            }
            finally
            {
                LogFileSettings.Instance = previous;
                // Cleanup ignores IOException so that a file still held open cannot fail a test
                // that has already passed.
                try { Directory.Delete(directory, true); } catch (IOException) { }
            }
        }

        [Fact]
        public void LogNeverThrowsWhenItsFileCannotBeCreated()
        {
            // GetTempFileName creates a real empty file, so appending a separator names a
            // directory whose parent is a file.
            string blocker = Path.GetTempFileName();
            LogFileSettings previous = LogFileSettings.Instance;
            // The directory named is an existing file, so the log file cannot be made.
            LogFileSettings.Instance = new LogFileSettings("Foundation.log", blocker + Path.DirectorySeparatorChar, 1024, 512, 10, true);
            try
            {
                Log log = new Log();
                log.Error(new InvalidOperationException("lost"));
                // The format has two placeholders but only one argument, so string.Format would
                // throw FormatException; the test passes only if neither call lets an exception
                // escape.
                log.Warning("{0} {1}", "too few arguments for {2}");
            }
            finally
            {
                LogFileSettings.Instance = previous;
                File.Delete(blocker);
            }
        }

        [Fact]
        public void MailClientCaptionIsTheDefaultValueOfItsKey()
        {
            string name = "Client" + Guid.NewGuid().ToString("N");
            // Setting the value named by an empty string sets the key's default value, which is
            // what Caption is expected to return.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Clients\Mail\" + name))
                key.SetValue(string.Empty, "Test Mail");
            try
            {
                Assert.Equal("Test Mail", MailHelper.GetClient(name).Caption);
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Clients\Mail\" + name);
            }
        }

        /// <summary>
        /// Records each run's key in a shared list and signals an optional event once it has run,
        /// so the test can wait for the last item.
        /// </summary>
        private class RecordingItem : ActivationItem
        {
            public RecordingItem(string key, ArrayList runs, ManualResetEvent lastDone)
            {
                m_key = key;
                m_runs = runs;
                m_lastDone = lastDone;
            }

            public bool WasCanceled;

            public override object Key
            {
                get { return m_key; }
            }

            public override void Run(ActivationQueue queue)
            {
                // Run is called on the queue's thread while the test thread reads the list, so
                // both sides lock the list.
                lock (m_runs)
                {
                    m_runs.Add(m_key);
                }
                base.Run(queue);
                if (m_lastDone != null)
                {
                    m_lastDone.Set();
                }
            }

            public override void Canceled(object context, bool isCurrent)
            {
                WasCanceled = true;
            }

            private readonly string m_key;
            private readonly ArrayList m_runs;
            private readonly ManualResetEvent m_lastDone;
        }

        [Fact]
        public void ActivationQueueRunsItemsInOrderAndHonoursCancelAndLock()
        {
            ArrayList runs = new ArrayList();
            ManualResetEvent lastDone = new ManualResetEvent(false);
            RecordingItem a = new RecordingItem("a", runs, null);
            RecordingItem b = new RecordingItem("b", runs, null);
            RecordingItem c = new RecordingItem("c", runs, null);
            RecordingItem d = new RecordingItem("d", runs, lastDone);
            ActivationQueue queue = new ActivationQueue();

            // While locked, the queue holds items instead of running them; Start and BeginStart
            // both only enqueue, which is why the list stays empty and four items wait.
            queue.Lock();
            queue.Start(a);
            queue.Start(b);
            queue.BeginStart(c);
            queue.Start(d);
            Assert.Empty(runs);
            Assert.Equal(4, queue.WaitingItems);
            Assert.Same(b, queue.GetItem("b"));

            // Cancelling by key calls the item's Canceled, removes it from the queue and marks its
            // status Canceled, so only a, c and d run.
            queue.Cancel("b");
            Assert.True(b.WasCanceled);
            Assert.Null(queue.GetItem("b"));
            Assert.Equal(ActivationItemStatus.Canceled, ((IActivationItem)b).Status);

            queue.Unlock();
            // d is the last item queued, so its event firing means the queue has run everything
            // left.
            Assert.True(lastDone.WaitOne(5000));
            lock (runs)
            {
                Assert.Equal(new object[] {"a", "c", "d"}, runs.ToArray());
            }
            Assert.Equal(0, queue.WaitingItems);
            Assert.Equal(ActivationItemStatus.Completed, ((IActivationItem)d).Status);
        }

        /// <summary>
        /// Polls until the thread is blocked in a wait, which here means it is sitting inside Meet.
        /// </summary>
        private static void WaitUntilBlocked(Thread thread)
        {
            while ((thread.ThreadState & ThreadState.WaitSleepJoin) == 0)
                Thread.Sleep(10);
        }

        [Fact]
        public void RendezvousSeatTakenOverLeavesBothThreadsTheMeeting()
        {
            // Both a and b ask for seat 0; b passes true and takes the seat over, so when c takes
            // seat 1 the meeting holds b and c, and a returns that same result instead of staying
            // blocked.
            Rendezvous rendezvous = new Rendezvous(2);
            object[] first = null, second = null;
            Thread a = new Thread(delegate() { first = rendezvous.Meet("a", 0); });
            Thread b = new Thread(delegate() { second = rendezvous.Meet("b", 0, true); });
            a.IsBackground = b.IsBackground = true;
            a.Start();
            WaitUntilBlocked(a);
            b.Start();
            WaitUntilBlocked(b);

            Assert.Equal(new object[] {"b", "c"}, rendezvous.Meet("c", 1));
            Assert.True(a.Join(5000) && b.Join(5000));
            Assert.Equal(new object[] {"b", "c"}, first);
            Assert.Equal(new object[] {"b", "c"}, second);
        }

        [Fact]
        public void RendezvousMeetingThatTimedOutFreesItsSeat()
        {
            Rendezvous rendezvous = new Rendezvous(2);
            // The 100 ms meeting times out alone; seat 0 must then be free again, or x could not
            // take it and y's meeting would not complete.
            Assert.Throws<TimeoutException>(() => rendezvous.Meet("a", 0, false, 100));
            Thread x = new Thread(delegate() { rendezvous.Meet("x", 0, 5000, 5000); });
            x.IsBackground = true;
            x.Start();
            Assert.Equal(new object[] {"x", "y"}, rendezvous.Meet("y", 1, 5000, 5000));
        }

        private class PreviewStyle : TypeSafeEnum
        {
            /// <summary>
            /// The constructor is protected, so instances come only from GetValue, which is keyed
            /// by name and type.
            /// </summary>
            protected PreviewStyle(string name) : base(name)
            {
            }

            public static PreviewStyle Zoom
            {
                get { return (PreviewStyle)GetValue("Zoom", typeof(PreviewStyle)); }
            }

            public static PreviewStyle TwoPages
            {
                get { return (PreviewStyle)GetValue("TwoPages", typeof(PreviewStyle)); }
            }
        }

        [Fact]
        public void TypeSafeEnumGetValueReturnsTheSameInstanceForAName()
        {
            // Repeated lookups of one name return the same object, and ToString gives back the
            // name.
            Assert.Same(PreviewStyle.Zoom, PreviewStyle.Zoom);
            Assert.NotSame(PreviewStyle.Zoom, PreviewStyle.TwoPages);
            Assert.Equal("Zoom", PreviewStyle.Zoom.ToString());
        }

        /// <summary>
        /// As EditorComponent.Main (Calbelia.Pen.Editor) reads the command line the Organizer passes it:
        /// "&lt;path&gt;" /page=&lt;n&gt;.
        /// </summary>
        [Fact]
        public void CommandLineParserReadsAPathAndAnIntegerOption()
        {
            // The path contains a space, yet it is passed as one argument and must come back
            // unchanged.
            string path = Path.Combine(Path.GetTempPath(), "My Documents" + Path.DirectorySeparatorChar + "note.pen");
            CommandLineParser parser = new CommandLineParser();
            parser.AddAllowedOption("page", CommandLineOptionType.IntegerOption);

            parser.Parse(new string[] {path, "/page=3"});

            Assert.Equal(new string[] {path}, parser.Arguments);
            Assert.Equal(3, (int)parser.Options["page"]);

            parser.Parse(new string[] {path});
            // A second Parse without the option leaves it null, so parsing does not keep options
            // from the previous call.
            Assert.Null(parser.Options["page"]);
            // A value that is not an integer, given for an integer option, makes Parse throw
            // FormatException.
            Assert.Throws<FormatException>(() => parser.Parse(new string[] {"/page=two"}));
        }
    }
}
