/*
 * Drives IO tag processing and download rules through a real plug-in platform built in its own
 * temporary application directory. The constructor writes a plug-in folder with a copy of this
 * assembly, a manifest naming ExportTestPlugIn and its CreateEmail action, and a resource file. It
 * then scans and starts the platform and reads export preferences from it. The tests recognize
 * strokes of sample pages and configure a tag from the recognized text, or configure download
 * rules. The tags manager or the rules component must then run the action, whose inputs
 * ExportTestPlugIn.Run records as one pipe-separated string in an AppDomain slot. Dispose stops
 * the platform and deletes the directory.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Calbelia.Pen.ApplicationsConfiguration.Export;
using Calbelia.Pen.HandwritingRecognition;
using Calbelia.Pen.Ink.Download;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.Ink.IoTags;
using Calbelia.Pen.PageEditor;
using Calbelia.PlugIns;
using Calbelia.PlugIns.Core.Runtime;
using Xunit;
using IDocument = Calbelia.Pen.Ink.HandwrittenData.IDocument;
using IStroke = Calbelia.Pen.Ink.HandwrittenData.IStroke;
using IPage = Calbelia.Pen.Ink.HandwrittenData.IPage;
using TagsConfiguration = Calbelia.Pen.Ink.IoTags.Configuration;
using Controller = Calbelia.Pen.HandwritingRecognition.Controller;
using Selection = Calbelia.PlugIns.Core.Runtime.Selection;

namespace Calbelia.Tests
{
    /// <summary>
    /// An export plug-in for the IO tags and download rules tests: Run writes what it was given
    /// (action, documents, export context: tag id and header field texts, extra parameters) into
    /// the AppDomain data slot RunSlot (the plug-in is loaded from a copy of this assembly).
    /// </summary>
    public class ExportTestPlugIn : AbstractPlugIn
    {
        /// <summary>
        /// The slot is the only way a test sees the run, because the platform creates the plug-in
        /// instance; tests clear it first and read it afterwards.
        /// </summary>
        public const string RunSlot = "Calbelia.Tests.ExportTestPlugIn.Run";

        public ExportTestPlugIn(IPlatform platform) : base(platform)
        {
        }

        public override void Dispose()
        {
        }

        /// <summary>
        /// Throws unless at least one item is selected and parameters[0] is an export context. The
        /// output for a tag whose header field To was read as ab is CreateEmail|1|1|To=ab; for a
        /// rule with the parameter draft and no tag info it is CreateEmail|1|1|draft.
        /// </summary>
        public override object Run(IAction action, ISelection selection, object[] parameters)
        {
            string run = action.Id + "|" + selection.SelectedItems.Length + "|" +
                ((Calbelia.Pen.Ink.Sdk.IDocument)selection.SelectedItems[0].Object).Pages.Count;
            Calbelia.Pen.Ink.Sdk.IExportContext context = (Calbelia.Pen.Ink.Sdk.IExportContext)parameters[0];
            if (context.TagInfo != null)
                run += "|" + string.Join(",", context.TagInfo.Header.Fields.Select(f => f.Id + "=" + f.Text).ToArray());
            // Starts at 1 because the first parameter is the export context already handled above.
            for (int i = 1; i < parameters.Length; i++)
                run += "|" + parameters[i];
            AppDomain.CurrentDomain.SetData(RunSlot, run);
            return null;
        }
    }

    /// <summary>
    /// IO tags (Calbelia.Pen.Ink.IoTags) and download rules (Calbelia.Pen.Ink.Download.Rules) dispatching to an export plug-in of the platform.
    /// tag.pen: a circle (first stroke) around one stroke (the tag), then two strokes of one word
    /// to its right on the same line (the header). The stand-in engine writes one letter per stroke.
    /// Shares the recognition engine with RecognitionTests, so it runs in their collection.
    /// </summary>
    [Collection("Test collection for Calbelia.Tests.RecognitionTests")]
    public class IoTagsTests : IDisposable
    {
        private static readonly string DataDir = Path.Combine(Path.GetDirectoryName(typeof(IoTagsTests).Assembly.Location), "data");
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so every test gets its own
        /// directory and platform.
        /// </summary>
        private readonly string m_directory = Path.Combine(Path.GetTempPath(), "iotags-" + Guid.NewGuid().ToString("N"));
        private readonly IApplicationPlatform m_platform;
        private readonly ExportPreferences m_preferences;

        public IoTagsTests()
        {
            // Cleared so a run recorded by an earlier test can neither satisfy an expected string
            // nor fail a null check.
            AppDomain.CurrentDomain.SetData(ExportTestPlugIn.RunSlot, null);
            string plugIn = Path.Combine(Path.Combine(m_directory, "PlugIns"), "Test.Mail");
            Directory.CreateDirectory(plugIn);
            // The DLL is named after the plug-in Id, and the manifest's Class attribute names
            // ExportTestPlugIn, which lives in this assembly.
            File.Copy(typeof(ExportTestPlugIn).Assembly.Location, Path.Combine(plugIn, "Test.Mail.dll"));
            File.WriteAllText(Path.Combine(plugIn, "PlugIn.xml"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
                "<PlugIn xmlns=\"www.calbelia.com/plug-in-manifest\" Id=\"Test.Mail\" Class=\"Calbelia.Tests.ExportTestPlugIn\" Version=\"1.0\">" +
                "<Requires><Application Id=\"Microsoft Outlook\" Description=\"Microsoft Outlook\" /></Requires>" +
                "<Extension Point=\"Automation\"><ObjectContribution><Action Id=\"CreateEmail\" /></ObjectContribution></Extension></PlugIn>");
            // The resource file carries only the standard resx headers and no entries.
            File.WriteAllText(Path.Combine(plugIn, "PlugIn.resx"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<root>" +
                "<resheader name=\"resmimetype\"><value>text/microsoft-resx</value></resheader>" +
                "<resheader name=\"version\"><value>2.0</value></resheader>" +
                "<resheader name=\"reader\"><value>System.Resources.ResXResourceReader, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value></resheader>" +
                "<resheader name=\"writer\"><value>System.Resources.ResXResourceWriter, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value></resheader></root>");

            // The application directory must point at the folder that holds PlugIns before Scan;
            // Start runs after Scan so the found plug-in is started.
            m_platform = Calbelia.Pen.Ink.PlugIns.Platform.Initialize();
            m_platform.ApplicationDirectory = m_directory;
            m_platform.ApplicationModelAssembly = typeof(string).Assembly;
            m_platform.AddApplicationId("Calbelia.Tests");
            m_platform.Scan();
            m_platform.Start();
            ExportPreferencesManager manager = new ExportPreferencesManager();
            // Preferences are read from the started platform, so they include the CreateEmail
            // action that the tags manager and rules look up.
            m_preferences = manager.GetExportPreferences(m_platform);
            manager.DemuxExportApplications(m_preferences, m_platform);
        }

        public void Dispose()
        {
            // Stops the platform instance that Initialize set up in the constructor.
            Calbelia.PlugIns.Core.Runtime.Platform.Instance.Stop();
            Directory.Delete(m_directory, true);
        }

        private string CopyToTemp(string name)
        {
            string path = Path.Combine(m_directory, name);
            File.Copy(Path.Combine(DataDir, name), path);
            return path;
        }

        /// <summary>
        /// Returns the top candidate for the given strokes. The engine is started for this call
        /// only and stopped in finally even when Process throws, so the next recognition begins
        /// with a stopped engine.
        /// </summary>
        private static string Recognize(IStroke[] strokes, IPage page)
        {
            Assert.True(Controller.StartEngine());
            try
            {
                return Controller.Process(strokes, page, ContentType.Text).Candidates[0].Text;
            }
            finally
            {
                Controller.StopEngine();
            }
        }

        [Fact]
        public void TagWithHeaderOnAPageIsFoundAndDispatchedToThePlugInOfItsAction()
        {
            // The copy sits in the test directory, so Dispose removes it.
            string path = CopyToTemp("tag.pen");
            IPage page = DocumentSerializerFactory.Create().Load(path, ModelType.All).Pages[0];
            // Recognizing the tag and header strokes here makes the expected texts follow whatever
            // the engine returns for them.
            string tagText = Recognize(new[] { page.Strokes[1] }, page);
            string headerText = Recognize(new[] { page.Strokes[2], page.Strokes[3] }, page);

            // TagStyle is static, so its value is saved and restored around the run.
            TagsConfiguration.TagStyleType savedStyle = TagsConfiguration.TagStyle;
            // The circle is drawn before the tag text (its recognition then needs no tag markers).
            TagsConfiguration.TagStyle = TagsConfiguration.TagStyleType.CircleIsBefore;
            try
            {
                ProcessTags(path, tagText);
            }
            finally
            {
                TagsConfiguration.TagStyle = savedStyle;
            }

            // Expected: the action id, one selected document, one page, and the header field To
            // with the recognized header text.
            Assert.Equal("CreateEmail|1|1|To=" + headerText, AppDomain.CurrentDomain.GetData(ExportTestPlugIn.RunSlot));
        }

        private void ProcessTags(string path, string tag)
        {
            // Builds a one-item configuration: the upper-cased tag text maps to CreateEmail, whose
            // header has one text field, To. The file is then processed as a one-item selection of
            // an SDK document. StopEngine in finally keeps an engine started during processing
            // from staying up for the next test.
            TagConfiguration tags = new TagConfiguration(";", new[] {
                new TagConfigurationItem(tag.ToUpper(), "CreateEmail", "Create e-mail",
                    new HeaderConfiguration(";", new[] { new FieldConfiguration("To", FieldType.Text.ToString(), "To") })) });
            try
            {
                new IoTagsManager(tags, m_preferences).Process(new Selection(new ISelectedItem[] {
                    new SelectedItem(Calbelia.Pen.Ink.Sdk.DocumentSerializer.Load(path)) }));
            }
            finally
            {
                Controller.StopEngine();
            }
        }

        /// <summary>
        /// circled.pen: two strokes of a word, then a circle around them (the default tag style), then
        /// two strokes of the header to its right.
        /// </summary>
        [Fact]
        public void WordCircledAfterwardsInTheDefaultTagStyleRunsTheActionOfItsTag()
        {
            string path = CopyToTemp("circled.pen");
            IPage page = DocumentSerializerFactory.Create().Load(path, ModelType.All).Pages[0];
            // In this file the tag word is strokes 0 and 1, the circle is stroke 2 and the header
            // is strokes 3 and 4.
            string tagText = Recognize(new[] { page.Strokes[0], page.Strokes[1] }, page);
            string headerText = Recognize(new[] { page.Strokes[3], page.Strokes[4] }, page);
            // The default style is asserted, not set; the other test restores the style it
            // changes, so the default holds here.
            Assert.Equal(TagsConfiguration.TagStyleType.CircleIsAfter, TagsConfiguration.TagStyle);

            ProcessTags(path, tagText);

            Assert.Equal("CreateEmail|1|1|To=" + headerText, AppDomain.CurrentDomain.GetData(ExportTestPlugIn.RunSlot));
        }

        [Fact]
        public void CircledWordThatIsNoConfiguredTagRunsNothing()
        {
            string path = CopyToTemp("circled.pen");
            IPage page = DocumentSerializerFactory.Create().Load(path, ModelType.All).Pages[0];

            // Appending x makes the text differ from any configured tag, so nothing runs and the
            // slot stays null.
            ProcessTags(path, Recognize(new[] { page.Strokes[0], page.Strokes[1] }, page) + "x");

            Assert.Null(AppDomain.CurrentDomain.GetData(ExportTestPlugIn.RunSlot));
        }

        [Fact]
        public void BodyOnTheLeftOfAVerticalMarkerReachesTheMarker()
        {
            IPage page = DocumentSerializerFactory.Create().Load(CopyToTemp("sample.pen"), ModelType.All).Pages[0];
            // The sample page only serves as a container; its own strokes are removed before the
            // test lines are added.
            page.DeleteAllStrokes();
            IPageStrokeList strokes = Factory.CreatePageStrokeList();
            // Three two-point lines: a horizontal one from x 100 to 120 at y 100, a vertical one
            // at x 110 from y 110 to 210, and a horizontal one from x 40 to 90 at y 150, left of
            // the vertical line.
            foreach (float[] line in new[] { new float[] { 100, 100, 120, 100 }, new float[] { 110, 110, 110, 210 }, new float[] { 40, 150, 90, 150 } })
                strokes.Add(Factory.CreateStroke(new[] { new PointF(line[0], line[1]), new PointF(line[2], line[3]) }, new byte[] { 100, 100 }, 0, 0, 10, 0, 1));
            // Inserted into the drawing area at index 0, so page.Strokes keeps the order of the
            // list above.
            page.InsertStrokes(strokes, page.Areas.Drawing, 0);
            GraphicsPage graphicsPage = new GraphicsPage(page, new GraphicsPageSettings());
            IPageStrokeList gesture = Factory.CreatePageStrokeList();
            gesture.Add(page.Strokes[0]);
            TagInfo tag = new TagInfo(gesture, new TagConfigurationItem("T", "CreateEmail", "", new HeaderConfiguration(";")), page);
            // With no further strokes in the marker set, the vertical line must be chosen as the
            // body marker.
            tag.ChooseBodyMarker(new MarkerSet(graphicsPage, new IStroke[0]));
            Assert.Equal(TagInfo.MarkerType.VerticalStroke, tag.BodyMarker);

            TagsConfiguration.BodyZoneType savedZone = TagsConfiguration.BodyZone;
            TagsConfiguration.BodyZone = TagsConfiguration.BodyZoneType.LeftSideOfMarker;
            try
            {
                tag.PopulateBody(new[] { page.Strokes[0], page.Strokes[1] });
            }
            finally
            {
                TagsConfiguration.BodyZone = savedZone;
            }
            // With the body zone on the left side of the marker, only the line from x 40 to 90,
            // which ends left of x 110, must form the body.
            Assert.Equal(new[] { page.Strokes[2] }, tag.Body.Strokes);
        }

        [Fact]
        public void RuleOfTheDocumentActivityRunsItsActionAfterASaveAndReload()
        {
            string rulesPath = Path.Combine(Path.Combine(m_directory, "Rules"), "Rules.xml");
            IDownloadRules rules = DownloadRulesComponent.Create(rulesPath, m_preferences, m_platform.PlugInRepository);
            rules.CandidateRules = new RuleCollection(new[] {
                new Rule(ActivityType.ToDo, "Missing", new object[0]),
                new Rule(ActivityType.Note, "CreateEmail", new object[] { "draft" }) });
            // The rule whose action no plug-in offers is dropped.
            Assert.Equal(1, rules.ValidatedRules.Count);
            // Saved and then recreated from the same path, so the rules applied below come from
            // the file.
            rules.SaveRules();

            IDocument document = DocumentSerializerFactory.Create().Load(CopyToTemp("sample.pen"), ModelType.All);
            // Lss.IsDone is set before the rules are applied; the sample's activity is Note, so
            // the CreateEmail rule applies.
            document.Properties.Lss.IsDone = true;
            IDownloadRules reloaded = DownloadRulesComponent.Create(rulesPath, m_preferences, m_platform.PlugInRepository);

            Assert.True(reloaded.ApplyRules(document));
            // The rule's parameter follows the counts, and there is no header part because a rule
            // run carries no tag info.
            Assert.Equal("CreateEmail|1|1|draft", AppDomain.CurrentDomain.GetData(ExportTestPlugIn.RunSlot));

            document.Properties.Activity = ActivityType.ToDo;
            Assert.False(reloaded.ApplyRules(document));
        }
    }
}
