namespace Calbelia.Pen.Ink.HandwrittenData
{
  using System;
  using System.IO;
  using Calbelia.Diagnostics.DesignByContract;
  using Calbelia.IO;
  using Res = Calbelia.Pen.Ink.HandwrittenData.Resources;

  /// <summary>
  /// Provides useful methods for building file names.
  /// </summary>
  public sealed class FileNameBuilder
  {
    /// <summary>
    /// Builds a path for a future downloaded document file. Ensures that the returned file path
    /// does not already exist.
    /// </summary>
    /// <param name="dirPath">Directory where to put the file if the pageNb is empty.</param>
    /// <param name="mode">Naming file mode.</param>
    /// <param name="subject">Subject (used only with some downloaded file naming modes).</param>
    /// <param name="pageNb">Page number. Can be empty but not null.</param>
    /// <param name="date">Creation date (used only with some downloaded file naming modes).</param>
    /// <returns>Return a path to a dowloaded file.</returns>
    public static string BuildDownloadFilePath(
      string dirPath, 
      string pageNb, 
      DateTime date,
      string subject, 
      Download.FileNamingMode mode)
    {
      // Passes false so the name carries no backup suffix; the file still gets the .pen extension
      // and a free name.
      return BuildDownloadFilePath(dirPath, pageNb, date, subject, mode, false);
    }

    /// <summary>
    /// Builds a path for a backuped document file. Ensures that the returned file path
    /// does not already exist.
    /// </summary>
    /// <param name="dirPath">Directory where to put the file if the pageNb is empty.</param>
    /// <param name="mode">Naming file mode.</param>
    /// <param name="subject">Subject (used only with some downloaded file naming modes).</param>
    /// <param name="pageNb">Page number. Can be empty but not null.</param>
    /// <param name="date">Creation date (used only with some downloaded file naming modes).</param>
    /// <returns>Return a path to a dowloaded file.</returns>
    public static string BuildDownloadBackupFilePath(
      string dirPath, 
      string pageNb, 
      DateTime date,
      string subject, 
      Download.FileNamingMode mode)
    {
      // Same naming as a download, but with the localized backup word appended before the
      // extension, so a backup never takes the plain download name.
      return BuildDownloadFilePath(dirPath, pageNb, date, subject, mode, true);
    }

    /// <summary>
    /// Builds an example of path for a download document file.
    /// </summary>
    /// <param name="mode">Naming file mode.</param>
    /// <returns>Return a path to a dowloaded file.</returns>
    public static string BuildDownloadFilePathExample(Download.FileNamingMode mode)
    {
      // An empty directory yields a bare file name, and the fixed page number and current date
      // make every mode show a sample.
      return BuildDownloadFilePath("", DownloadPageNbExample, DateTime.Now, Res.Manager.GetString("DownloadSubjectExample"), mode);
    }

    /// <summary>
    /// The page number for the download file path example.
    /// </summary>
    private const string DownloadPageNbExample = "044";

