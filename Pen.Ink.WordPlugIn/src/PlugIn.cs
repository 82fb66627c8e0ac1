/*
 * Exports selected handwritten ink documents into Word, either as recognized text or as one PNG
 * picture per page, chosen by the action id. Run creates a Word application into m_application and
 * resolves the actual selection from the incoming selection and an optional export context. It
 * then dispatches to CreateWordDocument, which shows Word and does not save, or
 * SaveAsWordDocument, which keeps Word hidden, saves a .doc file and quits Word. Both export
 * methods run the same per-document and per-page loop, write page images to the temp folder and
 * delete them at the end. Run's finally block releases the application, so the export methods
 * depend on InitializeWord having run first.
 */
using System;
using System.Collections;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using Calbelia.FileSystem.Persistence;
using Calbelia.PlugIns;
using Calbelia.Pen.Ink.PlugIns.Utilities;
using Calbelia.Pen.Ink.Sdk;
using Calbelia.Persistence;
using Calbelia.ApplicationInterfacers.MicrosoftWord;
using IDocument = Calbelia.Pen.Ink.Sdk.IDocument;
using WordDocument = Calbelia.ApplicationInterfacers.MicrosoftWord.IDocument;

namespace Calbelia.Pen.Ink.PlugIns.Word
{
  /// <summary>
  /// PlugIn for Word 
  /// </summary>
  public class PlugIn : AbstractPlugIn
  {
    public PlugIn(IPlatform platform)
      : base(platform)
    {
    }

    /// <summary>
    /// Holds a value only between InitializeWord and CleanUpWord inside Run; outside that span it
    /// returns null.
    /// </summary>
    private IApplication WordApplication
    {
      get
      {
        return m_application;
      }
    }

    /// <summary>
    /// Nothing is released here because each Run call creates and disposes its own Word
    /// application.
    /// </summary>
    public override void Dispose()
    {
    }

    /// <summary>
    /// Errors from any step, including an unknown action id, are logged rather than thrown, and the
    /// result is always null.
    /// </summary>
    public override object Run(IAction action, ISelection selection, object[] parameters)
    {
      try
      {
        // A new Word application is created on every call, and the finally block disposes it
        // whatever happens, so no instance outlives a single Run.
        InitializeWord();

        ISelectionHelper selectionHelper = new SelectionHelper(new ExportDataDialog());

        ISelection actualSelection = null;

        // Check if a document selection was passed as a parameter or 
        // we obtain document selection from passed page selection
        IExportContext exportContext = null;
        // The export context in the first parameter is optional; it is passed by ref, so
        // GetActualSelection can update it.
        if (parameters != null && parameters.Length > 0 && parameters[0] is IExportContext)
        {
          exportContext = parameters[0] as IExportContext;
        }

        actualSelection = selectionHelper.GetActualSelection(selection, ref exportContext);

        switch (action.Id)
        {
          case "CreateWordDocument":
            // A null actual selection makes either action do nothing, without logging.
            if (actualSelection != null)
              CreateWordDocument(actualSelection, parameters);
            break;
          case "SaveAsWordDocument":
            if (actualSelection != null)
              SaveAsWordDocument(actualSelection, parameters);
            break;
          default:
            Platform.LogMessage(true, string.Format(CultureInfo.CurrentCulture, "Failed to run action: Id = '{0}' is unknown.", action.Id));
            break;
        }
      }
      catch (WordPlugInException exception)
      {
        Platform.LogMessage(true, exception.Message);
      }
      catch (Exception exception)
      {
        Platform.LogMessage(true, exception.Message);
      }
      finally
      {
        CleanUpWord();
      }

      return null;
    }

