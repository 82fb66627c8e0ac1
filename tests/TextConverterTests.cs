using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Calbelia.Pen.HandwritingRecognition;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.TextConverter;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;
using IDocument = Calbelia.Pen.Ink.HandwrittenData.IDocument;

namespace Calbelia.Tests
{
    /// <summary>
    /// The TextConverter (Pen.TextConverter, Calbelia.Pen.TextConverter), opened once on a copy of words.pen with a second page (that of
    /// sample.pen) through its component as Pen.TextConverter's Host does with /page:1: its views register their
    /// commands in the process-wide command manager, so a process holds one TextConverter. The tests
    /// run on it in the order of their names, as a user would: converted text, find and add a word,
    /// find the next and previous match, save, then open a file that does not exist.
    /// </summary>
    public class TextConverterFixture : IDisposable
    {
        public readonly string Path;
        public readonly TextConverterView View;
        /// <summary>
        /// The text shown once the document is open.
        /// </summary>
        public readonly string OpenedText;

        public TextConverterFixture()
        {
            Path = TextConverterTests.CopyToTemp("words.pen");
            IDocumentSerialization serializer = DocumentSerializerFactory.Create();
            IDocument document = serializer.Load(Path, ModelType.All);
            document.Pages.Add(serializer.Load(TextConverterTests.CopyToTemp("sample.pen"), ModelType.All).Pages[0]);
            serializer.Save(Path, document);
            // As Host.Main: settings, the access manager registered as the setup does, the
            // documents folder the Organizer creates at its first launch.
            Calbelia.Pen.Settings.Initialize();
            Calbelia.FileSystem.AccessManager.Server.Installer installer = new Calbelia.FileSystem.AccessManager.Server.Installer();
            installer.Context = new InstallContext();
            installer.Install(new Hashtable());
            Directory.CreateDirectory(Calbelia.Pen.Configuration.DocumentsDir);

            ITextConverter converter = TextConverterComponent.Create(Path, 1, false);
            View = (TextConverterView)converter.View;
            View.Show();
            Application.DoEvents();
            OpenedText = View.ConversionResult;
        }

        public void Dispose()
        {
            View.DocumentEditor.Controller.DocumentIsModified = false;
            View.Close();
            View.Dispose();
            Application.DoEvents();
        }
    }

    /// <summary>
    /// Runs the tests of a class in the order of their names.
    /// </summary>
    public class ByNameOrderer : ITestCaseOrderer
    {
        public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
        {
            return testCases.OrderBy(t => t.TestMethod.Method.Name, StringComparer.Ordinal);
        }
    }

