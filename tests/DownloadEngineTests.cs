using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Calbelia.Pen;
using Calbelia.Pen.Device;
using Calbelia.Pen.ApplicationsConfiguration.Export;
using Calbelia.Pen.Ink.Download;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Profile;
using Xunit;

namespace Calbelia.Tests
{
    /// <summary>
    /// The download engine (Pen.Ink.Download.Host, Calbelia.Pen.Ink.Download.*) as the device engine's extension,
    /// on a simulated pen: the device engine (started through Pen.LplsHost.exe) starts it, a
    /// docked pen is downloaded at once (SynchronizeWhen ImmediateSilent) and its pages become
    /// documents in DocumentsDir; the training sync handler (MySTrainingSynchHandler) hears the document set.
    /// </summary>
    public class DownloadEngineFixture : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "calbelia-download-" + Guid.NewGuid().ToString("N"));
        public readonly string Pens, Documents;
        public readonly IEngine Engine;
        private readonly Process m_phal;
        private readonly string m_oldDocumentsDir, m_oldDirectory;
        private readonly SynchronizeWhen m_oldSynchronizeWhen;
        private readonly bool m_oldBlocking;
        private readonly Calbelia.Pen.Ink.Download.FileNamingMode m_oldNaming;

        public DownloadEngineFixture()
        {
            Pens = Path.Combine(Root, "pens");
            Documents = Path.Combine(Root, "Documents") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(Pens);
            Directory.CreateDirectory(Documents);
            Environment.SetEnvironmentVariable("EVMETIX_PENS", Pens);
            string bin = Path.GetDirectoryName(typeof(DeviceEngine).Assembly.Location);
            ProcessStartInfo phal = new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "LPhal.exe") + "\"");
            phal.UseShellExecute = false;
            m_phal = Process.Start(phal);

            Settings.Initialize();
            // The Organizer's Inbox in another runner may have started a download engine, and it a
            // device engine, that see other pens.
            EndEngines(DeviceEngine.Get());
            m_oldDocumentsDir = Calbelia.Pen.Configuration.DocumentsDir;
            Calbelia.Pen.Configuration.DocumentsDir = Documents;
            m_oldBlocking = Settings.Download.BlockingWindowsAllowed;
            Settings.Download.BlockingWindowsAllowed = false;
            m_oldNaming = Settings.Download.FileNaming;
            Settings.Download.FileNaming = Calbelia.Pen.Ink.Download.FileNamingMode.Subject;
            // The same install id for the machine and the user: a regular launch, no wizard.
            SingleSectionProfile download = new SingleSectionProfile(ProfileRepository.CurrentProduct, "Download");
            string installId = Guid.NewGuid().ToString();
            download.LocalMachine.SetValue("InstallGuid", installId);
            download.CurrentUser.SetValue("InstallGuid", installId);
            // MySTrainingSynchHandler writes TrainingFiles.txt in the current folder.
            m_oldDirectory = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Root;

            Install(new Calbelia.FileSystem.AccessManager.Server.Installer());
            Install(new Calbelia.Pen.Device.Server.Installer());
            Install(new Calbelia.Pen.Ink.Download.Host.Installer());
            Engine = DeviceEngine.Create();
            // The device engine starts the download engine as its extension: once that is ready, the
            // tests' clients (MySTrainingSynchHandler) find it running and start no second one beside it.
            Assert.True(Calbelia.Pen.Device.Configuration.Extension.CreateReadyEvent("Pen.Ink.Download").WaitOne(60000));
            m_oldSynchronizeWhen = Engine.SynchronizeWhen;
            Engine.SynchronizeWhen = SynchronizeWhen.ImmediateSilent;
        }

        private static void Install(System.Configuration.Install.Installer installer)
        {
            installer.Context = new InstallContext();
            installer.Install(new Hashtable());
        }

        /// <summary>Writes (or rewrites) a page of the pen "dl" with the given strokes.</summary>
        public void WritePage(string address, params string[] strokes)
        {
            string dir = Path.Combine(Pens, "dl");
            Directory.CreateDirectory(Path.Combine(dir, "pages"));
            File.WriteAllText(Path.Combine(dir, "pen.txt"), "id=0x3456789CDE\nplatform=X/R4.2/Dickens\nbrand=Calbelia\nbattery=70\n");
            File.WriteAllText(Path.Combine(dir, "pages", address + ".txt"),
                "category=evmetix::notepad\npad=Test pad\n" + string.Join("", Array.ConvertAll(strokes, s => "stroke " + s + "\n")));
        }

        public void Dock(bool docked)
        {
            string file = Path.Combine(Pens, "dl", "docked");
            if (docked) File.WriteAllText(file, "");
            else File.Delete(file);
        }

        /// <summary>Runs start (a dock, an import) and returns the document set MySTrainingSynchHandler wrote when the download ended.</summary>
        public string[] DocumentSet(Action start)
        {
            File.Delete(Path.Combine(Root, "TrainingFiles.txt"));
            ManualResetEvent done = new ManualResetEvent(false);
            using (new MySTrainingSynchHandler.SynchronizerClient(done))
            {
                start();
                Assert.True(done.WaitOne(120000), "the document set did not complete");
            }
            return File.ReadAllLines(Path.Combine(Root, "TrainingFiles.txt"));
        }

        /// <summary>Docks the pen and returns the document set MySTrainingSynchHandler wrote when the download ended.</summary>
        public string[] Download()
        {
            string[] documents = DocumentSet(() => Dock(true));
            Dock(false);
            // The PHAL stand-in polls the folder: the undocking must be seen before the next dock.
            string id = new Evmetix.PenId(0x3456789CDE).ToString();
            for (int i = 0; i < 100 && Engine.PenManager.GetPen(id).IsDocked; i++) Thread.Sleep(200);
            Assert.False(Engine.PenManager.GetPen(id).IsDocked, "the undocking was not seen");
            // Then the engine ends that dock's work; a user docks the pen again seconds later, not at once.
            Thread.Sleep(3000);
            return documents;
        }

        /// <summary>Ends the device engine and the download engine, if one runs.</summary>
        internal static void EndEngines(IEngine engine)
        {
            string bin = Path.GetDirectoryName(typeof(DeviceEngine).Assembly.Location);
            Process[] engines = Calbelia.Diagnostics.ProcessServices.GetProcessesByPath(Path.Combine(bin, "Pen.LplsHost.exe"));
            Process[] downloads = Calbelia.Diagnostics.ProcessServices.GetProcessesByPath(Path.Combine(bin, "Pen.Ink.Download.Host.exe"));
            try { Synchronizer.Get().Exit(); } catch (Exception) { }
            try { engine.Exit(); } catch (Exception) { }
            // The engines quit their message loops; they must be gone before the display they run on, and
            // before the next engines start.
            foreach (Process process in engines.Concat(downloads))
            {
                if (!WaitForExit(process, 15000))
                    try { process.Kill(); } catch (InvalidOperationException) { } // it has exited meanwhile
                WaitForExit(process, 5000);
            }
        }

        /// <summary>
        /// Polled: Mono's Process.WaitForExit returns at once (false) for a process that another process
        /// started. True once the process has exited.
        /// </summary>
        internal static bool WaitForExit(Process process, int milliseconds)
        {
            for (int i = 0; i < milliseconds / 100 && !process.HasExited; i++)
                Thread.Sleep(100);
            return process.HasExited;
        }

        public void Dispose()
        {
            try { Engine.SynchronizeWhen = m_oldSynchronizeWhen; } catch (Exception) { }
            EndEngines(Engine);
            // Other tests' device engines and other runners' programs start no download engine.
            new Calbelia.Pen.Ink.Download.Host.Installer().Uninstall(new Hashtable());
            try { m_phal.Kill(); } catch (Exception) { }
            Calbelia.Pen.Configuration.DocumentsDir = m_oldDocumentsDir;
            Settings.Download.BlockingWindowsAllowed = m_oldBlocking;
            Settings.Download.FileNaming = m_oldNaming;
            Environment.CurrentDirectory = m_oldDirectory;
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }

    public class DownloadEngineTests : IClassFixture<DownloadEngineFixture>
    {
        private readonly DownloadEngineFixture m_fixture;

        public DownloadEngineTests(DownloadEngineFixture fixture)
        {
            m_fixture = fixture;
        }

        private static int StrokeCount(string path)
        {
            return DocumentSerializerFactory.Create().Load(path).Pages[0].Strokes.Count;
        }

        [Fact]
        public void DockedPenPagesBecomeDocumentsAndALaterDownloadUpdatesThem()
        {
            string first = "2026-01-02T10:00:00Z 10,10 20,20 30,25", second = "2026-01-02T10:00:05Z 50,50 60,70";
            m_fixture.WritePage("7.1.2.3", first, second);
            m_fixture.WritePage("7.1.2.4", "2026-01-02T10:01:00Z 100,100 120,110");
            string expected = FileNameBuilder.BuildDownloadFilePath(m_fixture.Documents, "", DateTime.Now, "Untitled",
                                                                    Calbelia.Pen.Ink.Download.FileNamingMode.Subject);

            // Clients hear the set's Updated once, when its lists change: the Organizer begins each
            // document it names (and begins it again at a second Updated). The new set is heard
            // synchronously, as MySTrainingSynchHandler hears it, so the engine raises nothing on it before the
            // subscription.
            int updates = 0;
            Calbelia.Runtime.Remoting.EventReceiver.Get(Synchronizer.Get()).AddEvent((int)Calbelia.Pen.Ink.Download.SynchronizerEvent.NewDocumentSet, delegate(object sender, EventArgs args)
            {
                Calbelia.Runtime.Remoting.EventReceiver.Get(((NewDocumentSetArgs)args).DocumentSet).AddEvent((int)DocumentSetEvent.Updated, delegate { Interlocked.Increment(ref updates); }, true);
            });
            string[] documents = m_fixture.Download();
            Assert.Equal(1, updates);
            Assert.Equal(2, documents.Length);
            Assert.Contains(expected, documents);
            foreach (string document in documents)
            {
                Assert.True(File.Exists(document), document);
                Assert.Equal(Path.GetFullPath(m_fixture.Documents), Path.GetDirectoryName(document) + Path.DirectorySeparatorChar);
            }
            string page3 = Array.Find(documents, d => DocumentSerializerFactory.Create().Load(d).Pages[0].Address == "7.1.2.3");
            Assert.Equal(2, StrokeCount(page3));
            // The pen's black ink stays black (opaque), as the preview draws it.
            Assert.Equal(System.Drawing.Color.Black.ToArgb(), DocumentSerializerFactory.Create().Load(page3).Pages[0].Strokes[0].Color);

            // The same page again, with one stroke more: its document is updated, none is made.
            File.Delete(Path.Combine(m_fixture.Pens, "dl", "pages", "7.1.2.4.txt"));
            m_fixture.WritePage("7.1.2.3", first, second, "2026-01-03T08:00:00Z 200,200 210,230");
            string[] updated = m_fixture.Download();
            Assert.Equal(new string[] { page3 }, updated);
            Assert.Equal(3, StrokeCount(page3));
            Assert.Equal(2, Directory.GetFiles(m_fixture.Documents, "*.pen").Length);
        }

        [Fact]
        public void APageWithUnknownPaperIsDownloadedWithoutPadFileAndShownPadMissing()
        {
            string pages = Path.Combine(m_fixture.Pens, "dl", "pages"), file = Path.Combine(pages, "9.1.2.3.txt");
            m_fixture.WritePage("9.1.2.3", "2026-01-04T10:00:00Z 10,10 20,20");
            foreach (string old in Directory.GetFiles(pages)) if (old != file) File.Delete(old);
            // No "pad=" line: the paper manager knows no paper for the page.
            File.WriteAllText(file, File.ReadAllText(file).Replace("pad=Test pad\n", ""));
            try
            {
                string[] documents = m_fixture.Download();
                Assert.Single(documents);
                Assert.False(DocumentSerializerFactory.Create().Load(documents[0]).Pages[0].PadFileProvided);
                File.Delete(documents[0]);
                IPen pen = m_fixture.Engine.PenManager.GetPen(new Evmetix.PenId(0x3456789CDE).ToString());
                Assert.Contains(pen.PageList.PadMissing, t => t.PageAddress == "9.1.2.3#0");
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void TheRuleOfAPageActivityRunsItsPlugInAfterTheDownload()
        {
            string file = Path.Combine(m_fixture.Pens, "dl", "pages", "8.1.2.3.txt"), rules = new ExportConfiguration().RulesFilePath;
            m_fixture.WritePage("8.1.2.3", "2026-01-05T10:00:00Z 10,10 20,20");
            File.AppendAllText(file, "service=evmetix::note\n");
            foreach (string old in Directory.GetFiles(Path.GetDirectoryName(file))) if (old != file) File.Delete(old);
            string images = Path.Combine(m_fixture.Root, "images");
            Directory.CreateDirectory(Path.GetDirectoryName(rules));
            RuleCollectionSerializer.Save(new RuleCollection(new[] { new Rule(ActivityType.Note, "SaveAsImage", new object[] { images }) }), rules);
            try
            {
                string[] documents = m_fixture.Download();
                Assert.Single(documents);
                Assert.Single(Directory.GetFiles(images, Path.GetFileNameWithoutExtension(documents[0]) + "*"));
                File.Delete(documents[0]);
            }
            finally { File.Delete(rules); File.Delete(file); }
        }

        [Fact]
        public void APgcFileIsImportedAsADocument()
        {
            // Pen 0x2345678ABC, which has no pen folder, saved page 5.1.2.3 (0x0005000100020003) in a file.
            string path = Path.Combine(m_fixture.Root, "pen.pgc");
            byte[] page = System.Text.Encoding.UTF8.GetBytes("pad=Test pad\nstroke 2026-01-05T10:00:00Z 10,10 20,20\nstroke 2026-01-05T10:00:02Z 30,30 40,45\n");
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                Action<ulong, int> put = (value, size) => { for (int i = size - 1; i >= 0; i--) w.Write((byte)(value >> (8 * i))); };
                put(0x0100, 2);                                                                   // version 1.0
                put(24, 2); put(0x0005000100020003, 8); put(0, 2); put(0, 8); put(1, 2); put(1, 2); // request header: one page, one property
                put(0x0005000100020003, 8); put((ulong)page.Length, 4); put(0, 3); w.Write(page);  // the page
                put(0, 2); put(5, 1); put(0x2345678ABC, 8);                                        // PenId, a Long
            }

            // A file with no PGC data is refused (it makes no document set), and the import queued after it still runs.
            string bad = Path.Combine(m_fixture.Root, "bad.pgc");
            File.WriteAllText(bad, "not a PGC file\n");
            m_fixture.Engine.Synchronizer.Start(new[] { bad }, SynchronizeWhen.ImmediateSilent, TransferMode.Copy);

            // The Organizer's Import PGC opens its file dialog there: with no Bluetooth stack, the documents folder.
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal), m_fixture.Engine.PgcFolder);
            string[] documents = m_fixture.DocumentSet(() => m_fixture.Engine.Synchronizer.Start(new[] { path }, SynchronizeWhen.ImmediateSilent, TransferMode.Copy));
            Assert.Single(documents);
            Assert.Equal("5.1.2.3", DocumentSerializerFactory.Create().Load(documents[0]).Pages[0].Address);
            Assert.Equal(2, StrokeCount(documents[0]));
            File.Delete(documents[0]);
        }

        [Fact]
        public void AnR3PensPagesBecomeDocumentsAndItsOutboxItemsAreProcessed()
        {
            string dir = Path.Combine(m_fixture.Pens, "r3"), docked = Path.Combine(dir, "docked");
            Directory.CreateDirectory(Path.Combine(dir, "pages"));
            Directory.CreateDirectory(Path.Combine(dir, "outbox"));
            File.WriteAllText(Path.Combine(dir, "pen.txt"), "id=0x4567890DEF\nplatform=X/R3/Shakespeare\n");
            // Strokes written now: newer than the pen's last download, whenever the test runs.
            string now = DateTime.UtcNow.ToString("s") + "Z";
            foreach (string address in new[] { "6.1.2.3", "6.1.2.4" })
                File.WriteAllText(Path.Combine(dir, "pages", address + ".txt"), "pad=Test pad\nstroke " + now + " 10,10 20,20\n");
            File.WriteAllText(Path.Combine(dir, "outbox", "order.txt"), "time=" + now + "\nservice=Order form\npage=6.1.2.3\n");
            File.WriteAllText(Path.Combine(dir, "outbox", "mail.txt"), "time=" + now + "\nservice=Send mail\nnetwork=1\n");
            string[] documents = null;
            try
            {
                documents = m_fixture.DocumentSet(() => File.WriteAllText(docked, ""));
                Assert.Equal(new[] { "6.1.2.3", "6.1.2.4" }, documents.Select(d => DocumentSerializerFactory.Create().Load(d).Pages[0].Address).OrderBy(a => a));
                IPen pen = m_fixture.Engine.PenManager.GetPen(new Evmetix.PenId(0x4567890DEF).ToString());
                Assert.Equal(2, pen.Outbox.Items.Length);
                Assert.All(pen.Outbox.Items, item => Assert.True(item.Processed, item.Name));
            }
            finally
            {
                File.Delete(docked);
                if (documents != null) foreach (string document in documents) File.Delete(document);
            }
        }
    }
}