    private void CreateWordDocument(ISelection selection, object[] parameters)
    {
      WordDocument document = null;
      ArrayList aListImageFiles = new ArrayList();
      try
      {
        ITagInfo tagInfo = null;
        bool exportAsText = true;
        // Without an export context, the export defaults to text with no tag info.
        if (parameters != null && parameters.Length > 0 && parameters[0] is IExportContext)
        {
          IExportContext exportContext = (IExportContext)parameters[0];
          exportAsText = exportContext.ExportAsText;
          tagInfo = exportContext.TagInfo;
        }
        WordApplication.Visible = true;
        document = WordApplication.CreateDocument();
        int i = 1;
        foreach (ISelectedItem selectedItem in selection.SelectedItems)
        {
          // The cast assumes every selected item wraps an ink document; any other object throws,
          // and the catch below logs it, which ends the export.
          IDocument inkDocument = (IDocument)selectedItem.Object;
          // Documents held without stroke data are loaded through DocumentSerializer before their
          // pages are read.
          if (!inkDocument.IncludesStrokes)
          {
            DocumentSerializer.Load(inkDocument);
          }
          // One GUID per ink document prefixes all of its page images, so file names from
          // different documents or runs do not collide in the temp folder.
          string imageName = Guid.NewGuid().ToString();
          if (exportAsText)
          {
            foreach (IPage page in inkDocument.Pages)
            {
              StringBuilder sb = new StringBuilder();
              // With tag info, the same header and body text is written for every page: the fields
              // are joined by "; ", then a newline and the body follow. For example, fields "A"
              // and "B" with body "C" give "A; B\nC".
              if (tagInfo != null)
              {
                for (int j = 0; j < tagInfo.Header.Fields.Length; j++)
                {
                  if (j != 0)
                  {
                    sb.Append("; ");
                  }
                  sb.Append(tagInfo.Header.Fields[j].Text);
                }
                sb.Append("\n");
                sb.Append(tagInfo.Body.Text);
              }
              else
              {
                // Otherwise the page's stored recognition result is used, and a newline is
                // appended if it is missing so consecutive pages stay on separate lines.
                sb.Append(page.Areas.Drawing.CustomAttributes["calbelia_recognition_result"]);
                if (!sb.ToString().EndsWith("\n"))
                  sb.Append("\n");
              }
              WordApplication.InsertAfter(sb.ToString());
            }
          }
          else
          {
            foreach (IPage page in inkDocument.Pages)
            {
              // For example, a three-page document named "notes.pen" yields "{guid}-notes-002.png"
              // for the page with Index 2, while a single-page document gets "{guid}-notes.png".
              String pictureFileName = imageName + "-" + Path.GetFileNameWithoutExtension(inkDocument.Name);
              if (inkDocument.Pages.Count > 1)
                pictureFileName = pictureFileName + "-" + page.Index.ToString("000");
              pictureFileName = pictureFileName + ".png";
              String pictureFilePath = Path.Combine(Path.GetTempPath(), pictureFileName);
              // The path is recorded before the image is written, so the finally block also tries
              // to delete it when generation or insertion fails; File.Delete does not throw for a
              // file that was never created.
              aListImageFiles.Add(pictureFilePath);

              IImageGeneration imageGenerator = ImageGeneratorFactory.Create(page.Areas.Drawing);
              imageGenerator.IncludePageComments = true;
              using (System.Drawing.Bitmap image = imageGenerator.GetBitmap())
              {
                ImageSerializer.SaveAs(image, pictureFilePath, ImageFormat.Png);
              }
              WordApplication.AddPicture(pictureFilePath);
              // A page break separates pages within one document, but none follows the page whose
              // Index is Count - 1.
              if (page.Index < inkDocument.Pages.Count - 1)
              {
                WordApplication.InsertPageBreak();
              }
            }
          }
          // i counts documents from 1, so breaks go between documents and none goes after the
          // last; with three documents, breaks follow the first and second.
          if (i < selection.SelectedItems.Length)
          {
            WordApplication.InsertPageBreak();
          }
          i++;
        }
        if (exportAsText)
        {
          // After a text export, the range is set back to position 0, the start of the document.
          WordApplication.SetRange(0, 0);
        }
      }
      catch (WordPlugInException exception)
      {
        Platform.LogMessage(true, exception.Message);
      }
      catch (Exception exception)
      {
        Platform.LogMessage(true, exception.Message);
      }
      finally
      {
        // The document wrapper is disposed without saving, and the temporary pictures are removed
        // once Word has inserted them.
        if (document != null)
          document.Dispose();
        foreach (string imageFilePath in aListImageFiles)
          File.Delete(imageFilePath);
      }
    }

