/*
 * Walks the strokes of a drawing manager's page one at a time. It returns only strokes that have
 * features and pass a StrokesFilterType test, either against the manager's selection or against
 * the page's last layer. The constructor sets the start index, and each ReadStroke call resumes
 * where the previous one stopped, so one reader makes a single forward pass.
 */
using System;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Diagnostics.Log;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.PageEditor
{


	/// <summary>
	/// reader that allow to read strokes with an iterator
	/// </summary>
	public class GraphicsStrokeReader
	{
		static protected Log t = new Log();

		protected int m_currentId = 0;
		protected DrawingManager m_drawingManager =null;
		protected IPage m_page;
		protected Extractor.StrokesFilterType m_filter;

		/// <summary>
		/// construct an iterator on the specified drawingManager
		/// </summary>
		/// <param name="drawingManager">the graphicsStroke supplier</param>
		public GraphicsStrokeReader (DrawingManager drawingManager, Extractor.StrokesFilterType filter)
		{
			Require.IsTrue (((drawingManager != null)), 
							 "Failed to build a GraphicsStrokeReader with a null drawingManager");
			m_drawingManager = drawingManager;
			this.m_filter = filter;
			this.m_page = drawingManager.GraphicsPage.Page;
			// For StrokesFromLastSynchro the scan begins at the first stroke of the page's last
			// layer; with no layers it starts at 0.
			if ((filter == Extractor.StrokesFilterType.StrokesFromLastSynchro) && (this.m_page.Layers.Count > 0))
			{
				int id = this.m_page.Layers.Count-1;
				this.m_currentId = this.m_page.Layers[id].FirstStrokeIndex;
			}
			else
			{
				this.m_currentId = 0;
			}
		}

		/// <summary>
		/// get the next stroke
		/// </summary>
		/// <param name="stroke">iStroke found</param>
		/// <returns>true if a stroke was found</returns>
		public bool ReadStroke (out IStroke stroke)
		{
			// When false is returned, stroke may still hold the last stroke examined, so callers
			// must go by the return value.
			stroke = null;
			bool continueSearch = true;
			while (continueSearch)
			{
				if (this.m_currentId >= this.m_page.Strokes.Count)
				{
					return false;
				}
				try
				{
					stroke = this.m_page.Strokes[this.m_currentId];
					// Strokes without features, such as those in areas the page settings exclude,
					// are skipped.
					if (stroke.Features == null)
					{
						this.m_currentId++;
						continue;
					}
					switch (this.m_filter)
					{
						case Extractor.StrokesFilterType.NotSelectedStrokes:
							if (!(this.m_drawingManager.Selection.Contains (stroke)))
							{ 
								continueSearch = false;
							}
							break;
						case Extractor.StrokesFilterType.SelectedStrokes:
							if (this.m_drawingManager.Selection.Contains (stroke))
							{ 
								continueSearch = false;
							}
							break;
						case Extractor.StrokesFilterType.AllStrokes:
							continueSearch = false;
							break;
						case Extractor.StrokesFilterType.StrokesFromLastSynchro:
							if (this.m_currentId >= this.m_page.Layers.Last.FirstStrokeIndex)
							{
								continueSearch = false;
							}
							break;
						// Strokes before the last layer's first index are returned, and reaching
						// that index ends the read. For example, with 8 strokes and the last layer
						// starting at 5, this yields 0 to 4, while StrokesFromLastSynchro yields 5
						// to 7.
						case Extractor.StrokesFilterType.StrokesNotFromLastSynchro:
							if (this.m_currentId < this.m_page.Layers.Last.FirstStrokeIndex)
							{
								continueSearch = false;
							}
							else
							{
								return false;
							}
							break;
						case Extractor.StrokesFilterType.NoStroke:
							return false;
						default:
							continueSearch = false;
							break;
					}
				}
				catch (Exception e)
				{
					// A stroke that throws is logged and skipped, and the search goes on at the
					// next index.
					t.ErrorId (string.Format ("Stroke[{0}]", this.m_currentId), e);
				}
				// Also steps past the stroke being returned, so the next call starts after it.
				this.m_currentId++;
			}
			return true;
		}
	}
}
