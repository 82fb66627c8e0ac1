/*
 * Runs each export plug-in through the plug-in platform the way a host does. StartPlatform copies
 * the built plug-in folders into a fresh temporary application folder, then initializes, scans and
 * starts the platform. Each test runs one action on a selection and checks what the program the
 * test installed wrote to disk. RecognizedSample turns the bundled sample.pen into a document with
 * recognized text, a subject and a recipient, saved in the test folder and reloaded through the
 * SDK serializer the hosts use. Errors the platform logs are collected and must stay empty.
 * Dispose stops the platform singleton and deletes the folder.
 */
using System;
using System.IO;
using System.Threading;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.PlugIns;
using Calbelia.PlugIns.Core.Runtime;
using Microsoft.Win32;
using Xunit;

namespace Calbelia.Tests
{
    /// <summary>The export plug-ins (Pen.Ink.*PlugIn) run through the platform on the stand-ins of their applications.</summary>
    public class ExportPlugInsTests : IDisposable
    {
        /// <summary>
        /// The test assembly's folder, which holds the built plug-ins under PlugIns and the sample
        /// document under data.
        /// </summary>
        private static readonly string BinDirectory = Path.GetDirectoryName(typeof(ExportPlugInsTests).Assembly.Location);
        /// <summary>
        /// A GUID-named folder. xUnit creates a new instance of the class for each test, so each
        /// test gets its own folder.
        /// </summary>
        private readonly string m_directory = Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // Instance is null when no platform was started. Otherwise the platform is stopped
            // before its folder is removed.
            if (Calbelia.PlugIns.Core.Runtime.Platform.Instance != null)
                Calbelia.PlugIns.Core.Runtime.Platform.Instance.Stop();
            Directory.Delete(m_directory, true);
        }

        /// <summary>The platform of a host whose PlugIns folder holds the given built plug-ins.</summary>
        private IApplicationPlatform StartPlatform(params string[] plugInIds)
        {
            // Each id names a folder under the built PlugIns folder, and its files are copied flat
            // into the same id under the test's PlugIns folder. With no ids, the platform loads
            // only what an earlier call already copied there.
            foreach (string id in plugInIds)
            {
                string target = Path.Combine(Path.Combine(m_directory, "PlugIns"), id);
                Directory.CreateDirectory(target);
                foreach (string file in Directory.GetFiles(Path.Combine(Path.Combine(BinDirectory, "PlugIns"), id)))
                    File.Copy(file, Path.Combine(target, Path.GetFileName(file)));
            }
            // Directory, model assembly and application id are all set before Scan reads the
            // PlugIns folder, and Scan runs before Start.
            IApplicationPlatform platform = Calbelia.Pen.Ink.PlugIns.Platform.Initialize();
            platform.ApplicationDirectory = m_directory;
            platform.ApplicationModelAssembly = typeof(string).Assembly;
            platform.AddApplicationId("Calbelia.Pen.Organizer");
            platform.Scan();
            platform.Start();
            return platform;
        }

        /// <summary>The sample document, recognized as text (Calbelia.Pen.Ink.HandwrittenData), opened as the hosts open it (Calbelia.Pen.Ink.Sdk).</summary>
        private Calbelia.Pen.Ink.Sdk.IDocument RecognizedSample(string text)
        {
            IDocumentSerialization serializer = DocumentSerializerFactory.Create();
            // The sample is loaded with every model type, so its pages, areas and properties can
            // all be edited.
            IDocument doc = serializer.Load(Path.Combine(Path.Combine(BinDirectory, "data"), "sample.pen"), ModelType.All);
            // The recognized text is stored as a custom attribute of the first page's drawing
            // area. The document-saving test expects exactly this text in its output.
            doc.Pages[0].Areas.Drawing.CustomAttributes["calbelia_recognition_result"] = text;
            doc.LssProperties.Subject = "Budget";
            doc.LssProperties.To = "anna@example.com";
            // Saved as Meeting.pen, so output files named after the document start with Meeting.
            string path = Path.Combine(m_directory, "Meeting.pen");
            serializer.Save(path, doc);
            // Reloaded through the SDK serializer so the plug-ins get the SDK document type.
            return Calbelia.Pen.Ink.Sdk.DocumentSerializer.Load(path);
        }

