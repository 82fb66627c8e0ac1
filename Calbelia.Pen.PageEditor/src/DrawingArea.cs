using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>Area filters (GraphicsPageSettings.AreaFilter) of the drawing.</summary>
	public class DrawingArea
	{
		public class AreaTypes
		{
			/// <summary>The drawing area only.</summary>
			public const int Drawing = (int)AreaType.Drawing;

			/// <summary>The areas a user sees on the paper (not the technical service and local
			/// action areas).</summary>
			public const int OnlyVisibleAreas = (int)AreaType.Drawing | (int)AreaType.Text | (int)AreaType.CheckBox | (int)AreaType.MagicBox;
		}
	}
}
