/*
 * Exercises the handwritten document model against a sample file kept next to the test assembly.
 * It covers loading the file, saving it and reloading it, and reading it through the separate SDK
 * serializer. It also covers the rejection of missing, cut-off and too-new files, a repository
 * directory with its trash, keyword and date search, and the naming of downloaded pages.
 * AssertSample holds everything the sample is expected to contain, so each round trip is checked
 * by reloading and running it again. Tests that change a static setting read its value first and
 * put it back in a finally block.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Calbelia.Compression;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.Ink.Sdk;
using Xunit;
using IDocument = Calbelia.Pen.Ink.HandwrittenData.IDocument;
using IPage = Calbelia.Pen.Ink.HandwrittenData.IPage;
using IStroke = Calbelia.Pen.Ink.HandwrittenData.IStroke;

namespace Calbelia.Tests
{
    /// <summary>The .pen document model (Calbelia.Pen.Ink.HandwrittenData): files, repository, search and file naming.</summary>
    public class InkDocumentTests
    {
        /// <summary>
        /// Resolved from the assembly location rather than the working directory, so the data file
        /// is found wherever the test runner starts.
        /// </summary>
        private static readonly string SamplePath = Path.Combine(Path.GetDirectoryName(typeof(InkDocumentTests).Assembly.Location), "data", "sample.pen");
        /// <summary>
        /// The last-download time stored in the sample; the date criterion and file naming tests
        /// derive their expected values from it.
        /// </summary>
        private static readonly DateTime SampleDownload = new DateTime(2008, 5, 14, 10, 20, 30);

        /// <summary>
        /// Each call makes a new directory named with a GUID in "N" form (32 hex digits, no
        /// hyphens), so tests never share files; nothing here deletes it.
        /// </summary>
        private static string NewTempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ink-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Checks the details a round trip must keep: version, counts, coordinates, pen forces,
        /// stroke timing, custom attributes, recognition candidates, comments, keywords, activity,
        /// language and download history.
        /// </summary>
        private static void AssertSample(IDocument doc)
        {
            Assert.Equal(3, doc.MajorVersion);
            Assert.Equal(1, doc.Pages.Count);
            IPage page = doc.Pages[0];
            Assert.Equal(2, page.Strokes.Count);
            // Both counts are 2, so every stroke of the page lies in the drawing area.
            Assert.Equal(2, page.Areas.Drawing.Strokes.Count);
            IStroke first = page.Strokes[0];
            Assert.Equal(4, first.Points.Length);
            Assert.Equal(110f, first.Points[1].X);
            Assert.Equal(204f, first.Points[1].Y);
            Assert.Equal((byte)130, first.Forces[1]);
            Assert.Equal(250, page.Strokes[1].StartMs);
            Assert.Equal("True", page.Areas.Drawing.CustomAttributes["calbelia_recognition_needed"]);
            // The second candidate of the first nested sub-segment, so alternative recognition
            // results must survive a save as well.
            Assert.Equal("ht", page.Areas.Drawing.Segment.SubSegments[0].SubSegments[0].Candidates[1].Text);
            Assert.Equal("Call Anna back", page.Comments[0].Text);
            // Keywords are sorted before comparing because their stored order is not part of what
            // is checked.
            Assert.Equal(new[] { "budget", "planning" }, doc.Properties.Keywords.ToArray().OrderBy(k => k));
            Assert.Equal(ActivityType.Note, doc.Properties.Activity);
            Assert.Equal("en-us", page.Properties.IsoLanguage);
            Assert.Equal(SampleDownload, doc.History.LastDownloaded);
        }

        [Fact]
        public void HandWrittenFileLoadsAndSavesCompressedAndLoadsBack()
        {
            string dir = NewTempDir();
            IDocumentSerialization serializer = DocumentSerializerFactory.Create();
            IDocument doc = serializer.Load(SamplePath, ModelType.All);
            AssertSample(doc);

            string saved = Path.Combine(dir, "saved.pen");
            serializer.Save(saved, doc);
            // The saved file must hold the layers as base64 zlib data with the uncompressed length
            // in an attribute; group 1 captures the length and group 2 the payload, and [^<]+
            // stops at the closing tag.
            Match layers = Regex.Match(File.ReadAllText(saved), "<Layers compressed=\"True\" length=\"(\\d+)\">([^<]+)</Layers>");
            Assert.True(layers.Success);
            byte[] zlib = Convert.FromBase64String(layers.Groups[2].Value);
            string layerXml;
            // The expected uncompressed size is passed by ref; the call must return Ok and yield
            // XML that starts with the drawing area's first stroke.
            int length = int.Parse(layers.Groups[1].Value);
            Assert.Equal(ReturnCode.Ok, Calbelia.Compression.Ansi.ZLib.Uncompress(zlib, zlib.Length, out layerXml, ref length));
            Assert.StartsWith("<Layer><Area name=\"drawing\"><Strokes><Stroke", layerXml);

            // Running the full check on the reloaded copy proves that the compressed form reads
            // back to the same content.
            AssertSample(serializer.Load(saved, ModelType.All));
        }

        [Fact]
        public void SdkDocumentSerializerReadsTheFile()
        {
            // A separate, static read path over the same file; its points are PointF values, so a
            // whole point is compared at once.
            Calbelia.Pen.Ink.Sdk.IDocument doc = Calbelia.Pen.Ink.Sdk.DocumentSerializer.Load(SamplePath);
            Assert.Equal(2, doc.Pages[0].Strokes.Count);
            Assert.Equal(new PointF(140, 240), doc.Pages[0].Areas.Drawing.Strokes[1].Points[2]);
            Assert.Equal("Call Anna back", doc.Pages[0].Comments[0].Text);
            Assert.Equal(new[] { "budget", "planning" }, doc.Properties.Keywords.OrderBy(k => k));
            Assert.Equal(OrientationType.Angle_0, doc.Pages[0].Properties.Orientation);
        }

        [Fact]
        public void MissingOrMalformedFilesRaisePenFileLoadException()
        {
            string dir = NewTempDir();
            IDocumentSerialization serializer = DocumentSerializerFactory.Create();
            // The assert requires that a nonexistent path comes back as PenFileLoadException.
            Assert.Throws<PenFileLoadException>(() => serializer.Load(Path.Combine(dir, "missing.pen")));

            string truncated = Path.Combine(dir, "truncated.pen");
            // Only the first 900 characters are kept, so the XML ends mid-document and the load
            // must fail.
            File.WriteAllText(truncated, File.ReadAllText(SamplePath).Substring(0, 900));
            Assert.Throws<PenFileLoadException>(() => serializer.Load(truncated));

            string future = Path.Combine(dir, "future.pen");
            // This document is well formed but declares version 9.0; the load still throws
            // PenFileLoadException, with the version-specific exception as its inner exception.
            File.WriteAllText(future, "<Doc version=\"9.0\"><Pages count=\"0\"/></Doc>");
            PenFileLoadException e = Assert.Throws<PenFileLoadException>(() => serializer.Load(future));
            Assert.IsType<InvalidVersionPenFileLoadException>(e.InnerException);
        }

        [Fact]
        public void RepositoryIsCreatedListsTheDocumentAndMovesItToTrashAndBack()
        {
            string previous = Calbelia.Pen.Configuration.DocumentsDir;
            try
            {
                Startup.DocumentsDir = NewTempDir() + "/Documents/";
                // Constructing Startup with the new directory is expected to create the repository
                // layout, including the trash folder checked next.
                new Startup();
                string root = Startup.DocumentsDir;
                Assert.True(Directory.Exists(Path.Combine(root, Folders.TrashName)));
                File.Copy(SamplePath, Path.Combine(root, "Meeting.pen"));

                // Loading with ShortInfoOnly still gives the document keywords, as the next assert
                // shows.
                IRepository repository = new RepositorySerializer(".pen", root).Load(ModelType.ShortInfoOnly);
                IDocument doc = repository.GetDocument("Meeting.pen");
                Assert.Equal(new[] { "budget", "planning" }, doc.Properties.Keywords.ToArray().OrderBy(k => k));

                // As the Organizer does it: the file moves first, then the document.
                foreach (IFolder folder in new IFolder[] { repository.TrashFolder, repository })
                {
                    // The loop sends the document to the trash and then back to the root;
                    // NewDocumentFullName gives the path inside the target folder, and after
                    // doc.Move, FullName and Parent must point at that folder.
                    string target = folder.NewDocumentFullName(doc.Name);
                    File.Move(doc.FullName, target);
                    doc.Move(folder);
                    Assert.True(File.Exists(doc.FullName));
                    Assert.Same(folder, doc.Parent);
                }
                // A fresh load from disk checks the files themselves: the document is back at the
                // root and the trash is empty.
                IRepository reloaded = new RepositorySerializer(".pen", root).Load(ModelType.ShortInfoOnly);
                Assert.True(reloaded.ContainsDocument("Meeting.pen"));
                Assert.Empty(reloaded.TrashFolder.Documents);
            }
            finally
            {
                Calbelia.Pen.Configuration.DocumentsDir = previous;
            }
        }

        [Fact]
        public void RepositorySavedWithItsDocumentsWritesTheRootDocuments()
        {
            string root = NewTempDir();
            IRepository repository = Factory.CreateRepository(root);
            repository.AddDocument(DocumentSerializerFactory.Create().Load(SamplePath, ModelType.All));
            new RepositorySerializer(".pen", root).Save(repository, root, false);
            // The repository save is expected to write the root document under its own file name,
            // sample.pen, with its full content.
            AssertSample(DocumentSerializerFactory.Create().Load(Path.Combine(root, "sample.pen"), ModelType.All));
        }

        [Fact]
        public void KeywordAndDateCriteriaFindTheDocument()
        {
            IDocument doc = DocumentSerializerFactory.Create().Load(SamplePath, ModelType.ShortInfoOnly);
            Assert.True(new ContainingKeywordCriterion("budget").IsSatisfiedBy(doc));
            Assert.False(new ContainingKeywordCriterion("holiday").IsSatisfiedBy(doc));

            // MinDate and MaxDate are filled with format "s", the sortable ISO 8601 form. A window
            // from one day before to one day after the download time matches; one that starts a
            // day after it does not.
            string range = "<DateCriterion><Type>0</Type><Range>64</Range><Date>2008-05-01T00:00:00</Date>"
                + "<MinDate>{0:s}</MinDate><MaxDate>{1:s}</MaxDate></DateCriterion>";
            Assert.True(new DateCriterion(string.Format(range, SampleDownload.AddDays(-1), SampleDownload.AddDays(1))).IsSatisfiedBy(doc));
            Assert.False(new DateCriterion(string.Format(range, SampleDownload.AddDays(1), SampleDownload.AddDays(2))).IsSatisfiedBy(doc));
        }

        [Fact]
        public void FileNameBuilderNamesADownloadedPageAsTheSettingsSay()
        {
            Calbelia.Pen.Ink.Download.FileNamingMode previous = Calbelia.Pen.Settings.Download.FileNaming;
            try
            {
                // Passed with a trailing separator, as the builder receives a directory path.
                string dir = NewTempDir() + "/";
                Calbelia.Pen.Settings.Download.FileNaming = Calbelia.Pen.Ink.Download.FileNamingMode.SubjectAndPageNumber;
                string path = FileNameBuilder.BuildDownloadFilePath(dir, "7", SampleDownload, "Trip", Calbelia.Pen.Settings.Download.FileNaming);
                // Backslashes are turned into slashes so GetFileName finds the name whichever
                // separator the builder used.
                Assert.Equal("Trip 7.pen", Path.GetFileName(path.Replace('\\', '/')));
                // Once a file with that name exists, the next call must return a numbered variant,
                // " (2)" before the extension, instead of the same path.
                File.WriteAllText(path, "");
                path = FileNameBuilder.BuildDownloadFilePath(dir, "7", SampleDownload, "Trip", Calbelia.Pen.Settings.Download.FileNaming);
                Assert.Equal("Trip 7 (2).pen", Path.GetFileName(path.Replace('\\', '/')));

                Calbelia.Pen.Settings.Download.FileNaming = Calbelia.Pen.Ink.Download.FileNamingMode.PageNumberAndDate;
                path = FileNameBuilder.BuildDownloadFilePath(dir, "7", SampleDownload, "Trip", Calbelia.Pen.Settings.Download.FileNaming);
                // In this mode the name is the word Page, the page number and the download date as
                // year-month-day.
                Assert.Equal("Page 7 2008-05-14.pen", Path.GetFileName(path.Replace('\\', '/')));
            }
            finally
            {
                Calbelia.Pen.Settings.Download.FileNaming = previous;
            }
        }
    }
}