    /// <summary>
    /// Builds a path for a future downloaded or backuped document file. Ensures that the returned file path
    /// does not already exist.
    /// </summary>
    /// <param name="dirPath">Directory where to put the file if the page number is empty.</param>
    /// <param name="mode">Naming file mode.</param>
    /// <param name="subject">Subject (used only with some downloaded file naming modes).</param>
    /// <param name="pageNb">Page number. Can be empty but not null.</param>
    /// <param name="date">Creation date (used only with some downloaded file naming modes).</param>
    /// <param name="backup">Is the file for a backup display?</param>
    /// <returns>Return a path to a dowloaded file.</returns>
    private static string BuildDownloadFilePath(
      string dirPath, 
      string pageNb, 
      DateTime date,
      string subject, 
      Download.FileNamingMode mode, 
      bool backup)
    {
      string fileName = string.Empty;
      string fileNameWithoutExtension = string.Empty;
      // An empty dirPath is kept empty so the result stays a bare file name; otherwise the
      // directory is forced to exist before the name is appended to it.
      string directoryPath =
        dirPath != string.Empty
          ? PathServices.ForceDirectory(dirPath)
          : string.Empty;
      PathServices.ForceDirectory("");

      // A mode not listed here leaves the name empty, so the file becomes just ".pen" or the
      // backup word plus ".pen".
      switch (mode)
      {
        case Download.FileNamingMode.PageNumberAndDate:
          // An empty page number falls back to the untitled-and-date format, so the name never
          // holds an empty page slot.
          if (pageNb == "")
          {
            fileNameWithoutExtension = string.Format(Res.Manager.GetString("DownloadFileNameFormatUntitledAndDate"), date);
          }
          else
          {
            fileNameWithoutExtension = string.Format(Res.Manager.GetString("DownloadFileNameFormatPageAndDate"), pageNb, date);
          }
          break;

        case Download.FileNamingMode.Subject:
          fileNameWithoutExtension = string.Format(Res.Manager.GetString("DownloadFileNameFormatSubject"), subject);
          break;

        case Download.FileNamingMode.SubjectAndDate:
          fileNameWithoutExtension = string.Format(Res.Manager.GetString("DownloadFileNameFormatSubjectAndDate"), subject, date);
          break;

        case Download.FileNamingMode.SubjectAndPageNumber:
          // With no page number this uses the subject-only format, the same one the Subject mode
          // uses.
          if (pageNb == "")
          {
            fileNameWithoutExtension = string.Format(Res.Manager.GetString("DownloadFileNameFormatSubject"), subject);
          }
          else
          {
              fileNameWithoutExtension = string.Format(Res.Manager.GetString("DownloadFileNameFormatSubjectAndPage"), subject, pageNb);
          }
          break;

        case Download.FileNamingMode.UntitledAndDate:
          fileNameWithoutExtension = string.Format(Res.Manager.GetString("DownloadFileNameFormatUntitledAndDate"), date);
          break;
      }

      // The backup word is appended before MakeValidFileName runs, so any invalid character in it
      // is replaced by '-' as well.
      if (backup)
      {
        fileName =
          directoryPath +
          PathServices.MakeValidFileName(fileNameWithoutExtension + " " + Calbelia.Pen.Resources.BackupName, ReplacingChar) +
          ".pen";
      }
      else
      {
        fileName =
          directoryPath +
          PathServices.MakeValidFileName(fileNameWithoutExtension, ReplacingChar) +
          ".pen";
      }
      // The built name is only a candidate; BuildNewFilePath adds a numbered suffix while a file
      // with that name exists.
      return BuildNewFilePath(fileName);
    }

    /// <summary>
    /// Gets the file name pattern for download by <see cref="BuildDownloadFilePath(string, string, DateTime, string, Download.FileNamingMode)"/>
    /// with the specified mode.
    /// </summary>
    /// <param name="mode">
    /// The naming file mode.<br/>
    /// Can be <see cref="Download.FileNamingMode.PageNumberAndDate"/>,
    /// <see cref="Download.FileNamingMode.Subject"/>,
    /// <see cref="Download.FileNamingMode.SubjectAndDate"/>,
    /// <see cref="Download.FileNamingMode.SubjectAndPageNumber"/>,
    /// <see cref="Download.FileNamingMode.UntitledAndDate"/>.
    /// </param>
    /// <returns>Returns a file name.</returns>
    public static string GetDownloadFileNamePattern(Download.FileNamingMode mode)
    {
      // An unlisted mode returns an empty pattern rather than throwing.
      string fileNamePattern = string.Empty;

      switch (mode)
      {
        case Download.FileNamingMode.PageNumberAndDate:
          fileNamePattern = Res.Manager.GetString("DownloadFileNamePatternPageAndDate");
          break;

        case Download.FileNamingMode.Subject:
          fileNamePattern = Res.Manager.GetString("DownloadFileNamePatternSubject");
          break;

        case Download.FileNamingMode.SubjectAndDate:
          fileNamePattern = Res.Manager.GetString("DownloadFileNamePatternSubjectAndDate");
          break;

        case Download.FileNamingMode.SubjectAndPageNumber:
          fileNamePattern = Res.Manager.GetString("DownloadFileNamePatternSubjectAndPage");
          break;

        case Download.FileNamingMode.UntitledAndDate:
          fileNamePattern = Res.Manager.GetString("DownloadFileNamePatternUntitledAndDate");
          break;
      }
      return fileNamePattern;
    }