    [TestCaseOrderer("Calbelia.Tests.ByNameOrderer", "Calbelia.Tests")]
    public class TextConverterTests : IClassFixture<TextConverterFixture>
    {
        private static readonly string DataDir = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(TextConverterTests).Assembly.Location), "data");

        private readonly TextConverterFixture m_fixture;
        private TextConverterView View { get { return m_fixture.View; } }

        public TextConverterTests(TextConverterFixture fixture)
        {
            m_fixture = fixture;
        }

        internal static string CopyToTemp(string name)
        {
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "tc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string path = System.IO.Path.Combine(dir, name);
            File.Copy(System.IO.Path.Combine(DataDir, name), path);
            return path;
        }

        /// <summary>
        /// Answers the dialogs the program opens while it waits in them (polled on the UI thread).
        /// </summary>
        private Timer Answer<T>(Action<T> answer) where T : Form
        {
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (T dialog in Application.OpenForms.OfType<T>().Where(f => f != View && f.Visible).ToArray())
                {
                    answer(dialog);
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// The text the stand-in engine computes from the page's strokes, through the recognition API.
        /// </summary>
        private static string RecognizedText(string path)
        {
            IPage page = DocumentSerializerFactory.Create().Load(path, ModelType.All).Pages[0];
            // The TextConverter keeps the engine running: it is only read here.
            Assert.True(Controller.IsRunning);
            Controller.Process(page);
            return page.Areas.Drawing.CustomAttributes["calbelia_recognition_result"];
        }

        [Fact]
        public void T1_OpensTheDocumentAndShowsTheTextConvertedFromItsStrokes()
        {
            // The pages need recognition: opening them converts them (ConversionDialog).
            string expected = RecognizedText(CopyToTemp("words.pen"));
            Assert.Equal(2, expected.Split('\n').Length);
            Assert.Equal(expected + "\n" + RecognizedText(CopyToTemp("sample.pen")) + "\n", m_fixture.OpenedText);
            // /page:1: the ink shows the second page, and the caret stands at the start of its text.
            Assert.Equal(1, View.DocumentEditor.Controller.SelectedPageIndex);
            Assert.Equal(expected.Length + 1, View.TextEditor.TextBox.SelectionStart);
            Assert.Equal(m_fixture.Path, ((IFolderItem)View.Controller.ActiveDocument).FullName);
        }

        [Fact]
        public void T1b_AStoredTextThatBeginsBeforeTheFirstWordStillMakesTheTextDocument()
        {
            IDocument document = DocumentSerializerFactory.Create().Load(CopyToTemp("words.pen"), ModelType.All);
            Controller.Process(document.Pages[0]);
            IArea drawing = document.Pages[0].Areas.Drawing;
            string text = "\n" + drawing.CustomAttributes["calbelia_recognition_result"];
            TextDocument textDocument = new TextDocument(document, text);
            Assert.Equal(text.Length, textDocument.Length);
            Assert.Same(drawing.Segment.SubSegments[0].SubSegments[0], textDocument[1].WordSegment);
        }

        [Fact]
        public void T2_FindSelectsTheWordAndAddWordPutsItInTheLexicon()
        {
            string word = View.ConversionResult.Split(' ', '\n')[1];
            Timer timer = Answer<FindForm>(f => { f.TextToSearch = word; f.DialogResult = DialogResult.OK; });
            View.Controller.Find();
            timer.Stop();
            TextBoxBase textBox = View.TextEditor.TextBox;
            Assert.Equal(word, textBox.SelectedText);
            Assert.Equal(View.ConversionResult.IndexOf(" " + word) + 1, textBox.SelectionStart);

            View.Controller.setupWordInfo(textBox.SelectionStart);
            Assert.Equal(word, View.Controller.CurrentWord.Text);
            View.Controller.AddCurrentWordToIoLexicon();
            View.Controller.setupWordInfo(textBox.SelectionStart);
            Assert.True(View.Controller.CurrentWordIsInLexicons);
        }

        [Fact]
        public void T2b_FindNextAndPreviousGoFromMatchToMatch()
        {
            // The first letter of the text, found inside words too.
            string text = View.ConversionResult;
            string letter = text.Substring(0, 1);
            int second = text.IndexOf(letter, 1);
            Assert.True(second > 0);
            TextBoxBase textBox = View.TextEditor.TextBox;
            textBox.Select(0, 0);
            Timer timer = Answer<FindForm>(f => { f.TextToSearch = letter; f.MatchWholeWord = false; f.DialogResult = DialogResult.OK; });
            View.Controller.Find();
            timer.Stop();
            Assert.Equal(0, textBox.SelectionStart);
            View.Controller.FindNext();
            Assert.Equal(second, textBox.SelectionStart);
            View.Controller.FindPrevious();
            Assert.Equal(0, textBox.SelectionStart);
        }

        [Fact]
        public void T3_SaveKeepsTheCorrectedTextWithTheDocument()
        {
            // The user types a letter at the end of the first word, and declines adding the
            // unknown words.
            TextBoxBase textBox = View.TextEditor.TextBox;
            string first = View.ConversionResult.Substring(0, View.ConversionResult.IndexOf(' '));
            textBox.SelectionLength = 0;
            Application.DoEvents();
            textBox.SelectionStart = first.Length;
            Application.DoEvents();
            textBox.SelectedText = "s";
            Application.DoEvents();
            Timer timer = Answer<Form>(f => f.DialogResult = DialogResult.No);
            View.Controller.SaveDocument();
            timer.Stop();

            IDocument saved = DocumentSerializerFactory.Create().Load(m_fixture.Path, ModelType.All);
            IArea drawing = saved.Pages[0].Areas.Drawing;
            Assert.StartsWith(first + "s ", drawing.CustomAttributes["calbelia_recognition_result"]);
        }

        [Fact]
        public void T3b_SaveAsShowsTheNewNameInTheTextAndInkPanels()
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(m_fixture.Path), "renamed.pen");
            // The save dialog gets the new name; other questions (unknown words) get No.
            Timer timer = Answer<Form>(f =>
            {
                ComboBox name = f.Controls.OfType<ComboBox>().FirstOrDefault(c => c.Text.EndsWith(".pen"));
                if (name == null) { f.DialogResult = DialogResult.No; return; }
                name.Text = path;
                f.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
            });
            View.Controller.SaveDocumentAs();
            timer.Stop();

            Assert.True(File.Exists(path));
            Assert.Equal("renamed.pen", View.DocumentEditor.Controller.Document.Name);
            Assert.Equal("renamed.pen", View.TextEditor.Title);
        }

        [Fact]
        public void T4_OpeningAFileThatDoesNotExistFails()
        {
            string missing = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "tc-" + Guid.NewGuid().ToString("N"), "missing.pen");
            // Closing the open document first asks about its unknown words and its changes.
            Timer timer = Answer<Form>(f => f.DialogResult = DialogResult.No);
            ArgumentException e = Assert.Throws<ArgumentException>(() => View.Controller.OpenDocument(missing));
            timer.Stop();
            Assert.Contains(missing, e.Message);
        }
    }
}
