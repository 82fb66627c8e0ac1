/*
 * Drives three integrations against the sample document: the Journal plug-in run through the
 * plug-in platform, the desktop-search indexer registered by its installer and fed one file, and
 * the shell extension exercised by starting ShellExample.exe and reading its console output. Tests
 * that need a plug-in directory or documents folder create them under one temp directory per test
 * instance, and Dispose stops any platform that was started and removes that directory. Results
 * are read back from files or process output rather than from return values.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using Calbelia.PlugIns;
using Calbelia.PlugIns.Core.Runtime;
using Xunit;

namespace Calbelia.Tests
{
    /// <summary>The Journal plug-in (Pen.Ink.JournalPlugIn), the desktop-search indexer (Calbelia.Pen.Gds) and the shell extension (Calbelia.Pen.ShellExtension).</summary>
    public class JournalGdsShellTests : IDisposable
    {
        private static readonly string BinDirectory = Path.GetDirectoryName(typeof(JournalGdsShellTests).Assembly.Location);
        private static readonly string Sample = Path.Combine(Path.Combine(BinDirectory, "data"), "sample.pen");
        private readonly string m_directory = Path.Combine(Path.GetTempPath(), "jgs-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // Not every test starts a platform, so the instance may be null here.
            if (Calbelia.PlugIns.Core.Runtime.Platform.Instance != null)
                Calbelia.PlugIns.Core.Runtime.Platform.Instance.Stop();
            if (Directory.Exists(m_directory))
                Directory.Delete(m_directory, true);
        }

        [Fact]
        public void JournalNoteGivesJournalTheStrokesOfTheDocument()
        {
            new Calbelia.Stubs.Journal.JournalInstaller().Install(new Hashtable());
            string record = Path.Combine(BinDirectory, "Journal.args.txt");
            // The record file is deleted first, so text from an earlier run cannot satisfy the
            // check.
            File.Delete(record);
            // The plug-in's whole folder is copied into the temp application directory's PlugIns
            // folder, where Scan looks.
            string target = Directory.CreateDirectory(Path.Combine(Path.Combine(m_directory, "PlugIns"), "Pen.Ink.JournalPlugIn")).FullName;
            foreach (string file in Directory.GetFiles(Path.Combine(Path.Combine(BinDirectory, "PlugIns"), "Pen.Ink.JournalPlugIn")))
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)));
            IApplicationPlatform platform = Calbelia.Pen.Ink.PlugIns.Platform.Initialize();
            platform.ApplicationDirectory = m_directory;
            platform.ApplicationModelAssembly = typeof(string).Assembly;
            platform.AddApplicationId("Calbelia.Pen.Organizer");
            platform.Scan();
            platform.Start();
            System.Collections.Generic.List<string> errors = new System.Collections.Generic.List<string>();
            // Only messages flagged as errors are collected; the handler is attached after Start,
            // so it sees messages from the Run below.
            platform.Log += (error, message) => { if (error) errors.Add(message); };
            ISelection selection = new Selection(new ISelectedItem[] { new SelectedItem(Calbelia.Pen.Ink.Sdk.DocumentSerializer.Load(Sample)) });

            // The plug-in is addressed by Id and given one Sdk document and no parameters.
            platform.Run("Pen.Ink.JournalPlugIn", new Calbelia.PlugIns.Core.Runtime.Action("CreateJournalNote"), selection, new object[0]);

            Assert.Empty(errors);
            // Journal appends its line once it has read the file: wait for the whole line.
            Assert.Contains("Journal note.isf\" | 2 strokes", ExportPlugInsTests.WaitForFile(record));
        }

        [Fact]
        public void IndexerRegistersThroughItsInstallerAndSendsTheDocumentFields()
        {
            // As Mono's installutil runs it: with no Context.
            Calbelia.Pen.Gds.Installer installer = new Calbelia.Pen.Gds.Installer();
            // The registration file is named after the indexer's full type name; Install must
            // write "Extension: pen" into it and Uninstall must remove it.
            string registration = GdsLib.Store.RegistrationFile(typeof(Calbelia.Pen.Gds.Indexer).FullName);

            installer.Install(new Hashtable());
            Assert.Contains("Extension: pen", File.ReadAllText(registration));

            // The index file may already hold text from earlier runs, so only what is appended
            // after this length is checked.
            int before = File.Exists(GdsLib.Store.IndexFile) ? File.ReadAllText(GdsLib.Store.IndexFile).Length : 0;
            new Calbelia.Pen.Gds.Indexer().HandleFile(Sample, new GdsLib.GoogleDesktopSearchEventFactory());
            string indexed = File.ReadAllText(GdsLib.Store.IndexFile).Substring(before);
            // The content field starts with the subject and the keywords, followed by further
            // values taken from the document.
            Assert.Contains("content: Project meeting, budget, planning, AJX-AAA-BBB-CC, ", indexed);
            Assert.Contains("uri: " + Sample, indexed);
            Assert.Contains("author: Anna Meyer", indexed);

            installer.Uninstall(new Hashtable());
            Assert.False(File.Exists(registration));
        }

        [Fact]
        public void ShellExampleShowsTheMenuColumnsInfoTipAndThumbnailOfTheSample()
        {
            // CreateDirectory returns the directory's info, and the thumbnail path is built inside
            // it.
            string thumbnail = Path.Combine(Directory.CreateDirectory(m_directory).FullName, "sample.png");
            // Both paths are quoted, so paths containing spaces reach the example as single
            // arguments.
            string output = RunShellExample("\"" + Sample + "\" \"" + thumbnail + "\"");

            // ToString with the current culture, so the expected text follows the machine's date
            // format, as the example's output does.
            string lastDownloaded = new DateTime(2008, 5, 14, 10, 20, 30).ToString();
            // For a single file the menu offers Print and Group but not Ungroup.
            Assert.Contains("\n  Print\n  Group\n", output);
            Assert.DoesNotContain("Ungroup", output);
            Assert.Contains("Columns:\n  To: \n  Subject: Project meeting\n  Last downloaded: " + lastDownloaded + "\n  Comment: \n", output);
            Assert.Contains("Info tip:\n  Subject: Project meeting\n  Pages: 1\n  Last downloaded: " + lastDownloaded + "\n  Keywords: budget, planning\n", output);
            using (System.Drawing.Image image = System.Drawing.Image.FromFile(thumbnail))
                Assert.Equal(96, image.Width);
        }

        [Fact]
        public void ShellGroupMergesTheSelectedFilesThroughTheOrganizer()
        {
            // As the setup does: the access manager and the Organizer registered.
            Calbelia.Pen.Settings.Initialize();
            Calbelia.FileSystem.AccessManager.Server.Installer installer = new Calbelia.FileSystem.AccessManager.Server.Installer();
            installer.Context = new InstallContext();
            installer.Install(new Hashtable());
            Calbelia.Pen.Configuration.RegisterOrganizer(Path.Combine(BinDirectory, "Pen.Organizer.exe"), false);
            string documents = Directory.CreateDirectory(Path.Combine(m_directory, "Documents")).FullName + "/";
            string previous = Calbelia.Pen.Configuration.DocumentsDir;
            // DocumentsDir is static configuration, so it is swapped for the temp folder and
            // restored in finally.
            Calbelia.Pen.Configuration.DocumentsDir = documents;
            try
            {
                string first = Path.Combine(documents, "First.pen"), second = Path.Combine(documents, "Second.pen");
                File.Copy(Sample, first);
                File.Copy(Sample, second);

                // The /group switch groups the listed files, and the output line is compared
                // verbatim.
                Assert.Contains("Group: 0x00000000", RunShellExample("\"" + first + "\" \"" + second + "\" /group"));
                // The group takes the first document's place, with the pages of both.
                Assert.Equal(new[] { first }, Directory.GetFiles(documents, "*.pen"));
                // Two pages: the one from First.pen and the one merged in from Second.pen.
                Assert.Equal(2, Calbelia.Pen.Ink.HandwrittenData.DocumentSerializerFactory.Create().Load(first, Calbelia.Pen.Ink.HandwrittenData.ModelType.All).Pages.Count);
            }
            finally
            {
                Calbelia.Pen.Configuration.DocumentsDir = previous;
            }
        }

        /// <summary>The shell example's output; it is ended if it waits (in an error box) for a minute.</summary>
        private static string RunShellExample(string arguments)
        {
            System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo(Path.Combine(BinDirectory, "ShellExample.exe"), arguments);
            // UseShellExecute must be false for standard output to be redirected.
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            using (System.Diagnostics.Process example = System.Diagnostics.Process.Start(start))
            {
                // Output is read asynchronously before waiting, so a full pipe cannot stall the
                // child while the test waits; after the 60000 ms wait or a kill, Result holds
                // everything that was written, with "\r" removed so the checks can use "\n".
                System.Threading.Tasks.Task<string> output = example.StandardOutput.ReadToEndAsync();
                if (!example.WaitForExit(60000))
                    example.Kill();
                return output.Result.Replace("\r", "");
            }
        }
    }
}