        private static ISelection Select(object item)
        {
            // A selection holding exactly one item.
            return new Selection(new ISelectedItem[] { new SelectedItem(item) });
        }

        /// <summary>The record a started program writes, once its line is whole.</summary>
        internal static string WaitForFile(string path)
        {
            // The program writes its line once created: the file may be there and still empty.
            for (int i = 0; i < 100 && !(File.Exists(path) && File.ReadAllText(path).EndsWith(Environment.NewLine)); i++)
                Thread.Sleep(100);
            // The loop above polls up to 100 times at 100 ms, about 10 seconds. After that the
            // file is read as it is, and if it is still missing ReadAllText throws.
            return File.ReadAllText(path);
        }

        [Fact]
        public void TrainerActionStartsTheRegisteredTrainer()
        {
            string trainer = Path.Combine(BinDirectory, "MyScriptTrainer.exe");
            string record = Path.Combine(BinDirectory, "MyScriptTrainer.args.txt");
            // The old record is deleted first, so a line left by an earlier run cannot satisfy the
            // wait.
            File.Delete(record);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Calbelia\io2Software\CurrentVersion\Paths"))
                key.SetValue("MyScriptTrainerPath", trainer);
            IApplicationPlatform platform = StartPlatform("Pen.Ink.MyScriptTrainerPlugIn");

            platform.Run("Pen.Ink.MyScriptTrainerPlugIn", new Calbelia.PlugIns.Core.Runtime.Action("LaunchHwrTraining"), Selection.Empty, new object[0]);

            // A record that is a single empty line means the program was started with no
            // arguments.
            Assert.Equal("" + Environment.NewLine, WaitForFile(record));
        }

        [Fact]
        public void WordSavesTheRecognizedTextAndIsNotOfferedWhenNotInstalled()
        {
            Directory.CreateDirectory(m_directory);
            // With the application's class registration removed, the platform must leave the
            // plug-in out of its registry.
            Registry.ClassesRoot.DeleteSubKeyTree("Word.Application", false);
            IApplicationPlatform platform = StartPlatform("Pen.Ink.WordPlugIn");
            Assert.Null(platform.PlugInRegistry["Pen.Ink.WordPlugIn"]);
            // Stopped so that a second platform can start once the application is installed.
            platform.Stop();

            new Calbelia.Stubs.Word.WordInstaller().Install(new System.Collections.Hashtable());
            // The plug-in files are already in the test's PlugIns folder from the first start, so
            // no ids are passed.
            platform = StartPlatform();
            Calbelia.Pen.Ink.Sdk.IDocument document = RecognizedSample("Call Anna back");
            string destination = Directory.CreateDirectory(Path.Combine(m_directory, "out")).FullName;
            System.Collections.Generic.List<string> errors = new System.Collections.Generic.List<string>();
            platform.Log += (error, message) => { if (error) errors.Add(message); };

            // The first argument is null and the second is the output folder. The output is named
            // after the document, Meeting.doc, and must hold exactly the recognized text.
            platform.Run("Pen.Ink.WordPlugIn", new Calbelia.PlugIns.Core.Runtime.Action("SaveAsWordDocument"), Select(document), new object[] { null, destination });

            Assert.Empty(errors);
            Assert.Equal("Call Anna back", File.ReadAllText(Path.Combine(destination, "Meeting.doc")));
        }
    
