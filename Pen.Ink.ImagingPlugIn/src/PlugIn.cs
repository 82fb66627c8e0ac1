/*
 * Exports the pages of selected ink documents as image files. Run picks a path by action id and
 * resolves the real selection through a SelectionHelper. CreateImage asks for a target file per
 * document in a save dialog, while SaveAsImage uses the configured format and an optional folder
 * passed in parameters. Both load strokes when a document lacks them, build one path per page,
 * pass it through FileNameBuilder.BuildNewFilePath and render the page's drawing area with
 * CreateDrawingAreaImageFile. Failures are caught in Run and logged, and Run returns null on every
 * path.
 */
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;


namespace Calbelia.Pen.Ink.PlugIns.Imaging
{
	/// <summary>
	/// Declares no fields of its own, and Dispose has nothing to release.
	/// </summary>
	public class PlugIn
		: global::Calbelia.PlugIns.AbstractPlugIn
	{
		public PlugIn(global::Calbelia.PlugIns.IPlatform platform)
			: base(platform)
		{
		}

		#region IPlugIn

		public override void Dispose()
		{
		}

		/// <summary>
		/// Exceptions from either export path, including the ImagingPlugInException thrown by
		/// CreateDirectoryIfNeeded, end the whole run; only their message is logged.
		/// </summary>
		public override object Run(global::Calbelia.PlugIns.IAction action,
								   global::Calbelia.PlugIns.ISelection selection,
								   object[] parameters)
		{
			try
			{
				global::Calbelia.Pen.Ink.PlugIns.Utilities.ISelectionHelper selectionHelper = new global::Calbelia.Pen.Ink.PlugIns.Utilities.SelectionHelper(new ExportDataDialog());
				
				global::Calbelia.PlugIns.ISelection actualSelection = null;
				switch (action.Id)
				{
					case "CreateImage":
						actualSelection = selectionHelper.GetActualSelection(selection);
						// A null actual selection returns at once without logging anything.
						if (null == actualSelection)
						{
							return null;
						}
						CreateImage(actualSelection, parameters);
						break;
					case "SaveAsImage":
						actualSelection = selectionHelper.GetActualSelection(selection);
						if (null == actualSelection)
						{
							return null;
						}
						SaveAsImage(actualSelection, parameters);
						break;
					default:
						this.Platform.LogMessage(true, string.Format("Failed to run action: Id = '{0}' is unknown.", action.Id));
						break;
				}
			}
			catch (ImagingPlugInException imagingPlugInException)
			{
				this.Platform.LogMessage(true, imagingPlugInException.Message);
			}
			catch (System.Exception exception)
			{
				this.Platform.LogMessage(true, exception.Message);
			}
			return null;
		}

		/// <summary>
		/// One dialog is set up once and reused for every selected document, so each document gets
		/// its own prompt.
		/// </summary>
		private void CreateImage(
			global::Calbelia.PlugIns.ISelection selection, object[] parameters)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.AddExtension = true;
			saveFileDialog.CheckPathExists = true;
			// No overwrite question is asked; the chosen path is still passed through
			// BuildNewFilePath before anything is written.
			saveFileDialog.OverwritePrompt = false;
			saveFileDialog.ValidateNames = true;
			saveFileDialog.RestoreDirectory = true;
			// The configured extension loses its leading dot, so ".png" becomes "png".
			saveFileDialog.DefaultExt = GetFileNameExtension(Configuration.Export.ImageFormat).Remove(0, 1);
			saveFileDialog.Title = Resources.ImageSaveCaption;
			saveFileDialog.Filter = Resources.ImageFileFilter;
			// FilterIndex holds the enum's integer value and is cast back to the enum when
			// writing, so the entries of ImageFileFilter must follow the enum's values in order.
			saveFileDialog.FilterIndex = (int)Configuration.Export.ImageFormat;

			global::Calbelia.PlugIns.ISelectedItem[] selectedItems = selection.SelectedItems;
			foreach (global::Calbelia.PlugIns.ISelectedItem selectedItem in selectedItems)
			{
				// Every selected item is cast to IDocument; any other object throws, and Run logs
				// it, which also skips the remaining items.
				global::Calbelia.Pen.Ink.Sdk.IDocument document = (global::Calbelia.Pen.Ink.Sdk.IDocument)selectedItem.Object;
				if (!document.IncludesStrokes)
				{
					global::Calbelia.Pen.Ink.Sdk.DocumentSerializer.Load(document);
				}
				saveFileDialog.FileName = Path.GetFileNameWithoutExtension(document.Name);
				saveFileDialog.InitialDirectory = Path.GetDirectoryName(document.FullName);
				DialogResult result = saveFileDialog.ShowDialog();
				// Cancelling skips only this document; the loop moves on to the next one.
				if (DialogResult.OK == result)
				{
					foreach (global::Calbelia.Pen.Ink.Sdk.IPage page in document.Pages)
					{
						// With "C:\out\notes.png" chosen for a three-page document, this gives
						// "C:\out\notes-001.png", "notes-002.png" and "notes-003.png"; a one-page
						// document keeps "notes.png". The "000" format pads the one-based page
						// number to three digits.
						string imagePath = Path.Combine(Path.GetDirectoryName(saveFileDialog.FileName), Path.GetFileNameWithoutExtension(saveFileDialog.FileName));
						if (document.Pages.Count > 1)
						{
							imagePath += "-" + (page.Index + 1).ToString("000");
						}
						imagePath += Path.GetExtension(saveFileDialog.FileName);
						imagePath = global::Calbelia.Pen.Ink.HandwrittenData.FileNameBuilder.BuildNewFilePath(imagePath);
						// The encoding follows the filter chosen in the dialog, not the extension
						// typed in the file name.
						CreateDrawingAreaImageFile(page, (global::Calbelia.Pen.Export.ImageExportFormats)saveFileDialog.FilterIndex, imagePath);
					}
				}
			}
		}