    /// <summary>
    /// Builds paths for preparing an ungroup of the document doc by creating one file per page.
    /// Ensures that returned paths do not already exist.
    /// </summary>
    /// <param name="doc">Document preparing to be ungrouped.</param>
    /// <param name="mode">Naming file mode.</param>
    /// <returns>Returns paths to ungrouped files.</returns>
    public static string[] BuildUngroupedFilePaths(IDocument doc, Organizer.FileNamingMode mode)
    {
      // One path per page, in page order; an empty document gives an empty array.
      string[] paths = new string[doc.Pages.Count];

      // The date is read once so every page file of one ungroup carries the same timestamp.
      DateTime date = DateTime.Now;
      for (int i = 0; i < doc.Pages.Count; i++)
      {
        // Each path is made unique against the disk here, but not against the other paths in this
        // array, since none of them exists yet.
        paths[i] = BuildUngroupedFilePath(doc, i, mode, date);
        paths[i] = BuildNewFilePath(paths[i]);
      }

      return paths;
    }

    /// <summary>
    /// Builds a path for preparing an ungroup of the specified document by creating a single file per page.
    /// The page index is to be taken into account. Does not ensure that the returned path does not already exist.
    /// </summary>
    /// <param name="doc">Document preparing to be ungrouped.</param>
    /// <param name="pageIndex">Page which will be moved into ungrouped file.</param>
    /// <param name="mode">Naming file mode.</param>
    /// <returns>Returns a path to an ungrouped file.</returns>
    public static string BuildUngroupedFilePath(IDocument doc, int pageIndex, Organizer.FileNamingMode mode)
    {
      return BuildUngroupedFilePath(doc, pageIndex, mode, DateTime.Now);
    }

