using System;
using System.Collections;

using Calbelia.PlugIns;
using Calbelia.PlugIns.Core.Runtime;
using Calbelia.Pen.Ink.Sdk;
using Calbelia.Diagnostics.DesignByContract;

using HWD = Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Ink.PlugIns.Utilities
{
	/// <summary>
	/// A selected document may carry the indexes of the pages selected in the host
	/// (ISelectedItem.Parameters[0], an int[]). When those are only some of its pages, the dialog
	/// asks whether to export the whole document or only those pages; in the second case the
	/// document is replaced by a copy that holds just the chosen pages. Items without page indexes
	/// (downloads, automation) pass through without any dialog.
	/// </summary>
	public class SelectionHelper : ISelectionHelper
	{
		private IExportDataDialog m_dialog;

		public SelectionHelper(IExportDataDialog dialog)
		{
			Require.IsNotNull(dialog, "dialog");
			m_dialog = dialog;
		}

		public ISelection GetActualSelection(ISelection selection)
		{
			IExportContext exportContext = null;
			return GetActualSelection(selection, ref exportContext);
		}

		public ISelection GetActualSelection(ISelection selection, ref IExportContext exportContext)
		{
			if (selection == null || selection.SelectedItems == null || selection.SelectedItems.Length == 0)
			{
				return null;
			}

			ArrayList actualItems = new ArrayList();
			foreach (ISelectedItem item in selection.SelectedItems)
			{
				IDocument document = item.Object as IDocument;
				int[] pageIndexes = SelectedPageIndexes(item);
				if (document == null || pageIndexes == null || pageIndexes.Length == 0 || pageIndexes.Length >= document.Pages.Count)
				{
					actualItems.Add(item);
					continue;
				}

				m_dialog.SelectedPageIndexes = pageIndexes;
				if (!m_dialog.ShowDialog())
				{
					return null;
				}
				if (m_dialog.UseDocument)
				{
					actualItems.Add(item);
					continue;
				}

				actualItems.Add(new SelectedItem(CopyPages(document, m_dialog.SelectedPageIndexes), item.Parameters));
				// The copy is not the stored document, so it must not be saved in its place.
				if (exportContext != null)
				{
					exportContext = new ExportContext(exportContext.ExportAsText, exportContext.TagInfo, false);
				}
			}

			return new Selection((ISelectedItem[])actualItems.ToArray(typeof(ISelectedItem)));
		}

		private static int[] SelectedPageIndexes(ISelectedItem item)
		{
			if (item.Parameters == null || item.Parameters.Length == 0)
			{
				return null;
			}
			return item.Parameters[0] as int[];
		}

		/// <summary>
		/// A copy of the document holding only the pages at the given indexes, in document order.
		/// </summary>
		private static IDocument CopyPages(IDocument document, int[] pageIndexes)
		{
			HWD.IDocument source = (HWD.IDocument)document.GetAdapter(typeof(HWD.IDocument));
			// The strokes are read first, so the copy holds them.
			if (!document.IncludesStrokes)
			{
				HWD.DocumentSerializerFactory.Create().Load(source);
			}
			HWD.IDocument copy = (HWD.IDocument)source.Clone();
			for (int i = copy.Pages.Count - 1; i >= 0; i--)
			{
				if (Array.IndexOf(pageIndexes, i) < 0)
				{
					copy.Pages.RemoveAt(i);
				}
			}
			return (IDocument)copy.GetAdapter(typeof(IDocument));
		}
	}
}