		/// <summary>
		/// Writes without asking the user, always in Configuration.Export.ImageFormat.
		/// </summary>
		private void SaveAsImage(global::Calbelia.PlugIns.ISelection selection, object[] parameters)
		{
			global::Calbelia.PlugIns.ISelectedItem[] selectedItems = selection.SelectedItems;

			if (null != parameters && parameters.Length > 0 && parameters[0] is global::Calbelia.Pen.Ink.Sdk.IExportContext)
			{
				global::Calbelia.Pen.Ink.Sdk.IExportContext exportContext = parameters[0] as global::Calbelia.Pen.Ink.Sdk.IExportContext;
				bool exportAsText = exportContext.ExportAsText;
				global::Calbelia.Pen.Ink.Sdk.ITagInfo tagInfo = exportContext.TagInfo;
			}
			string destinationDirectory = string.Empty;
			// Only a string in parameters[1] sets a folder; a missing, null or non-string value
			// leaves it empty.
			if (null != parameters && parameters.Length > 1 && parameters[1] is string)
			{
				destinationDirectory = parameters[1] as string;
			}
			// The folder is created once, before any document is processed, so a failure here
			// stops every export.
			if (string.Empty != destinationDirectory)
			{
				CreateDirectoryIfNeeded(destinationDirectory);
			}
			foreach (global::Calbelia.PlugIns.ISelectedItem selectedItem in selectedItems)
			{
				global::Calbelia.Pen.Ink.Sdk.IDocument document = (global::Calbelia.Pen.Ink.Sdk.IDocument)selectedItem.Object;

				if (!document.IncludesStrokes)
				{
					global::Calbelia.Pen.Ink.Sdk.DocumentSerializer.Load(document);
				}

				// When no folder was passed, each document goes into its own folder.
				string documentDirectory = destinationDirectory;
				if (string.Empty == documentDirectory)
				{
					documentDirectory = Path.GetDirectoryName(document.FullName);
				}

				foreach (global::Calbelia.Pen.Ink.Sdk.IPage page in document.Pages)
				{
					// Two extensions are stripped, so "notes.ink.xml" becomes "notes"; the page
					// suffix and configured extension follow, as in "notes-002.png".
					string imageFileName = Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(document.Name));
					if (document.Pages.Count > 1)
					{
						imageFileName += "-" + (page.Index + 1).ToString("000");
					}
					imageFileName += GetFileNameExtension(Configuration.Export.ImageFormat);
					string imagePath = Path.Combine(documentDirectory, imageFileName);
					imagePath = global::Calbelia.Pen.Ink.HandwrittenData.FileNameBuilder.BuildNewFilePath(imagePath);
					CreateDrawingAreaImageFile(page, Configuration.Export.ImageFormat, imagePath);
				}
			}
		}

		/// <summary>
		/// Only the page's Drawing area is rendered, with page comments included. EMF is written
		/// from a metafile, and every other format from a bitmap at
		/// Configuration.Export.ImageResolution cast to int.
		/// </summary>
		private static void CreateDrawingAreaImageFile(global::Calbelia.Pen.Ink.Sdk.IPage page, global::Calbelia.Pen.Export.ImageExportFormats format, string path)
		{
			global::Calbelia.Pen.Ink.Sdk.IImageGeneration imageGeneration = global::Calbelia.Pen.Ink.Sdk.ImageGeneratorFactory.Create(page.Areas.Drawing);
			imageGeneration.IncludePageComments = true;
			if (global::Calbelia.Pen.Export.ImageExportFormats.Emf == format)
			{
                global::System.Drawing.Imaging.Metafile imageFile = imageGeneration.GetMetafile();
                global::Calbelia.Persistence.ImageSerializer.SaveAs(imageFile, path, ImageFormat.Emf);
			}
			else
			{
                // The bitmap is disposed right after it has been saved.
                using (global::System.Drawing.Bitmap imageFile = imageGeneration.GetBitmap((int)Configuration.Export.ImageResolution))
                {
				ImageFormat imageFormat = Convert(format);
                global::Calbelia.Persistence.ImageSerializer.SaveAs(imageFile, path, imageFormat);
                }
			}
		}

		/// <summary>
		/// Returns the extension with its leading dot, using ".jpg" for Jpeg and ".tiff" for Tiff;
		/// any other value yields an empty string.
		/// </summary>
		private static string GetFileNameExtension(global::Calbelia.Pen.Export.ImageExportFormats imageFormat)
		{
			switch (imageFormat)
			{
				case global::Calbelia.Pen.Export.ImageExportFormats.Bmp: return ".bmp";
				case global::Calbelia.Pen.Export.ImageExportFormats.Emf: return ".emf";
				case global::Calbelia.Pen.Export.ImageExportFormats.Gif: return ".gif";
				case global::Calbelia.Pen.Export.ImageExportFormats.Jpeg: return ".jpg";
				case global::Calbelia.Pen.Export.ImageExportFormats.Png: return ".png";
				case global::Calbelia.Pen.Export.ImageExportFormats.Tiff: return ".tiff";
				default: return string.Empty;
			}
		}

		/// <summary>
		/// Builds a new ImageFormat from the GUID of the matching standard format; any other value
		/// yields null.
		/// </summary>
		private static ImageFormat Convert(global::Calbelia.Pen.Export.ImageExportFormats imageFormat)
		{
			switch (imageFormat)
			{
				case global::Calbelia.Pen.Export.ImageExportFormats.Bmp: return new System.Drawing.Imaging.ImageFormat(ImageFormat.Bmp.Guid);
				case global::Calbelia.Pen.Export.ImageExportFormats.Emf: return new System.Drawing.Imaging.ImageFormat(ImageFormat.Emf.Guid);
				case global::Calbelia.Pen.Export.ImageExportFormats.Gif: return new System.Drawing.Imaging.ImageFormat(ImageFormat.Gif.Guid);
				case global::Calbelia.Pen.Export.ImageExportFormats.Jpeg: return new System.Drawing.Imaging.ImageFormat(ImageFormat.Jpeg.Guid);
				case global::Calbelia.Pen.Export.ImageExportFormats.Png: return new System.Drawing.Imaging.ImageFormat(ImageFormat.Png.Guid);
				case global::Calbelia.Pen.Export.ImageExportFormats.Tiff: return new System.Drawing.Imaging.ImageFormat(ImageFormat.Tiff.Guid);
				default: return null;
			}
		}

		/// <summary>
		/// Turns any failure to create the folder into an ImagingPlugInException that names the
		/// path, with distinct messages for a missing drive and a non-writable medium, and keeps
		/// the original exception as the inner one.
		/// </summary>
		private void CreateDirectoryIfNeeded(string path)
		{
			try
			{
				global::Calbelia.FileSystem.Persistence.IFolderHelper folderHelper = new global::Calbelia.FileSystem.Persistence.FolderHelper(new global::Calbelia.FileSystem.Persistence.Persistence());
				folderHelper.CreateFolderIfNeeded(path, true);
			}
			catch (global::Calbelia.FileSystem.Persistence.InexistentDriveException kexp)
			{
				throw new ImagingPlugInException(string.Format("Drive : {0} is not available", path), kexp);
			}
			catch (global::Calbelia.FileSystem.Persistence.NonWritableMediumException wexp)
			{
				throw new ImagingPlugInException(string.Format("Drive : {0} is not writable", path), wexp);
			}
			catch (System.Exception exp)
			{
				throw new ImagingPlugInException(string.Format("Not possible to create the directory: {0}", path), exp);
			}
		}

		#endregion
	}
}
