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
    /// <summary>The export plug-ins (036-056) run through the platform on the stand-ins of their applications.</summary>
    public class ExportPlugInsTests : IDisposable
    {
        private static readonly string BinDirectory = Path.GetDirectoryName(typeof(ExportPlugInsTests).Assembly.Location);
        private readonly string m_directory = Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Calbelia.PlugIns.Core.Runtime.Platform.Instance != null)
                Calbelia.PlugIns.Core.Runtime.Platform.Instance.Stop();
            Directory.Delete(m_directory, true);
        }

        /// <summary>The platform of a host whose PlugIns folder holds the given built plug-ins.</summary>
        private IApplicationPlatform StartPlatform(params string[] plugInIds)
        {
            foreach (string id in plugInIds)
            {
                string target = Path.Combine(Path.Combine(m_directory, "PlugIns"), id);
                Directory.CreateDirectory(target);
                foreach (string file in Directory.GetFiles(Path.Combine(Path.Combine(BinDirectory, "PlugIns"), id)))
                    File.Copy(file, Path.Combine(target, Path.GetFileName(file)));
            }
            IApplicationPlatform platform = Calbelia.Pen.Ink.PlugIns.Platform.Initialize();
            platform.ApplicationDirectory = m_directory;
            platform.ApplicationModelAssembly = typeof(string).Assembly;
            platform.AddApplicationId("Calbelia.Pen.Organizer");
            platform.Scan();
            platform.Start();
            return platform;
        }

        /// <summary>The sample document, recognized as text (033), opened as the hosts open it (051).</summary>
        private Calbelia.Pen.Ink.Sdk.IDocument RecognizedSample(string text)
        {
            IDocumentSerialization serializer = DocumentSerializerFactory.Create();
            IDocument doc = serializer.Load(Path.Combine(Path.Combine(BinDirectory, "data"), "sample.pen"), ModelType.All);
            doc.Pages[0].Areas.Drawing.CustomAttributes["calbelia_recognition_result"] = text;
            doc.LssProperties.Subject = "Budget";
            doc.LssProperties.To = "anna@example.com";
            string path = Path.Combine(m_directory, "Meeting.pen");
            serializer.Save(path, doc);
            return Calbelia.Pen.Ink.Sdk.DocumentSerializer.Load(path);
        }

        private static ISelection Select(object item)
        {
            return new Selection(new ISelectedItem[] { new SelectedItem(item) });
        }

        private static string WaitForFile(string path)
        {
            for (int i = 0; i < 100 && !File.Exists(path); i++)
                Thread.Sleep(100);
            return File.ReadAllText(path);
        }

        [Fact]
        public void TrainerActionStartsTheRegisteredTrainer()
        {
            string trainer = Path.Combine(BinDirectory, "MyScriptTrainer.exe");
            string record = Path.Combine(BinDirectory, "MyScriptTrainer.args.txt");
            File.Delete(record);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Calbelia\io2Software\CurrentVersion\Paths"))
                key.SetValue("MyScriptTrainerPath", trainer);
            IApplicationPlatform platform = StartPlatform("Pen.Ink.MyScriptTrainerPlugIn");

            platform.Run("Pen.Ink.MyScriptTrainerPlugIn", new Calbelia.PlugIns.Core.Runtime.Action("LaunchHwrTraining"), Selection.Empty, new object[0]);

            Assert.Equal("" + Environment.NewLine, WaitForFile(record));
        }

        [Fact]
        public void WordSavesTheRecognizedTextAndIsNotOfferedWhenNotInstalled()
        {
            Directory.CreateDirectory(m_directory);
            Registry.ClassesRoot.DeleteSubKeyTree("Word.Application", false);
            IApplicationPlatform platform = StartPlatform("Pen.Ink.WordPlugIn");
            Assert.Null(platform.PlugInRegistry["Pen.Ink.WordPlugIn"]);
            platform.Stop();

            new Calbelia.Stubs.Word.WordInstaller().Install(new System.Collections.Hashtable());
            platform = StartPlatform();
            Calbelia.Pen.Ink.Sdk.IDocument document = RecognizedSample("Call Anna back");
            string destination = Directory.CreateDirectory(Path.Combine(m_directory, "out")).FullName;
            System.Collections.Generic.List<string> errors = new System.Collections.Generic.List<string>();
            platform.Log += (error, message) => { if (error) errors.Add(message); };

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
            int before = Directory.GetFiles(store, "*.txt").Length;

            platform.Run("Pen.Ink.OutlookPlugIn", new Calbelia.PlugIns.Core.Runtime.Action("CreateEmail"), Select(RecognizedSample("Call Anna back")), new object[0]);

            Assert.Empty(errors);
            string[] mails = Directory.GetFiles(store, "*.txt");
            Assert.Equal(before + 1, mails.Length);
            Array.Sort(mails, (a, b) => File.GetLastWriteTimeUtc(a).CompareTo(File.GetLastWriteTimeUtc(b)));
            string mail = File.ReadAllText(mails[mails.Length - 1]);
            Assert.StartsWith("Kind: Mail", mail);
            Assert.Contains("Subject: Budget", mail);
            Assert.Contains("To: anna@example.com", mail);
        }
    }
}