    /// <summary>
    /// Builds a path for preparing an ungroup of the document doc by creating a single file per page.
    /// The page index is to be taken into account. Does not ensure that the returned path does not already exist.
    /// </summary>
    /// <param name="doc">Document preparing to be ungrouped.</param>
    /// <param name="pageIndex">Page which will be moved into ungrouped file.</param>
    /// <param name="mode">Naming file mode.</param>
    /// <param name="ungroupDate">Ungroup date (common to each ungrouped file).</param>
    /// <returns>Returns a path to an ungrouped file.</returns>
    private static string BuildUngroupedFilePath(IDocument doc, int pageIndex, Organizer.FileNamingMode mode, DateTime ungroupDate)
    {
      string fileName = string.Empty;
      // The document's own folder is reused, so the split pages land beside the original document.
      string directoryPath = ExtractDirectoryPath(doc.FullName);

      // An unlisted mode returns an empty string, with no directory and no extension.
      switch (mode)
      {
        case Organizer.FileNamingMode.DocNameAndDateAndPageNum:
          fileName =
            directoryPath +
            PathServices.MakeValidFileName(string.Format(Res.Manager.GetString("UngroupFileNameFormatDocNameAndDateAndPage"),
                                                        Path.GetFileNameWithoutExtension(doc.Name),
                                                        ungroupDate,
                                                        FirstUngroupIndex + pageIndex), ReplacingChar) +
            ".pen";
          break;

        case Organizer.FileNamingMode.DocNameAndPageNum:
          fileName =
            directoryPath +
            PathServices.MakeValidFileName(string.Format(Res.Manager.GetString("UngroupFileNameFormatDocNameAndPage"),
                                                        Path.GetFileNameWithoutExtension(doc.Name),
                                                        FirstUngroupIndex + pageIndex), ReplacingChar) +
            ".pen";
          break;

        case Organizer.FileNamingMode.DocNameAndPageNumAndDate:
          fileName =
            directoryPath +
            PathServices.MakeValidFileName(string.Format(Res.Manager.GetString("UngroupFileNameFormatDocNameAndPageAndDate"),
                                                        Path.GetFileNameWithoutExtension(doc.Name),
                                                        FirstUngroupIndex + pageIndex,
                                                        ungroupDate), ReplacingChar) +
            ".pen";
          break;

        case Organizer.FileNamingMode.PageNumAndDocName:
          fileName =
            directoryPath +
            PathServices.MakeValidFileName(string.Format(Res.Manager.GetString("UngroupFileNameFormatPageAndDocName"),
                                                        FirstUngroupIndex + pageIndex,
                                                        Path.GetFileNameWithoutExtension(doc.Name)), ReplacingChar) +
            ".pen";
          break;

        case Organizer.FileNamingMode.PageNumAndDocNameAndDate:
          fileName =
            directoryPath +
            PathServices.MakeValidFileName(string.Format(Res.Manager.GetString("UngroupFileNameFormatPageAndDocNameAndDate"),
                                                        FirstUngroupIndex + pageIndex,
                                                        Path.GetFileNameWithoutExtension(doc.Name), 
                                                        ungroupDate), ReplacingChar) +
            ".pen";
          break;
      }
      return fileName;
    }

    /// <summary>
    /// The page count used to build an example of ungrouped file path.
    /// </summary>
    private const int UngroupPageCountExample = 3;

    /// <summary>
    /// The page number for the example of ungrouped file path.
    /// </summary>
    private const int UngroupPageNbExample = 2;

    /// <summary>
    /// The first ungroup file index.
    /// </summary>
    private const int FirstUngroupIndex = 1;

    /// <summary>
    /// Builds an example of path for an ungrouped file.
    /// </summary>
    /// <param name="mode">Naming file mode for ungroup files.</param>
    /// <returns>Returns a path example to an ungrouped file.</returns>
    public static string BuildUngroupedFilePathExample(Organizer.FileNamingMode mode)
    {
      // This document exists only in memory and has no directory part, so the example path is a
      // bare file name.
      IDocument doc = new Document(Res.Manager.GetString("UngroupFileNameExample") + ".pen");

      // Simulates a document from 3 pages (arbitrary).
      for (int i = 0; i < UngroupPageCountExample; i++)
      {
        doc.Pages.Add(Factory.CreatePage());
      }

      // Turns the 1-based example page number 2 back into index 1, so the example shows page 2 of
      // 3.
      return BuildUngroupedFilePath(doc, UngroupPageNbExample - FirstUngroupIndex, mode);
    }
    
