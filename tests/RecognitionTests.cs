/*
 * Tests handwriting recognition and lexicon editing against the sample page words.pen. Each use
 * copies the page into a fresh temp directory, so tests that save it leave the data copy
 * unchanged. The synchronous tests start the engine through Controller, process a loaded page and
 * stop the engine in finally. The asynchronous tests hand a file path to AsyncController.Instance
 * and wait on an event that its callback signals. Results are read from the drawing area's custom
 * attributes and segment tree. WordLengths reduces text to word lengths, so the assertions check
 * layout rather than letters.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Calbelia.Collections;
using Calbelia.Pen.HandwritingRecognition;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.Lexicons;
using Xunit;
using IDocument = Calbelia.Pen.Ink.HandwrittenData.IDocument;
using IPage = Calbelia.Pen.Ink.HandwrittenData.IPage;
using IRecognitionSegment = Calbelia.Pen.Ink.HandwrittenData.IRecognitionSegment;

namespace Calbelia.Tests
{
    /// <summary>
    /// Handwriting recognition (Calbelia.Pen.HandwritingRecognition.Configuration, Calbelia.Pen.HandwritingRecognition, Calbelia.Pen.HandwritingRecognition.VisionObjectsWrapper on the stand-in engine) and lexicons (Calbelia.Pen.Lexicons).
    /// words.pen holds six strokes: two words on a first line (2 and 3 strokes, apart), one word
    /// (1 stroke) on a line below; the stand-in engine writes one letter per stroke.
    /// </summary>
    public class RecognitionTests
    {
        /// <summary>
        /// Sample files are deployed in a data folder beside the test assembly.
        /// </summary>
        private static readonly string DataDir = Path.Combine(Path.GetDirectoryName(typeof(RecognitionTests).Assembly.Location), "data");

        private static string CopyToTemp(string name)
        {
            // Each call makes a new GUID-named directory, so the two copies of words.pen in one
            // test never clash.
            string dir = Path.Combine(Path.GetTempPath(), "reco-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            File.Copy(Path.Combine(DataDir, name), path);
            return path;
        }

        private static IPage LoadPage(string path)
        {
            // Only the first page is returned, taken from a serializer newly created by the
            // factory on each call.
            return DocumentSerializerFactory.Create().Load(path, ModelType.All).Pages[0];
        }

        private static int[] WordLengths(string text)
        {
            // The text is split on spaces and newlines with empty pieces dropped. For example, "ab
            // cde\nf" gives [2, 3, 1], and doubled separators add no zero lengths.
            return text.Split(new[] { ' ', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(w => w.Length).ToArray();
        }

        [Fact]
        public void ProcessWritesTheWordsOfThePageStrokesAndTextConverterReadsThem()
        {
            IPage page = LoadPage(CopyToTemp("words.pen"));
            // StartEngine reports whether the engine started. StopEngine in finally keeps it from
            // running into later tests.
            Assert.True(Controller.StartEngine());
            try
            {
                Controller.Process(page);
            }
            finally
            {
                Controller.StopEngine();
            }

            IArea drawing = page.Areas.Drawing;
            string result = drawing.CustomAttributes["calbelia_recognition_result"];
            // Processing clears the needed flag, which is stored as the string "False".
            Assert.Equal("False", drawing.CustomAttributes["calbelia_recognition_needed"]);
            // The result has one text line per handwritten line, separated by '\n'.
            string[] lines = result.Split('\n');
            Assert.Equal(2, lines.Length);
            Assert.Equal(new[] { 2, 3 }, WordLengths(lines[0]));
            Assert.Equal(new[] { 1 }, WordLengths(lines[1]));
            // Segment tree: text > lines > words, with each word's strokes.
            IRecognitionSegment text = drawing.Segment;
            Assert.Equal(2, text.SubSegments.Count);
            // The second word of the first line spans strokes 2 to 4. The first word took strokes
            // 0 and 1, and the second word's three strokes follow.
            IRecognitionSegment secondWord = text.SubSegments[0].SubSegments[1];
            Assert.Equal(2, secondWord.FirstStrokeIndex);
            Assert.Equal(4, secondWord.LastStrokeIndex);
            // The word's first candidate is the same text as that word in the result string.
            Assert.Equal(lines[0].Split(' ')[1], secondWord.Candidates[0].Text);

            // The SDK converter runs the same recognition on a page it loads itself.
            Calbelia.Pen.Ink.Sdk.IDocument sdkDoc = Calbelia.Pen.Ink.Sdk.DocumentSerializer.Load(CopyToTemp("words.pen"));
            string converted = Calbelia.Pen.Ink.Sdk.TextConverter.GetText(sdkDoc.Pages[0]);
            // The converter joins lines with a space, so the result with its newlines replaced by
            // spaces must match.
            Assert.Equal(result.Replace('\n', ' '), converted);
            // GetText leaves the engine stopped, as the test had left it before the call.
            Assert.False(Controller.IsRunning);
        }

        [Fact]
        public void PageWithoutLanguageGivesNoText()
        {
            IPage page = LoadPage(CopyToTemp("words.pen"));
            // An empty IsoLanguage makes Process write an empty result and a segment with no
            // candidates.
            page.Properties.IsoLanguage = string.Empty;
            Controller.StartEngine();
            try
            {
                Controller.Process(page);
            }
            finally
            {
                Controller.StopEngine();
            }
            Assert.Equal(string.Empty, page.Areas.Drawing.CustomAttributes["calbelia_recognition_result"]);
            Assert.Equal(0, page.Areas.Drawing.Segment.Candidates.Count);
        }

        [Fact]
        public void UpdateRecognitionRecognizesTheDirtyPageAndSavesTheFile()
        {
            string path = CopyToTemp("words.pen");
            // A freshly copied file still needs recognition, so the test starts from a dirty
            // drawing.
            Assert.True(LoadPage(path).Areas.Drawing.RecognitionDirty);
            // Any running engine is stopped first, so UpdateRecognition has to start one itself.
            // The next test covers the case where the engine is already running.
            Controller.StopEngine();
            ManualResetEvent done = new ManualResetEvent(false);
            RecognizedEventArgs args = null;
            AsyncController controller = AsyncController.Instance;
            try
            {
                // The callback stores its arguments and sets done. The test thread waits up to 60
                // seconds for that.
                controller.UpdateRecognition(path, delegate(object sender, RecognizedEventArgs e) { args = e; done.Set(); });
                Assert.True(done.WaitOne(60000));
            }
            finally
            {
                // The shared Instance is disposed even after a timeout.
                controller.Dispose();
            }
            Assert.True(args.IsProcessed);
            Assert.Equal(path, args.FileName);

            // Reloading from disk shows that the result was saved into the file, not only kept in
            // memory.
            IArea saved = LoadPage(path).Areas.Drawing;
            Assert.False(saved.RecognitionDirty);
            // The saved result holds all three words, of 2, 3 and 1 letters, across both lines.
            Assert.Equal(new[] { 2, 3, 1 }, WordLengths(saved.CustomAttributes["calbelia_recognition_result"]));
        }

        [Fact]
        public void UpdateRecognitionAlsoRecognizesWhenTheEngineWasRunningAlready()
        {
            string path = CopyToTemp("words.pen");
            // Here the engine is already running when UpdateRecognition is called. The delegate
            // ignores its arguments.
            Assert.True(Controller.StartEngine());
            ManualResetEvent done = new ManualResetEvent(false);
            AsyncController controller = AsyncController.Instance;
            try
            {
                controller.UpdateRecognition(path, delegate { done.Set(); });
                Assert.True(done.WaitOne(60000));
            }
            finally
            {
                controller.Dispose();
            }
            Assert.False(LoadPage(path).Areas.Drawing.RecognitionDirty);
        }

        [Fact]
        public void KeyWordAddedThroughTheManagerIsInLexiconsAndInKeywordsXml()
        {
            // The word is "kw" plus eight hex digits, so it is absent from the lexicons
            // beforehand.
            string word = "kw" + Guid.NewGuid().ToString("N").Substring(0, 8);
            LexiconsManager manager = LexiconsManager.GetManager();
            Assert.False(manager.IsInLexicons(word));

            manager.AddKeyWord(word);

            Assert.True(manager.IsInLexicons(word));
            // The keywords lexicon path is built from its name, and the word is written there as a
            // <string> element.
            string keywordsFile = LexiconsConfiguration.GetIOLexiconPath(LexiconsConfiguration.KeywordsLexiconName);
            Assert.Equal("Keywords.xml", Path.GetFileName(keywordsFile));
            Assert.Contains("<string>" + word + "</string>", File.ReadAllText(keywordsFile));
            // After Refresh reloads the lexicons, the word is still found, which shows it was
            // persisted.
            manager.Refresh();
            Assert.True(manager.IsInLexicons(word));
        }

        [Fact]
        public void LexiconEditorDialogAddsAndDeletesWords()
        {
            // The editor is given a two-word set. Its controls are looked up by name among the
            // form's top-level controls.
            DictionaryEditorForm form = new DictionaryEditorForm(DictionaryType.Io);
            form.Dictionary = new StringSet("alpha", "beta");
            TextBox word = (TextBox)form.Controls["m_word"];
            ListBox list = (ListBox)form.Controls["m_dictionaryList"];
            Button delete = (Button)form.Controls["m_delete"];
            Button ok = (Button)form.Controls["m_ok"];
            // The steps run in Shown because ShowDialog blocks until the dialog closes, and
            // clicking OK inside the handler ends it.
            form.Shown += delegate
            {
                // Typing a new word and pressing Enter adds it.
                word.Text = "gamma";
                // OnKeyUp is protected, so reflection raises the Enter key-up as if it were typed.
                typeof(Control).GetMethod("OnKeyUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(word, new object[] { new KeyEventArgs(Keys.Return) });
                // Selecting a word and clicking Delete removes it.
                list.SelectedIndex = list.Items.IndexOf("alpha");
                delete.PerformClick();
                ok.PerformClick();
            };

            Assert.Equal(DialogResult.OK, form.ShowDialog());
            // The set gives no fixed order, so it is sorted before comparing, while the list box
            // already shows beta then gamma.
            Assert.Equal(new[] { "beta", "gamma" }, form.Dictionary.ToArray().OrderBy(w => w));
            Assert.Equal(new[] { "beta", "gamma" }, list.Items.Cast<string>().ToArray());
        }
    }
}
