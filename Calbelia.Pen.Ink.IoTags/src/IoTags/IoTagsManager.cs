/*
 * Drives tag processing from a user selection down to each page. The selection is resolved through
 * a helper, and each selected item is treated as an Sdk document. Its content is loaded when it
 * has no strokes, and it is adapted to the handwritten-data document whose pages are processed one
 * by one. For each page, tags are found, their markers, headers and bodies are populated, and then
 * they are processed with the export preferences given at construction. Failures are logged per
 * item and per page, so one bad item does not stop the rest.
 */
using System;
using Calbelia.Diagnostics.Log;
using Calbelia.PlugIns;
using Calbelia.Pen.ApplicationsConfiguration.Export;
using Calbelia.Pen.PageEditor;
using Calbelia.Pen.HandwritingRecognition;

using IPage = Calbelia.Pen.Ink.HandwrittenData.IPage;
using IDocument = Calbelia.Pen.Ink.Sdk.IDocument;
using IAdaptable = Calbelia.Pen.Ink.Sdk.IAdaptable;
using Factory = Calbelia.Pen.Ink.HandwrittenData.Factory;
using ISelectionHelper = Calbelia.Pen.Ink.PlugIns.Utilities.ISelectionHelper;
using SelectionHelper = Calbelia.Pen.Ink.PlugIns.Utilities.SelectionHelper;
using Calbelia.Pen.Ink.PlugIns.Utilities;
using HandwrittenData = Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.Ink.Sdk;

namespace Calbelia.Pen.Ink.IoTags
{
	public class IoTagsManager
	{
		private static Log log = new Log();

		private TagConfiguration m_tagConfiguration;
		private ExportPreferences m_exportPreferences;

		public IoTagsManager(TagConfiguration tagConfiguration, ExportPreferences exportPreferences)
		{
			m_tagConfiguration = tagConfiguration;
			m_exportPreferences = exportPreferences;
		}

		public void Process(ISelection selection)
		{
            Calbelia.Diagnostics.DesignByContract.Require.IsNotNull(selection, "selection");

            ISelectionHelper helper = new SelectionHelper(new ExportDataDialog());
			// A null result ends the call without processing anything.
			ISelection actualSelection = helper.GetActualSelection(selection);

			if (actualSelection == null)
			{
				return;
			}

			ISelectedItem[] selectedItems = actualSelection.SelectedItems;

			foreach (ISelectedItem selectedItem in selectedItems)
			{
				try
				{
					// A non-document item makes this cast throw; the catch logs it and moves on to
					// the next item.
					IDocument document = (IDocument)selectedItem.Object;

					if (! document.IncludesStrokes)
					{
                        // Loads the document's content so the page search below has strokes to
                        // work on.
                        DocumentSerializer.Load(document);
					}

					HandwrittenData.IDocument hwrDoc = (HandwrittenData.IDocument)document.GetAdapter(typeof(HandwrittenData.IDocument));

					Process(hwrDoc);
				}
				catch (Exception e)
				{
					log.Error(e);
				}
			}
		}

        public void Process(HandwrittenData.IDocument document)
        {
            log.MethodEntry(document.FullName);

            foreach (IPage page in document.Pages)
            {
                Process(page);
            }
        }

		public TagInfo[] Process(IPage page)
		{
			return Process(page, false);
		}

		public TagInfo[] Process(IPage page, bool processOnlyRecentlyModified)
		{
			log.MethodEntry();

			try
			{
                // A fresh GraphicsPage with default settings is built on each call.
                GraphicsPage graphicsPage = new GraphicsPage(page, new GraphicsPageSettings());
                TagInfo[] tags = TagServices.FindTags(graphicsPage, m_tagConfiguration);

				TagServices.PopulateTags(tags, graphicsPage);
				TagServices.Process(tags, m_exportPreferences, processOnlyRecentlyModified);

                return tags;
			}
			catch (Exception e)
			{
				log.Error(e);
			}

			// Failure yields an empty array, so callers never get null.
			return new TagInfo[0];
		}
	}
}
