namespace Calbelia.Pen.Device.Lpls
{
	/// <summary>
	/// Category names tag transactions by the kind of strokes they hold. The values are compared as
	/// exact strings, so spelling changes break matching.
	/// </summary>
	public class Categories
	{
		/// <summary>
		/// Used for transaction that contain notepad strokes
		/// </summary>
		public const string CATEGORY_EVMETIX_NOTEPAD = "evmetix::notepad";

		/// <summary>
		/// Used for transaction that contains unknown technology strokes
		/// </summary>
		public const string CATEGORY_EVMETIX_UNKNOWN = "evmetix::unknown";

		/// <summary>
		/// Used for transaction that contains evmetix and/or 3M technology strokes
		/// </summary>
		public const string CATEGORY_EVMETIX_NOTE = "evmetix::note";

		/// <summary>
		/// Used for transaction that contains pattern technology strokes
		/// </summary>
		public const string CATEGORY_CALBELIA_FORM = "calbelia::form";
	}
}
