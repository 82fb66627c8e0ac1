using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Calbelia.ApplicationInterfacers;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Persistence;
using Calbelia.Pen.Ink.PlugIns.Utilities;
using Calbelia.Pen.Ink.Sdk;
using Calbelia.PlugIns;

namespace Calbelia.Pen.Ink.PlugIns.PostIt
{
	/// <summary>
	/// Plug-in that creates PostIt notes from the pages of the selected documents.
	/// </summary>
	public class PlugIn : AbstractPlugIn
	{
		#region Protected member attributes
		protected IPostItNotes m_postItNotes;
		protected ISelectionHelper m_selectionHelper;
		#endregion

		#region Constructor ---------------------------------------------------------------------------------
		/// <summary />
		public PlugIn(IPlatform platform): this(platform, new PostItNotes(), new SelectionHelper(new ExportDataDialog()))
		{
		}
		/// <summary />
		public PlugIn(IPlatform platform, IPostItNotes postItNotes, ISelectionHelper selectionHelper) : base(platform)
		{
			m_postItNotes = postItNotes;
			m_selectionHelper = selectionHelper;
		}
		#endregion

		#region Dispose
		public override void Dispose()
		{
		}
		#endregion

		#region /// <summary>Executes the specified action on the specified selection. </summary>
		public override object Run(IAction action, ISelection selection, object[] parameters)
		{
			Require.IsNotNull(selection, "selection");
			// An empty selection raises PostItPlugInException before any action is dispatched.
			Require.IsTrue(selection.SelectedItems.Length > 0, "Selection is empty", typeof(PostItPlugInException));

			try
			{
				ISelectionHelper helper = new SelectionHelper(new ExportDataDialog());

				ISelection actualSelection = null;
				IExportContext exportContext = null;
				// The export context is taken only from a first parameter that is an
				// IExportContext; otherwise null is passed by ref and may be replaced by the
				// helper.
				if ((parameters != null) && (parameters.Length > 0) && (parameters[0] is IExportContext))
				{
					exportContext = parameters[0] as IExportContext;
				}

				switch (action.Id)
				{
					case "CreatePostIt":
						actualSelection = helper.GetActualSelection(selection, ref exportContext);
						// A null actual selection ends the action without creating any note.
						if (actualSelection == null) return null;
						CreatePostIt(actualSelection);
						break;
					default:
						// Unknown action ids are only logged, not thrown.
						Platform.LogMessage(true, string.Format("Failed to run action: Id = '{0}' is unknown.", action.Id));
						break;
				}
			}
			catch (PostItPlugInException postEx)
			{
				Platform.LogMessage(true, postEx.Message);
				throw postEx;
			}
			catch (System.Exception ex)
			{
				Platform.LogMessage(true, ex.Message);
				throw ex;
			}

            return null;
		}
		#endregion

		#region Private Methods
		private void CreatePostIt(ISelection selection)
		{
			ISelectedItem[] items = selection.SelectedItems;
			foreach (ISelectedItem item in items)
			{
				CreatePostIt(item);
			}
		}

		private void CreatePostIt(ISelectedItem selectedItem)
		{
			IDocument doc = (IDocument)selectedItem.Object;

			// Strokes are loaded only when absent, so the page images contain the ink.
			if (!doc.IncludesStrokes)
			{
				DocumentSerializer.Load(doc);
			}

			String guid = string.Empty;

			foreach (IPage page in doc.Pages)
			{
				CreatePostIt(doc, page, guid);
			}
		}

		private void CreatePostIt(IDocument doc, IPage page, string guid)
		{
			bool useVector = m_postItNotes.SupportsVectorialFormat;
			
			// This must be obtained for use in the following steps
			string fileName = GetImageFilePath(doc, page, guid);

			// A page with no drawing layers gets an empty text note, and no image file is written.
			if (page.Areas.Drawing.Layers.Count == 0)
			{
				m_postItNotes.CreateTextNote(string.Empty);
				return;
			}

			// Get the image format
			ImageFormat imgFormat;

			// Get the Image Generator
			IImageGeneration imageGenerator = ImageGeneratorFactory.Create(page.Areas.Drawing);

			// Set options
			imageGenerator.IncludePageComments = true;

			// The format passed to CreateNoteFromImageFile is the one the file was saved in: EMF
			// for vector, JPEG for raster.
			if (useVector)
			{
				// Get the image file, either Metafile (Vector) or Bitmap (Raster) file
				Metafile metafile = imageGenerator.GetMetafile();

				// Save that file to the path chosen above
				ImageSerializer.SaveAs(metafile, fileName, (imgFormat = ImageFormat.Emf));
			}
			else
			{
				// Get the image file, either Metafile (Vector) or Bitmap (Raster) file
				Bitmap bitmap = imageGenerator.GetBitmap((int)Configuration.Export.ImageResolution);

				// Save that file to the path chosen above
				ImageSerializer.SaveAs(bitmap, fileName, (imgFormat = ImageFormat.Jpeg));
			}

			// Call the method to do the actual work of creating the note.
			m_postItNotes.CreateNoteFromImageFile(fileName, imgFormat);
		}

		private string GetImageFilePath(IDocument doc, IPage page, string guid)
		{
			// Must read the same flag as CreatePostIt so the extension matches the saved format.
			bool useVector = m_postItNotes.SupportsVectorialFormat;

			// Set the extension based on chosen format
			String ext = useVector ? ".emf" : ".jpg";

			// The file name will be the docuemnt name plus the page number if more than one page and the file type extension. This will uniquify the name.
			String FileName = guid + Path.GetFileNameWithoutExtension(doc.Name);

			// For page index 2 of "Notes.pen" with three pages, the name becomes "Notes-002"; a
			// single-page document stays "Notes".
			if (doc.Pages.Count > 1)
			{
				FileName = FileName + "-" + page.Index.ToString("000");
			}
			FileName = FileName + ext;

			// The file will stored in the temp director.
			return Path.Combine(Path.GetTempPath(), FileName);
		}
		#endregion
    }
}
