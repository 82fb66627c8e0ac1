/*
 * Collects ink documents into a single OneNote section named from a localized folder name plus
 * ".one". Each document becomes one page holding its first ink page, and its later ink pages
 * become sub-pages. Disposing the section disposes every page, which deletes their temp images.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;

using Calbelia.ApplicationInterfacers;
using Calbelia.Pen.Ink.Sdk;

namespace Calbelia.Pen.Ink.PlugIns.OneNote
{
	/// <summary>
	/// Summary description for OneNoteSection.
	/// </summary>
	internal class OneNoteSection : MicrosoftOneNoteSection, IDisposable
	{
        #region Public Methods and Constructors
        public OneNoteSection()
            : base(Resources.MyIoNotesFolderName + ".one")
        {
        }

        #endregion

        #region Public Methods

		~OneNoteSection()
		{
			Dispose(false);
		}

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Pages are copied and cleared before disposal, so a second call finds nothing to dispose.
        /// </summary>
        protected void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                ArrayList pages = (Pages.Clone() as ArrayList);
                Pages.Clear();
                foreach(MicrosoftOneNotePage page in pages)
                {
                    (page as OneNotePage).Dispose();
                }
            }
        }

        // Needed to export the notes associated to the page
        public void AddDocument(IDocument inkDocument, ITagInfo info)
        {
            // Strokes are loaded when missing because each page renders its ink to an image. The
            // document needs at least one page, and page i > 0 becomes a sub-page titled with i,
            // e.g. "Report-001".
            if (!inkDocument.IncludesStrokes)
            {
                DocumentSerializer.Load(inkDocument);
            }

            OneNotePage page = new OneNotePage(inkDocument, inkDocument.Pages[0], info);

            for (int i = 1; i < inkDocument.Pages.Count; ++i)
            {
                page.AddSubPage(new OneNotePage(inkDocument, inkDocument.Pages[i], i, info));
            }

            AddPage(page);
        }

        #endregion
	}
}