        [Fact]
        public void OutlookCreateEmailGivesTheMailWithTheDocumentFields()
        {
            Directory.CreateDirectory(m_directory);
            Registry.ClassesRoot.DeleteSubKeyTree("MAPI.Session", false);
            new Calbelia.Stubs.Outlook.OutlookInstaller().Install(new System.Collections.Hashtable());
            IApplicationPlatform platform = StartPlatform("Pen.Ink.OutlookPlugIn");
            System.Collections.Generic.List<string> errors = new System.Collections.Generic.List<string>();
            platform.Log += (error, message) => { if (error) errors.Add(message); };
            string store = Calbelia.Stubs.Outlook.Item.Folder;
            // The store can hold mails from earlier runs, so the test counts them first and
            // expects exactly one more.
            int before = Directory.GetFiles(store, "*.txt").Length;

            platform.Run("Pen.Ink.OutlookPlugIn", new Calbelia.PlugIns.Core.Runtime.Action("CreateEmail"), Select(RecognizedSample("Call Anna back")), new object[0]);

            Assert.Empty(errors);
            string[] mails = Directory.GetFiles(store, "*.txt");
            Assert.Equal(before + 1, mails.Length);
            // Sorted by last write time, oldest first, so the last entry is the mail just made.
            Array.Sort(mails, (a, b) => File.GetLastWriteTimeUtc(a).CompareTo(File.GetLastWriteTimeUtc(b)));
            string mail = File.ReadAllText(mails[mails.Length - 1]);
            Assert.StartsWith("Kind: Mail", mail);
            Assert.Contains("Subject: Budget", mail);
            Assert.Contains("To: anna@example.com", mail);
        }

        /// <summary>The platform's error messages while it runs.</summary>
        private static System.Collections.Generic.List<string> Errors(IApplicationPlatform platform)
        {
            System.Collections.Generic.List<string> errors = new System.Collections.Generic.List<string>();
            // The handler is subscribed at once and the list is returned live, so it fills with
            // every error logged from then on.
            platform.Log += (error, message) => { if (error) errors.Add(message); };
            return errors;
        }

        /// <summary>The newest file matching pattern in folder.</summary>
        private static string Newest(string folder, string pattern)
        {
            // Sorted by last write time, oldest first, so the last element is the newest. With no
            // match, indexing at -1 throws.
            string[] files = Directory.GetFiles(folder, pattern);
            Array.Sort(files, (a, b) => File.GetLastWriteTimeUtc(a).CompareTo(File.GetLastWriteTimeUtc(b)));
            return files[files.Length - 1];
        }

        [Fact]
        public void ImagingSaveAsImageWritesThePagesIntoANewFolder()
        {
            Directory.CreateDirectory(m_directory);
            IApplicationPlatform platform = StartPlatform("Pen.Ink.ImagingPlugIn");
            System.Collections.Generic.List<string> errors = Errors(platform);
            Calbelia.Pen.Ink.Sdk.IDocument document = RecognizedSample("Call Anna back");
            // The destination folder does not exist yet, so the plug-in has to create it.
            string destination = Path.Combine(Path.Combine(m_directory, "images"), "new");

            platform.Run("Pen.Ink.ImagingPlugIn", new Calbelia.PlugIns.Core.Runtime.Action("SaveAsImage"), Select(document), new object[] { null, destination });

            Assert.Empty(errors);
            string[] images = Directory.GetFiles(destination, "Meeting*");
            // One image per page. Each must have more than five dark pixels, as counted by
            // PageEditorTests.DarkPixels, so the ink was drawn.
            Assert.Equal(document.Pages.Count, images.Length);
            Assert.All(images, image => { using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(image)) Assert.True(PageEditorTests.DarkPixels(bitmap) > 5); });

            // With no folder passed, the pages of each of two documents go beside that document.
            string other = Directory.CreateDirectory(Path.Combine(m_directory, "other")).FullName;
            File.Copy(document.FullName, Path.Combine(other, "Minutes.pen"));
            Calbelia.Pen.Ink.Sdk.IDocument minutes = Calbelia.Pen.Ink.Sdk.DocumentSerializer.Load(Path.Combine(other, "Minutes.pen"));
            // Two documents are selected and no arguments are passed.
            platform.Run("Pen.Ink.ImagingPlugIn", new Calbelia.PlugIns.Core.Runtime.Action("SaveAsImage"), new Selection(new ISelectedItem[] { new SelectedItem(document), new SelectedItem(minutes) }), new object[0]);