    /// <summary>
    /// Runs the same export loop as CreateWordDocument, but with Word hidden, and saves a .doc
    /// file; an optional destination folder comes in the second parameter.
    /// </summary>
    private void SaveAsWordDocument(ISelection selection, object[] parameters)
    {
      WordDocument document = null;
      ArrayList aListImageFiles = new ArrayList();
      try
      {
        ITagInfo tagInfo = null;
        bool exportAsText = true;
        if (parameters != null && parameters.Length > 0 && parameters[0] is IExportContext)
        {
          IExportContext exportContext = (IExportContext)parameters[0];
          exportAsText = exportContext.ExportAsText;
          tagInfo = exportContext.TagInfo;
        }
        string destinationPath = string.Empty;
        if (parameters != null && parameters.Length > 1 && parameters[1] is String)
        {
          destinationPath = (String)parameters[1];
        }
        // An explicit destination is created up front; a failure arrives as a WordPlugInException
        // and is logged by the catch below, which skips the export.
        if (destinationPath != string.Empty)
          CreateDirectoryIfNeeded(destinationPath);
        WordApplication.Visible = false;
        document = WordApplication.CreateDocument();
        int i = 1;
        foreach (ISelectedItem selectedItem in selection.SelectedItems)
        {
          IDocument inkDocument = (IDocument)selectedItem.Object;
          if (!inkDocument.IncludesStrokes)
          {
            DocumentSerializer.Load(inkDocument);
          }
          // Without an explicit destination, the folder of the first ink document is used; later
          // documents leave it unchanged because it is no longer empty.
          if (destinationPath == string.Empty)
            destinationPath = Path.GetDirectoryName(inkDocument.FullName);
          string imageName = Guid.NewGuid().ToString();
          if (exportAsText)
          {
            foreach (IPage page in inkDocument.Pages)
            {
              StringBuilder sb = new StringBuilder();
              if (tagInfo != null)
              {
                for (int j = 0; j < tagInfo.Header.Fields.Length; j++)
                {
                  if (j != 0)
                  {
                    sb.Append("; ");
                  }
                  sb.Append(tagInfo.Header.Fields[j].Text);
                }
                sb.Append("\n");
                sb.Append(tagInfo.Body.Text);
              }
              else
              {
                // Unlike CreateWordDocument, no trailing newline is added to the recognition
                // result here.
                sb.Append(page.Areas.Drawing.CustomAttributes["calbelia_recognition_result"]);
              }
              WordApplication.InsertAfter(sb.ToString());
            }
          }
          else
          {
            foreach (IPage page in inkDocument.Pages)
            {
              String pictureFileName = imageName + "-" + Path.GetFileNameWithoutExtension(inkDocument.Name);
              if (inkDocument.Pages.Count > 1)
                pictureFileName = pictureFileName + "-" + page.Index.ToString("000");
              pictureFileName = pictureFileName + ".png";
              String pictureFilePath = Path.Combine(Path.GetTempPath(), pictureFileName);

              IImageGeneration imageGenerator = ImageGeneratorFactory.Create(page.Areas.Drawing);
              imageGenerator.IncludePageComments = true;
              using (System.Drawing.Bitmap image = imageGenerator.GetBitmap())
              {
                ImageSerializer.SaveAs(image, pictureFilePath, ImageFormat.Png);
              }
              WordApplication.AddPicture(pictureFilePath);
              aListImageFiles.Add(pictureFilePath);

              if (page.Index < inkDocument.Pages.Count - 1)
              {
                WordApplication.InsertPageBreak();
              }
            }
          }
          if (i < selection.SelectedItems.Length)
          {
            WordApplication.InsertPageBreak();
          }
          i++;
        }

        // The output is named after the first selected document with a .doc extension, so
        // "notes.pen" becomes "notes.doc"; BuildNewFilePath then produces the path that is
        // actually saved to.
        IDocument doc = (IDocument)selection.SelectedItems[0].Object;
        String fileName = Path.GetFileNameWithoutExtension(doc.Name) + ".doc";
        // A folder taken from the first document's path is not passed through
        // CreateDirectoryIfNeeded, so it is created here if absent.
        if (!Directory.Exists(destinationPath))
        {
          Directory.CreateDirectory(destinationPath);
        }
        String fullPath = Path.Combine(destinationPath, fileName);

        fullPath = Calbelia.Pen.Ink.HandwrittenData.FileNameBuilder.BuildNewFilePath(fullPath);

        document.SaveAs(fullPath);
        document.Dispose();
      }
      catch (WordPlugInException exception)
      {
        Platform.LogMessage(true, exception.Message);
      }
      catch (Exception exception)
      {
        Platform.LogMessage(true, exception.Message);
      }
      finally
      {
        if (document != null)
          document.Dispose();
        // Word is quit here because it ran hidden; Run's finally block then disposes the wrapper
        // through CleanUpWord.
        m_application.Quit();
        foreach (string imageFilePath in aListImageFiles)
        { 
          File.Delete(imageFilePath);
        }
      }
    }
    private void InitializeWord()
    {
      m_application = Application.Create();
    }

    private void CleanUpWord()
    {
      if (m_application != null)
      {
        {
          m_application.Dispose();
          m_application = null;
        }
      }
    }

    /// <summary>
    /// Turns folder-creation failures into a WordPlugInException whose message names the path and
    /// separates three cases: a missing drive, a non-writable medium and any other error.
    /// </summary>
    private void CreateDirectoryIfNeeded(string path)
    {
      try
      {
        IFolderHelper folderHelper = new FolderHelper(new Calbelia.FileSystem.Persistence.Persistence());
        folderHelper.CreateFolderIfNeeded(path, true);
      }
      catch(InexistentDriveException exception)
      {
        throw new WordPlugInException(string.Format(CultureInfo.CurrentCulture, "Drive : {0} is not available", path), exception);
      }
      catch(NonWritableMediumException exception)
      {
        throw new WordPlugInException(string.Format(CultureInfo.CurrentCulture, "Drive : {0} is not writable", path), exception);
      }
      catch(Exception exception)
      {
        throw new WordPlugInException(string.Format(CultureInfo.CurrentCulture, "Not possible to create the directory: {0}", path), exception);
      }
    }

    /// <summary>
    /// The Word application shared by Run and both export methods; it is set by InitializeWord and
    /// reset to null by CleanUpWord.
    /// </summary>
    private IApplication m_application;

  }
}
