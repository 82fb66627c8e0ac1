using System;
using System.Drawing;

namespace Calbelia.UI.Drawing
{
	/// <summary>
	/// Hit testing on a region without a device context: Region.IsVisible needs none for a point
	/// given in the region's own coordinates.
	/// </summary>
	public class RegionEx
	{
		private Region m_region;

		public RegionEx(Region region)
		{
			m_region = region;
		}

		/// <summary>
		/// Whether the point lies inside the region.
		/// </summary>
		public bool Contains(PointF point)
		{
			return m_region.IsVisible(point);
		}
	}
}