            Assert.Empty(errors);
            // The +1 is the .pen file itself, which matches the same name pattern beside the page
            // images.
            Assert.Equal(document.Pages.Count + 1, Directory.GetFiles(m_directory, "Meeting*").Length);
            Assert.Equal(minutes.Pages.Count + 1, Directory.GetFiles(other, "Minutes*").Length);
        }

        [Fact]
        public void OutlookTemporaryFilesOfADocumentWithNoPagesAreDisposedAtOnce()
        {
            // No page gives no image for the mail client to read: Dispose has nothing to wait for.
            Directory.CreateDirectory(m_directory);
            // The type is loaded by reflection from the built plug-in's own assembly, since the
            // test project does not reference that assembly.
            Type type = System.Reflection.Assembly.LoadFrom(Path.Combine(Path.Combine(Path.Combine(BinDirectory, "PlugIns"), "Pen.Ink.OutlookPlugIn"), "Pen.Ink.OutlookPlugIn.dll")).GetType("Calbelia.Pen.Ink.PlugIns.Outlook.TemporaryFiles");
            // A document fresh from the factory, adapted to the SDK interface, has no pages.
            object document = Calbelia.Pen.Ink.HandwrittenData.Factory.CreateDocument().GetAdapter(typeof(Calbelia.Pen.Ink.Sdk.IDocument));
            IDisposable files = (IDisposable)Activator.CreateInstance(type, document);
            // Dispose runs on a background thread. If it hangs, the Join fails the test after 10
            // seconds without blocking the run, and the thread does not keep the process alive.
            Thread dispose = new Thread(files.Dispose) { IsBackground = true };
            dispose.Start();
            Assert.True(dispose.Join(10000), "Dispose still waits");
        }

        [Fact]
        public void LotusNotesCreateEmailGivesTheMemoWithTheDocumentFields()
        {
            Directory.CreateDirectory(m_directory);
            new Calbelia.Stubs.LotusNotes.LotusNotesInstaller().Install(new System.Collections.Hashtable());
            IApplicationPlatform platform = StartPlatform("Pen.Ink.LotusNotesPlugIn");
            System.Collections.Generic.List<string> errors = Errors(platform);

            platform.Run("Pen.Ink.LotusNotesPlugIn", new Calbelia.PlugIns.Core.Runtime.Action("CreateEmail"), Select(RecognizedSample("Call Anna back")), new object[0]);

            Assert.Empty(errors);
            // The newest memo is read, since earlier runs may have left others in the same folder.
            string memo = File.ReadAllText(Newest(Calbelia.Stubs.LotusNotes.NotesSession.Folder, "Memo*.txt"));
            Assert.StartsWith("Form: Memo", memo);
            Assert.Contains("Subject: Budget", memo);
            Assert.Contains("EnterSendTo: anna@example.com", memo);
        }

        [Fact]
        public void PostItCreatePostItGivesANoteFromEachPageImage()
        {
            Directory.CreateDirectory(m_directory);
            new Calbelia.Stubs.PostIt.PostItInstaller().Install(new System.Collections.Hashtable());
            IApplicationPlatform platform = StartPlatform("Pen.Ink.PostItPlugIn");
            System.Collections.Generic.List<string> errors = Errors(platform);

            platform.Run("Pen.Ink.PostItPlugIn", new Calbelia.PlugIns.Core.Runtime.Action("CreatePostIt"), Select(RecognizedSample("Call Anna back")), new object[0]);

            Assert.Empty(errors);
            string note = File.ReadAllText(Newest(Calbelia.Stubs.PostIt.MakeANote.Folder, "Note*.txt"));
            // The note names a JPEG with a nonzero size, such as "Image: Note3.jpg, 2048 bytes"; a
            // size of 0 fails the pattern.
            Assert.Matches(@"^Image: Note\d+\.jpg, [1-9]\d* bytes", note);
        }

        [Fact]
        public void TextConvertStartsTheConverterOnATemporaryCopy()
        {
            // A program that records its arguments (the form processor's stand-in) stands as the TextConverter.
            string recorder = Path.Combine(BinDirectory, "FormProcessor.exe");
            string record = Path.Combine(BinDirectory, "FormProcessor.args.txt");
            File.Delete(record);
            // The current registration is saved so that finally can restore it, or remove it if
            // there was none.
            string previous = Calbelia.Pen.Configuration.TextConverterPath;
            Calbelia.Pen.Configuration.RegisterTextConverter(recorder, false);
            try
            {
                IApplicationPlatform platform = StartPlatform("Pen.Ink.TextConverterPlugIn");
                System.Collections.Generic.List<string> errors = Errors(platform);
                object context = new Calbelia.Pen.Ink.PlugIns.Utilities.ExportContext(true, null, false);

                platform.Run("Pen.Ink.TextConverterPlugIn", new Calbelia.PlugIns.Core.Runtime.Action("LaunchTextConverter"), Select(RecognizedSample("Call Anna back")), new object[] { context });

                Assert.Empty(errors);
                // Recorded as "<copy>" "/new": the document saved as a new file in the temp folder.
                string[] arguments = WaitForFile(record).Trim().Split('"');
                // A record such as "<copy>" "/new" splits on quotes into "", <copy>, " ", "/new"
                // and "", hence indexes 1 and 3. GetTempPath ends with a separator, so one is
                // appended to the copy's folder before comparing.
                Assert.Equal(Path.GetFullPath(Path.GetTempPath()), Path.GetDirectoryName(arguments[1]) + Path.DirectorySeparatorChar);
                Assert.StartsWith("Meeting", Path.GetFileName(arguments[1]));
                Assert.True(File.Exists(arguments[1]));
                Assert.Equal("/new", arguments[3]);
                // The copy is deleted here because it sits in the shared temp folder, which
                // Dispose does not delete.
                File.Delete(arguments[1]);
            }
            finally
            {
                if (previous != null)
                    Calbelia.Pen.Configuration.RegisterTextConverter(previous, false);
                else
                    Calbelia.Pen.Configuration.UnregisterTextConverter(false);
            }
        }

        /// <summary>The IO tag a user wrote, with one header field (the subject).</summary>
        private sealed class SubjectTag : Calbelia.Pen.Ink.Sdk.ITagInfo, Calbelia.Pen.Ink.Sdk.IHeader, Calbelia.Pen.Ink.Sdk.IBody, Calbelia.Pen.Ink.Sdk.IField
        {
            public SubjectTag(string text) { Text = text; }
            /// <summary>
            /// The tag is its own header, body and single field, so every route through the tag
            /// interfaces ends at this object and its Text.
            /// </summary>
            public Calbelia.Pen.Ink.Sdk.IHeader Header { get { return this; } }
            public Calbelia.Pen.Ink.Sdk.IBody Body { get { return this; } }
            public Calbelia.Pen.Ink.Sdk.IField[] Fields { get { return new Calbelia.Pen.Ink.Sdk.IField[] { this }; } }
            /// <summary>
            /// It has no strokes, and GetAdapter returns null for every type.
            /// </summary>
            public Calbelia.Pen.Ink.Sdk.IStroke[] Strokes { get { return new Calbelia.Pen.Ink.Sdk.IStroke[0]; } }
            public string Text { get; private set; }
            public string Id { get { return "Subject"; } }
            public string Type { get { return "Text"; } }
            public string Description { get { return "Subject"; } }
            public object GetAdapter(Type adapter) { return null; }
        }

        [Fact]
        public void SubjectWritesANewCopyWithTheSubjectToRecognizeAgain()
        {
            Directory.CreateDirectory(m_directory);
            IApplicationPlatform platform = StartPlatform("Pen.Ink.SubjectPlugIn");
            System.Collections.Generic.List<string> errors = Errors(platform);
            // The tag's field text becomes the new subject and the name of the copy.
            object context = new Calbelia.Pen.Ink.PlugIns.Utilities.ExportContext(false, new SubjectTag("Budget review"));

            platform.Run("Pen.Ink.SubjectPlugIn", new Calbelia.PlugIns.Core.Runtime.Action("CreateSubject"), Select(RecognizedSample("Call Anna back")), new object[] { context });

            Assert.Empty(errors);
            // Exactly one file may be named after the new subject.
            string copy = Assert.Single(Directory.GetFiles(m_directory, "Budget review*.pen"));
            IDocument doc = DocumentSerializerFactory.Create().Load(copy, ModelType.All);
            Assert.Equal("Budget review", doc.LssProperties.Subject);
            // The copy is marked for recognition again. The flag is the string True in the first
            // page's drawing attributes.
            Assert.Equal("True", doc.Pages[0].Areas.Drawing.CustomAttributes["calbelia_recognition_needed"]);
        }
    }
}
