/*
 * Handles the "CreateEmail" action by turning each selected ink document into one e-mail. Address
 * fields come either from recognized tag fields in the export context or from the document's own
 * properties. The body is either recognized text or, when text is absent or not wanted, JPEG
 * renderings of the pages attached as temp files. An optional advertisement is added to the body
 * in that case. Each message is handed to MapiItem, which sends it on a separate thread through
 * the shared MapiController.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.IO;
using System.Windows.Forms;

using Calbelia.Persistence;
using Calbelia.PlugIns;

using Calbelia.Pen.Ink.Sdk;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.Ink.PlugIns.Utilities;
using Calbelia.Pen.ApplicationsConfiguration.Export;

using IDocument = Calbelia.Pen.Ink.Sdk.IDocument;
using IStroke = Calbelia.Pen.Ink.Sdk.IStroke;
using IPage = Calbelia.Pen.Ink.Sdk.IPage;

namespace Calbelia.Pen.Ink.PlugIns.Mapi
{
	public class PlugIn : AbstractPlugIn
	{
		#region Constructor
		/// <summary>
		/// Creates a new instance.
		/// </summary>
		/// <param name="platform">Holds the platform object to use.</param>
		public PlugIn(IPlatform platform) : base(platform)
		{
		}
		#endregion

		#region overridables
		/// <summary>
		/// Implementation of IDisposable.
		/// </summary>
		public override void Dispose()
		{
		}
		#endregion

		#region Methods: IPlugIn
		/// <summary>
		/// Runs the specified action.
		/// </summary>
		/// <param name="action">Identifies the action to run.</param>
		/// <param name="selection">Holds the object selection to run the action on.</param>
		/// <param name="parameters">context.</param>
		public override object Run(IAction action, ISelection selection, object[] parameters)
		{
			// All failures are logged here rather than thrown, and the method returns null in
			// every case.
			try
			{
				ISelectionHelper selectionHelper = new SelectionHelper(new ExportDataDialog());
				ISelection actual = null;

				IExportContext exportContext = null;
				if ((parameters != null) && (parameters.Length > 0) && (parameters[0] is IExportContext))
				{
					exportContext = parameters[0] as IExportContext;
				}

				switch (action.Id)
				{
					case "CreateEmail":

						// The selection helper may change both the selection and the export
						// context. A null result leaves nothing to send.
						actual = selectionHelper.GetActualSelection(selection, ref exportContext);

						if (actual == null)
						{
							return null;
						}

						CreateEmail(actual, exportContext);
						break;
					default:

						Platform.LogMessage(true, String.Format("Failed to run action: Id = '{0}' is unknown.", action.Id));
						break;
				}
			}
			catch (MapiPlugInException e)
			{
				Platform.LogMessage(true, e.Message);
			}
			catch (Exception e)
			{
				Platform.LogMessage(true, e.Message);
			}

			return null;
		}
		#endregion

		private void CreateEmail(ISelection selection, IExportContext exportContext)
		{
			ExportConfiguration exportConfig = new ExportConfiguration();
			
			// Built once for all documents. When advertising is off it is empty, and the FeedBody
			// overloads test for that to leave the body empty.
			string advertisement = !exportConfig.Advertise ? String.Empty : "\n\n\n" + Calbelia.Pen.Resources.Manager.GetString("EmailAdvertisementLine1").Replace("™", "TM") + "\n" + Calbelia.Pen.Resources.Manager.GetString("EmailAdvertisementLine2") + "\n" + Calbelia.Pen.Resources.Manager.GetString("EmailAdvertisementLine3") + "\n" + Calbelia.Pen.Resources.Manager.GetString("EmailAdvertisementLine4") + "\n\n";
			
			// Resolved once before the loop, so a missing or non-MAPI client stops the action
			// before any document is loaded.
			MapiController controller = MapiController.Instance;

			foreach (ISelectedItem element in selection.SelectedItems)
			{
				IDocument document = (IDocument)element.Object;

				if (!document.IncludesStrokes)
				{
					DocumentSerializer.Load(document);
				}

				ITagInfo tagInfo = null;
				// Without an export context, text is preferred and the document's own properties
				// supply the addresses.
				bool exportAsText = true;
				if (exportContext != null)
				{
					exportAsText = exportContext.ExportAsText;
					tagInfo = exportContext.TagInfo;
				}				

				string subject = string.Empty;
				string to = string.Empty;
				string cc = string.Empty;
				string bcc = string.Empty;
				string body = string.Empty;
				string[] attachments = new string[] { };
				
				if (tagInfo != null)
				{
					// Tag mode takes the subject from the first header field and the recipient
					// from the second; cc and bcc stay empty.
					subject = tagInfo.Header.Fields.Length > 0 ? tagInfo.Header.Fields[0].Text : string.Empty;
					to = tagInfo.Header.Fields.Length > 1 ? tagInfo.Header.Fields[1].Text : string.Empty;
					FeedBody(document, tagInfo, exportAsText, advertisement, out body, out attachments);
				}
				else
				{
					subject = document.LssProperties.Subject;
					to = document.LssProperties.To;
					cc = document.LssProperties.Cc;
					bcc = document.LssProperties.Bcc;
					FeedBody(document, exportAsText, advertisement, out body, out attachments);
				}

				try
				{
					MapiItem.CreateEMail(controller, subject, to, cc, bcc, attachments, body);
				}
				catch (Exception e)
				{
					// Only exceptions raised while starting the send thread are caught here.
					throw new MapiPlugInException(String.Format("Failed to create e-mail from '{0}': {1}", document.FullName, e.Message), e);
				}
			}
		}
		/// <summary>
		/// Works on a clone, so the selected document keeps its strokes. Only the first page is
		/// cleared and refilled with copies of the body strokes in its drawing area; other pages of
		/// the clone are left as they were.
		/// </summary>
		private IDocument GetBodyAsDocument(IDocument doc, IStroke[] bodyStrokes)
		{
			Calbelia.Pen.Ink.HandwrittenData.IDocument docHw = doc.GetAdapter(typeof(Calbelia.Pen.Ink.HandwrittenData.IDocument)) as Calbelia.Pen.Ink.HandwrittenData.IDocument;
			docHw = docHw.Clone() as Calbelia.Pen.Ink.HandwrittenData.IDocument;
			docHw.Pages[0].DeleteAllStrokes();

			Calbelia.Pen.Ink.HandwrittenData.IPageStrokeList strokeListHw = Calbelia.Pen.Ink.HandwrittenData.Factory.CreatePageStrokeList();

            foreach (IStroke stroke in bodyStrokes)
			{
				Calbelia.Pen.Ink.HandwrittenData.IStroke strokeHw = stroke.GetAdapter(typeof(Calbelia.Pen.Ink.HandwrittenData.IStroke)) as Calbelia.Pen.Ink.HandwrittenData.IStroke;
				strokeListHw.Add(strokeHw.Clone() as Calbelia.Pen.Ink.HandwrittenData.IStroke);
			}

			docHw.Pages[0].InsertStrokes(strokeListHw, docHw.Pages[0].Areas.Drawing, 0);
			return docHw.GetAdapter(typeof(Calbelia.Pen.Ink.Sdk.IDocument)) as Calbelia.Pen.Ink.Sdk.IDocument;
		}

		/// <summary>
		/// Joins the top recognition candidate of each page, ending each with CRLF, and skips pages
		/// with no candidates. For example, pages recognized as "Hi" and "" give "Hi\r\n\r\n",
		/// which counts as text. Text is sent only when exportAsText is set and at least one page
		/// has non-empty text. Otherwise every page is rendered to an image.
		/// </summary>
		private void FeedBody(IDocument doc, bool exportAsText, string advertisement, out string body, out string[] attachements)
		{
			body = string.Empty;
			attachements = new string[] { };
			
			string lines = string.Empty;
			bool noText = true;
			
			foreach (IPage element in doc.Pages)
			{
				if (element.Areas.Drawing.Segment.Candidates.Count == 0)
				{
					continue;
				}

				string text = element.Areas.Drawing.Segment.Candidates[0].Text;

				if (text != string.Empty)
				{
					noText = false;
				}

				lines += text + "\r\n";
			}

			if (exportAsText && !noText)
			{
				body = lines;
				return;
			}

			if (advertisement != string.Empty)
			{
				body = advertisement;
			}

			attachements = GetAttachments(doc);
		}

		private void FeedBody(IDocument doc, ITagInfo tagInfo, bool exportAsText, string advertisement, out string body, out string[] attachements)
		{
			body = string.Empty;
			attachements = new string[] { };

			// Neither text nor strokes in the tagged body: the message is sent with an empty body
			// and no attachments.
			if (tagInfo.Body.Text == string.Empty && tagInfo.Body.Strokes.Length == 0)
            {
                return;
            }

			// Strokes without recognized text are always sent as images, whatever exportAsText
			// says.
			if (tagInfo.Body.Text == string.Empty && tagInfo.Body.Strokes.Length > 0)
			{
				if (advertisement != string.Empty)
				{
					body = advertisement;
				}

				attachements = GetAttachments(GetBodyAsDocument(doc, tagInfo.Body.Strokes));
				return;
			}

			if (exportAsText)
			{
				body = tagInfo.Body.Text;
				return;
			}

			if (advertisement != string.Empty)
			{
				body = advertisement;
			}

			attachements = GetAttachments(GetBodyAsDocument(doc, tagInfo.Body.Strokes));
		}

		/// <summary>
		/// Writes one JPEG per page to the temp folder, stored at the page's Index, so indexes are
		/// expected to run from 0 to Count-1. For a three-page document "Notes.pen", page index 1
		/// is named "&lt;guid&gt;-Notes-002.jpg". A single page gets no number. The GUID prefix
		/// keeps runs from sharing names.
		/// </summary>
		private string[] GetAttachments(IDocument doc)
		{
			string guid = System.Guid.NewGuid().ToString();
			string[] attachments = new string[doc.Pages.Count];

			foreach (IPage page in doc.Pages)
			{
				string name = guid + "-" + Path.GetFileNameWithoutExtension(doc.Name);

				if (doc.Pages.Count > 1)
				{
					name += "-" + (page.Index + 1).ToString("000");
				}

				name += ".jpg";

				string file = Path.Combine(Path.GetTempPath(), name);
				file = FileNameBuilder.BuildNewFilePath(file);
				attachments[page.Index] = file;

				IImageGeneration imageGeneration = ImageGeneratorFactory.Create(page.Areas.Drawing);
				imageGeneration.IncludePageComments = true;
				Bitmap bitmap = imageGeneration.GetBitmap((float)Configuration.Export.ImageResolution);

				ImageSerializer.SaveAs(bitmap, attachments[page.Index], ImageFormat.Jpeg);
			}

			return attachments;
		}
	}
}
