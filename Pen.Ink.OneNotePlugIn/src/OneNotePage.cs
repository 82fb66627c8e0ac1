/*
 * Builds one OneNote page from a pen-ink page: the page's drawing area is rendered to a PNG in the
 * temp folder, and that image and the recognized text go into one outline. Recognized text comes
 * from the export tag info when there is any, and otherwise from recognition results stored on the
 * page's areas. Each page records its temp image paths so that Dispose can delete them, and it
 * disposes its sub-pages first.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

using Calbelia.ApplicationInterfacers;
using Calbelia.Persistence;
using Calbelia.Pen.Ink.Sdk;

namespace Calbelia.Pen.Ink.PlugIns.OneNote
{
	/// <summary>
	/// Summary description for OneNotePage.
	/// </summary>
	internal class OneNotePage : MicrosoftOneNotePage, IDisposable
	{
        #region Public Methods and Constructors

        public OneNotePage(IDocument inkDocument, IPage inkPage, ITagInfo info)
            : base(Path.GetFileNameWithoutExtension(inkDocument.Name))
        {
            CreateObjects(inkPage, info);
        }

        /// <summary>
        /// Appends a three-digit index to the file name, so document "C:\ink\Report.pen" with index
        /// 7 gives the title "Report-007".
        /// </summary>
        public OneNotePage(IDocument inkDocument, IPage inkPage, int index, ITagInfo info)
            : base(Path.GetFileNameWithoutExtension(inkDocument.Name) + "-" + index.ToString("000"))
        {
            CreateObjects(inkPage, info);

        }

        #endregion

        #region Public Methods
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the disposing path does any work, because the finalizer passes false. Sub-pages are
        /// copied and the list cleared before each one is disposed, and every sub-page must be a
        /// OneNotePage.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                ArrayList pages = (SubPages.Clone() as ArrayList);
                SubPages.Clear();
                foreach (MicrosoftOneNotePage page in pages)
                {
                    (page as OneNotePage).Dispose();
                }
                
                // The logging below goes through PlugIn.Instance, so the plug-in must not be
                // disposed before its pages are.
                foreach(string file in m_filesPath)
                {
		    bool success = false;
		    // A file that cannot be deleted, whether still in use or for any other error,
		    // is logged and that file is left behind.
		    while (!success)
		    {
		            try
        		    {
                		File.Delete(file);
				success = true;
		            }
		            catch (IOException ioEx)
		            {
				PlugIn.Instance.Platform.LogMessage(true, ioEx.Message);
				success = true;
		            }
        		    catch (System.Exception ex)
            		{
				PlugIn.Instance.Platform.LogMessage(true, ex.Message);
				success = true;
	               	    }
		    }		
                }
            }
        }

        #endregion
		~OneNotePage()
		{
			Dispose(false);
		}
		#region Private Methods
		private void CreateObjects(IPage inkPage, ITagInfo info)
		{
			MicrosoftOneNoteOutline outline = new MicrosoftOneNoteOutline();

			
			// Adding ink image
                	string imageFileReference = Path.Combine(Path.GetTempPath(), Title) + m_fileNumber.ToString() + ".png";
                	// The name is the temp folder plus Title plus the static counter, e.g.
                	// "Report-002" with counter 5 gives "Report-0025.png". Bumping the counter
                	// keeps pages that share a title from sharing a file.
                	m_fileNumber++;
                
			IImageGeneration imageGenerator = ImageGeneratorFactory.Create(inkPage.Areas.Drawing);
			imageGenerator.IncludePageComments = true;

			Bitmap image = imageGenerator.GetBitmap();
			ImageSerializer.SaveAs(image, imageFileReference, ImageFormat.Png);

			// The file must stay on disk until OneNote has imported the section, so it is deleted
			// only in Dispose.
			m_filesPath.Add(imageFileReference);
			outline.AddObject(new MicrosoftOneNoteImage(imageFileReference));

			// Adding recognized text
			string[] lines;
			
			if (info != null)
			{
				// The body text is split on newlines, with up to one piece per character. Empty
				// body text gives no pieces, so no text block is added.
				lines = info.Body.Text.Split("\n".ToCharArray(), info.Body.Text.Length);
			}
			else
			{
				// For Backward Compatibility must send ink available text
				lines = GetRecognizedText(inkPage);
			}

			if (lines.Length > 0)
			{
				// Builds a bold localized heading, then one small italic paragraph per line.
				StringBuilder html = new StringBuilder();

				html.Append("<body><html>");
				
				html.Append("<p><strong>");
				html.Append(Resources.TextTitle);
				html.Append("</strong></p>");

				foreach(string line in lines)
				{
					html.Append("<p><font size=\"-2\"><em>");
					html.Append(line);
					html.Append("</font></em></p>");
				}
				html.Append("</body></html>");

				outline.AddObject(new MicrosoftOneNoteHtml(html.ToString()));					
			}

			AddObject(outline);
		}

		/// <summary>
		/// Gathers lines, in area order, from the areas that carry a recognition result. A page
		/// with no such area yields an empty array.
		/// </summary>
		private string[] GetRecognizedText(IPage inkPage)
		{
			ArrayList lines = new ArrayList();
			
			foreach(IArea area in inkPage.Areas)
			{
				if (area.CustomAttributes.Contains("calbelia_recognition_result"))
				{
					lines.AddRange(GetRecognizedTextInArea(area));
				}
			}

			return (string[]) lines.ToArray(typeof(string));
		}

		/// <summary>
		/// The pass at i == Length flushes the last line, so "a\nb" gives ["a","b"], "a\n" gives
		/// ["a",""] and "" gives [""].
		/// </summary>
		private static ArrayList GetRecognizedTextInArea(IArea area)
		{
			ArrayList lines = new ArrayList();

			string recoText = area.CustomAttributes["calbelia_recognition_result"];
			string line = "";

			for (int i = 0; i <= recoText.Length; ++i)
			{
				if (i == recoText.Length)
				{
					lines.Add(line);
					break;
				}

				char c = recoText[i];
				if (c == '\n')
				{
					lines.Add(line);
					line = "";
				}
				else
				{
					line += c;
				}
			}

			return lines;
		}
		#endregion

		#region Static Fields
		/// <summary>
		/// The counter is shared by all pages and never reset, so image names keep rising across
		/// exports in one process.
		/// </summary>
		private static UInt32 m_fileNumber = 0;   
		#endregion

		private ArrayList m_filesPath = new ArrayList();
	}
}
