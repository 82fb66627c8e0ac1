namespace Calbelia.Pen.Device.Lpls
{
	/// <summary>
	/// Enumerates all existing services.
	/// </summary>
	public class Services
	{
		/// <summary>
		/// Service identifiers use a "vendor::name" form. Changing a value breaks matching against
		/// the service attribute stored in strokes.
		/// </summary>
		public const string SERVICE_EVMETIX_EMAIL = "evmetix::e-mail";

		public const string SERVICE_EVMETIX_TASK = "evmetix::task";

		public const string SERVICE_EVMETIX_CALENDAR = "evmetix::calendar";

		/// <summary>
		/// Shares its value with the note category, so a note-service transaction and the note
		/// category compare equal.
		/// </summary>
		public const string SERVICE_EVMETIX_NOTE = "evmetix::note";

		public const string SERVICE_EVMETIX_WORD = "evmetix::word";
		
		public const string SERVICE_EVMETIX_PRESENTATION = "evmetix::presentation";
		
		public const string SERVICE_EVMETIX_DRAWING = "evmetix::drawing";
		
		public const string SERVICE_EVMETIX_CUSTOM = "evmetix::custom";

		public const string SERVICE_3M_POST_IT = "3m::notes";
		
		public const string SERVICE_CALBELIA_TRAINING = "calbelia::training";

		/// <summary>
		/// Shares its value with the form category.
		/// </summary>
		public const string SERVICE_CALBELIA_FORM = "calbelia::form";
		
		/// <summary>
		/// It can be either Evmetix or 3M
		/// </summary>
		public const string SERVICE_EVMETIX_UNKNOWN = "evmetix::unknown";

		/// <summary>
		/// It can be either Evmetix or 3M
		/// </summary>
		public const string SERVICE_EVMETIX_NONE = "evmetix::none";

		/// <summary>
		/// To alert the user that he will begin a new book.
		/// </summary>
		public const string SERVICE_EVMETIX_NEW_BOOK = "evmetix::newbook";
	}
}
