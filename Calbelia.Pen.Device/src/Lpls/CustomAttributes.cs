namespace Calbelia.Pen.Device.Lpls
{
	/// <summary>
	/// Attribute names read from custom strokes. Service areas report "service" and "page_num", so
	/// these must match what the pen data carries.
	/// </summary>
	public class CustomAttributes
	{
		/// <summary>
		/// This attribute is associated with the name of the service.
		/// </summary>
		public const string CUSTOM_ATTRIBUTE_NAME_SERVICE = "service";

		/// <summary>
		/// This attribute indicates the page in the application (ex: Book)
		/// </summary>
		public const string CUSTOM_ATTRIBUTE_NAME_PAGE_NUM = "page_num";

		/// <summary>
		/// This attribute indicates the language of the service
		/// </summary>
		public const string CUSTOM_ATTRIBUTE_NAME_LANGUAGE = "language";
	}
}