    /// <summary>
    /// Gets the file name pattern for ungroup by <see cref="BuildUngroupedFilePath(IDocument, int, Organizer.FileNamingMode)"/>
    /// with the specified mode.
    /// </summary>
    /// <param name="mode">
    /// The naming file mode. Can be one of:
    /// <list type="">
    /// <item><see cref="Organizer.FileNamingMode.DocNameAndDateAndPageNum"/></item>
    /// <item><see cref="Organizer.FileNamingMode.DocNameAndPageNum"/></item>
    /// <item><see cref="Organizer.FileNamingMode.DocNameAndPageNumAndDate"/></item>
    /// <item><see cref="Organizer.FileNamingMode.PageNumAndDocName"/></item>
    /// <item><see cref="Organizer.FileNamingMode.PageNumAndDocNameAndDate"/></item>
    /// </list>
    /// </param>
    /// <returns>Returns a file name.</returns>
    public static string GetUngroupFileNamePattern(Organizer.FileNamingMode mode)
    {
      string fileNamePattern = string.Empty;

      switch (mode)
      {
        case Organizer.FileNamingMode.DocNameAndDateAndPageNum:
          fileNamePattern = Res.Manager.GetString("UngroupFileNamePatternDocNameAndDateAndPage");
          break;

        case Organizer.FileNamingMode.DocNameAndPageNum:
          fileNamePattern = Res.Manager.GetString("UngroupFileNamePatternDocNameAndPage");
          break;

        case Organizer.FileNamingMode.DocNameAndPageNumAndDate:
          fileNamePattern = Res.Manager.GetString("UngroupFileNamePatternDocNameAndPageAndDate");
          break;

        case Organizer.FileNamingMode.PageNumAndDocName:
          fileNamePattern = Res.Manager.GetString("UngroupFileNamePatternPageAndDocName");
          break;

        case Organizer.FileNamingMode.PageNumAndDocNameAndDate:
          fileNamePattern = Res.Manager.GetString("UngroupFileNamePatternPageAndDocNameAndDate");
          break;
      }
      return fileNamePattern;
    }

    /// <summary>
    /// The first new file index.
    /// </summary>
    private const int FirstNewIndex = 2;

    /// <summary>
    /// The char to replace for invalid character into file names.
    /// </summary>
    private const char ReplacingChar = '-';

    /// <summary>
    /// Builds a new file path based on a valid <paramref name="fullName"/>
    /// so that file does not exist in the file system yet.
    /// If already existing, the returned path is built from the given
    /// file name and a suffix.
    /// </summary>
    /// <param name="fullName">A file path.</param>
    /// <returns>A file path that does not exist yet.</returns>
    public static string BuildNewFilePath(string fullName)
    {
      // An unused path is returned as it is; the suffix is only added when the name is taken.
      string suggestedFileName = fullName;

      // Suffixes start at 2, so the file already there counts as the first copy: "Note.pen", then
      // a formatted name with 2, then 3.
      int nameIndex = FirstNewIndex;
      if (System.IO.File.Exists(fullName))
      {
        do
        {
          // Every candidate is built from the original name, not the previous candidate, so
          // suffixes never stack.
          suggestedFileName =
            Path.GetDirectoryName(fullName) + Path.DirectorySeparatorChar +
            string.Format(Res.Manager.GetString("NewFileNameFormat"), Path.GetFileNameWithoutExtension(fullName), nameIndex) +
            Path.GetExtension(fullName);

          // The loop ends only when a free name is found; nothing else bounds it.
          nameIndex++;

        } while (System.IO.File.Exists(suggestedFileName));
      }

      return suggestedFileName;
    }

    /// <summary>
    /// Extracts and returns directory path from the specified file path,
    /// adding a tailing directory separator if necessary.
    /// </summary>
    /// <param name="fileName">File path to extract directory path from.</param>
    /// <returns>Directory path, ending up with a directory separator.</returns>
    private static string ExtractDirectoryPath(string fileName)
    {
      string directoryPath;

      // Rooted and relative paths with a directory part are handled alike, and the directory is
      // forced to exist.
      if (Path.IsPathRooted(fileName))
      {
        directoryPath = PathServices.ForceDirectory(Path.GetDirectoryName(fileName));
      }
      else if (Path.GetDirectoryName(fileName) != string.Empty)
      {
        directoryPath = PathServices.ForceDirectory(Path.GetDirectoryName(fileName));
      }
      else
      {
        directoryPath = string.Empty;
      }
      // A directory of ".\" is dropped so the name stays bare rather than taking an explicit
      // current-directory prefix.
      directoryPath = directoryPath == ".\\" ? string.Empty : directoryPath;
      return directoryPath;
    }
  }
}
