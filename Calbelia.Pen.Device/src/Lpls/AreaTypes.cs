namespace Calbelia.Pen.Device.Lpls
{
	/// <summary>
	/// Defines all useful area types.
	/// </summary>
	public class AreaTypes
	{
		/// <summary>
		/// Area dedicated to pen sensor calibration
		/// </summary>
		public const string AREA_TYPE_PATTERN = "pattern";

		/// <summary>
		/// Area where users can draw freehand strokes.
		/// </summary>
		public const string AREA_TYPE_DRAWING = "drawing";

		/// <summary>
		/// Area where users can handwrite text strokes.
		/// </summary>
		public const string AREA_TYPE_TEXT = "text";

		/// <summary>
		/// Area where users can select a service.
		/// Returns attribute "service" and "page_num" inside a custom stroke.
		/// </summary>
		public const string AREA_TYPE_SERVICE = "service";

		/// <summary>
		/// Area where users can select or unselect a item.
		/// Returns attribute "state" "on" or "off" inside a custom stroke.
		/// </summary>
		public const string AREA_TYPE_CHECKBOX = "checkbox";

		/// <summary>
		/// Area where users can "touch" an item to edit or invoke specific function.
		/// </summary>
		public const string AREA_TYPE_MAGICBOX = "magicbox";

        /// <summary>
        /// Area where users can "touch" an item to edit or invoke specific function.
        /// </summary>
        public const string AREA_TYPE_LOCAL_ACTION = "localaction";
    }
}
