/*
 * Base class for an Outlook item built from an ink document. Initialize loads the document's
 * strokes if needed. It then lets the subclass fill every field except the body, and fills the
 * body with recognized text or with page images attached as JPEG files. The object holds the
 * wrapped IItem and the TemporaryFiles made for image bodies, and Dispose releases both. Callers
 * run Initialize, Save and Display, then Dispose, which is the order PlugIn uses.
 */
namespace Calbelia.Pen.Ink.PlugIns.Outlook
{
	using System;
	using Calbelia.ApplicationInterfacers.MicrosoftOutlook;
	using Calbelia.Pen.Ink.Sdk;

	public abstract class OutlookObject : IDisposable
	{
		#region Public Members

		public OutlookObject(IItem item)
		{
			m_item = item;
		}

		~OutlookObject()
		{
			Dispose(false);
		}

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

		protected void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_item.Dispose();

				if (m_temporaryFiles != null)
				{
					m_temporaryFiles.Dispose();
				}
			}
		}

		public void Save()
		{
			m_item.Save();
		}

		public void Display()
		{
			m_item.DisplayVisible();
		}

		/// <summary>
		/// Documents whose strokes are not included are loaded first, so both body paths below can
		/// read page content; a null tagInfo selects the overloads that work from recognition
		/// results instead of tag data.
		/// </summary>
		public void Initialize(IDocument document, bool exportAsText, ITagInfo tagInfo)
		{
			if (!document.IncludesStrokes)
			{
				DocumentSerializer.Load(document);
			}

			if (tagInfo == null)
			{
				this.SetFieldsButBody(document, exportAsText);
				this.SetBody(document, exportAsText);
			}
			else
			{
				this.SetFieldsButBody(document, exportAsText, tagInfo);
				this.SetBody(document, exportAsText, tagInfo);
			}
		}

		#endregion

		#region Private Members

		/// <summary>
		/// Concatenates the first candidate's text of each page, each followed by CRLF, and skips
		/// pages with no candidates. Pages recognizing "Hi" and "" give "Hi\r\n\r\n", which is used
		/// as text because one page had text. If every page's text is empty, or exportAsText is
		/// false, every page is attached as an image instead.
		/// </summary>
		private void SetBody(IDocument document, bool exportAsText)
		{
			const string lineBreak = "\r\n";

			string recognizedText = string.Empty;
			bool noRecognizedText = true;

			foreach (IPage page in document.Pages)
			{
				if (page.Areas.Drawing.Segment.Candidates.Count == 0)
				{
					continue;
				}

				string pageText = page.Areas.Drawing.Segment.Candidates[0].Text;
				if (pageText != string.Empty)
				{
					noRecognizedText = false;
				}

				recognizedText += pageText + lineBreak;
			}

			if (exportAsText && !noRecognizedText)
			{
				m_item.Body = recognizedText;
			}
			else
			{
				SetBodyAsImage(document);
			}
		}

		/// <summary>
		/// Order of cases: no text and no strokes clears the body; no text but strokes attaches an
		/// image of those strokes; text is used directly only when exporting as text, otherwise the
		/// strokes are still rendered as an image.
		/// </summary>
		private void SetBody(IDocument document, bool exportAsText, ITagInfo tagInfo)
		{
			if ((tagInfo.Body.Text == string.Empty) && (0 == tagInfo.Body.Strokes.Length))
			{
				m_item.Body = string.Empty;
			}
			else if ((tagInfo.Body.Text == string.Empty) && (0 < tagInfo.Body.Strokes.Length))
			{
				SetBodyAsImage(GetBodyAsDocument(document, tagInfo.Body.Strokes));
			}
			else if (exportAsText)
			{
				// Body has text and exporting operation is 'As Text'.
				m_item.Body = tagInfo.Body.Text;
			}
			else
			{
				// Body has text and exporting operation is 'As Images'.
				SetBodyAsImage(GetBodyAsDocument(document, tagInfo.Body.Strokes));
			}
		}

		protected virtual void SetBodyAsImage(IDocument document, ITagInfo tagInfo)
		{
			SetBodyAsImage(GetBodyAsDocument(document, tagInfo.Body.Strokes));
		}

		/// <summary>
		/// One file per page is attached; the TemporaryFiles stays in m_temporaryFiles so Dispose
		/// can delete the files after Outlook has read them.
		/// </summary>
		protected virtual void SetBodyAsImage(IDocument document)
		{
			TemporaryFiles temporaryFiles = CreateTemporaryFiles(document);

			foreach (string filePath in temporaryFiles.FilesPath)
			{
				m_item.Attach(filePath);
			}
		}

		/// <summary>
		/// Works on a clone, so the caller's document keeps its strokes; the clone's first page is
		/// emptied and refilled with clones of bodyStrokes in its drawing area, then adapted back
		/// to the Sdk interface.
		/// </summary>
		private IDocument GetBodyAsDocument(IDocument document, IStroke[] bodyStrokes)
		{
			HandwrittenData.IDocument bodyDocAsHW = (HandwrittenData.IDocument)document.GetAdapter(typeof(HandwrittenData.IDocument));

			bodyDocAsHW = (HandwrittenData.IDocument)bodyDocAsHW.Clone();
			bodyDocAsHW.Pages[0].DeleteAllStrokes();

			HandwrittenData.IPageStrokeList bodyStrokesAsHW = HandwrittenData.Factory.CreatePageStrokeList();
			foreach (IStroke stroke in bodyStrokes)
			{
				HandwrittenData.IStroke strokeAsHW = (HandwrittenData.IStroke)stroke.GetAdapter(typeof(HandwrittenData.IStroke));
				bodyStrokesAsHW.Add((HandwrittenData.IStroke)strokeAsHW.Clone());
			}
			bodyDocAsHW.Pages[0].InsertStrokes(bodyStrokesAsHW, bodyDocAsHW.Pages[0].Areas.Drawing, 0);

			return (IDocument)bodyDocAsHW.GetAdapter(typeof(IDocument));
		}

		/// <summary>
		/// Each call replaces m_temporaryFiles, and Dispose releases only the one stored last.
		/// </summary>
		protected TemporaryFiles CreateTemporaryFiles(IDocument document)
		{
			m_temporaryFiles = new TemporaryFiles(document);
			return m_temporaryFiles;
		}

		/// <summary>
		/// Subclasses fill the item's fields other than the body, using tag data in this overload
		/// and the document alone in the next.
		/// </summary>
		protected abstract void SetFieldsButBody(IDocument document, bool exportAsText, ITagInfo tagInfo);

		protected abstract void SetFieldsButBody(IDocument document, bool exportAsText);

		#endregion

		protected IItem m_item;
		protected TemporaryFiles m_temporaryFiles;
	}
}
