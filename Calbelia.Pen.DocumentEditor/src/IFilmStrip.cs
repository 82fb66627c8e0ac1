using System.Drawing;
using System.Windows.Forms;
using Calbelia.Notifications;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Pen.PageEditor;

namespace Calbelia.Pen.DocumentEditor
{
	/// <summary>
	/// The film strip of the document editor (the thumbnails of the pages) as the view, the
	/// controller and the page commands see it; FilmStrip implements it.
	/// </summary>
	public interface IFilmStrip
	{
		bool Visible								{get; set;}
		bool ShowHeader								{set;}
		string Title								{get; set;}
		Button HideButton							{get;}
		IPage[] AllPages							{get;}
		IPage[] SelectedPages						{get;}
		int[] SelectedPageIndexes					{get; set;}
		bool SomePageIsSelected						{get; set;}
		bool DropOccured							{get; set;}
		DragDropEffects DropEffect					{get; set;}
		bool DragDropInitiated						{get; set;}
		void Clear();
		void AddDocument(IDocument document);
		void AddPage(IPage page);
		void InsertPage(IPage page, int index);
		void ReplacePage(int index, IPage page);
		void RemoveSelectedPages();
		void MovePage(int initialPageIndex, int finalPageIndex);
		int GetPageIndex(IPage page);
		int GetPageIndexAt(Point screenPoint, out bool insideItem);
		void RefreshUI(IDocument document);
		void RefreshPage(int index, DrawingManager drawingManager);
		DragDropEffects DoDragDrop(object data, DragDropEffects allowedEffects);
		event NotificationHandler PageSelected;
	}
}
