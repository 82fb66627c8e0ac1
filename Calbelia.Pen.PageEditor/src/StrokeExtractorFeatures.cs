/*
 * Ties a stroke's graphics features to a download id and to an area, given either as an IArea
 * reference or as an index. The two constructors are alternatives: the index form leaves the area
 * null, and the area form leaves the index at 0. Clone uses whether the area is null to pick the
 * same form for the copy.
 */
using System;
using System.Drawing.Drawing2D;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.Log;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.PageEditor
{
	public class StrokeExtractorFeatures : ICloneable
	{
		#region Fields
		/// <summary>
		/// The display log instance
		/// </summary>
		protected static Log t = new Log();
		/// <summary>
		/// The m_area.
		/// </summary>
		protected IArea m_area = null;
		/// <summary>
		/// The m_area index.
		/// </summary>
		protected int m_areaIndex;
		/// <summary>
		/// The m_download id.
		/// </summary>
		protected int m_downloadId;
		/// <summary>
		/// Not checked for null when set; Clone calls its Clone, so it must be set before cloning.
		/// </summary>
		protected StrokeGraphicsFeatures m_graphicsFeatures;
		#endregion

		#region Constructors
		/// <summary>
		/// With this constructor m_area stays null, so Area returns null and callers must use
		/// AreaIndex.
		/// </summary>
		public StrokeExtractorFeatures(int areaIndex, int downloadId, StrokeGraphicsFeatures graphicsFeatures)
		{
			Require.IsTrue(areaIndex >= 0, "Failed to instanciate a StrokeExtractorFeatures with a negative areaIndex!");
			Require.IsTrue(downloadId >= 0, "Failed to instanciate a StrokeExtractorFeatures with a negative downloadId!");
			m_areaIndex = areaIndex;
			m_downloadId = downloadId;
			m_graphicsFeatures = graphicsFeatures;
		}

		/// <summary>
		/// With this constructor m_areaIndex keeps its default of 0, so AreaIndex reads 0 here.
		/// </summary>
		public StrokeExtractorFeatures(IArea area, int downloadId, StrokeGraphicsFeatures graphicsFeatures)
		{
			Require.IsTrue(area != null, "Failed to instanciate a StrokeExtractorFeatures with a null area!");
			Require.IsTrue(downloadId >= 0, "Failed to instanciate a StrokeExtractorFeatures with a negative downloadId!");
			m_area = area;
			m_downloadId = downloadId;
			m_graphicsFeatures = graphicsFeatures;
		}
		#endregion

		#region Clone method
		/// <summary>
		/// Clone an instance of StrokeExtractorFeatures
		/// </summary>
		public object Clone()
		{
			// Both branches get their own copy of the graphics features, while the area reference
			// is passed on to the clone as it is.
			StrokeGraphicsFeatures graphicsClone = (StrokeGraphicsFeatures)m_graphicsFeatures.Clone();
			// A non-null area means the area constructor was used, so the clone keeps the area
			// rather than the unused index of 0.
			if (m_area != null)
				return new StrokeExtractorFeatures(m_area, m_downloadId, graphicsClone);

			StrokeExtractorFeatures clone = new StrokeExtractorFeatures(
				m_areaIndex,
				m_downloadId,
				graphicsClone
				);

			return clone;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets the AreaIndex
		/// </summary>
		public int AreaIndex 
		{
			get 
			{
				return m_areaIndex;
			}
		}

		/// <summary>
		/// Gets the Area
		/// </summary>
		public IArea Area 
		{
			get 
			{
				return m_area;
			}
		}

		/// <summary>
		/// Gets the DownloadId
		/// </summary>
		public int DownloadId 
		{
			get 
			{
				return m_downloadId;
			}
		}

		/// <summary>
		/// Gets the GraphicsFeatures
		/// </summary>
		public StrokeGraphicsFeatures GraphicsFeatures 
		{
			get 
			{
				return m_graphicsFeatures;
			}
		}
		#endregion
	}
}
