namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// This class gathers facilities dealing with <c>Repository</c> special folders
	/// </summary>
	/// <remarks>This class exposes localized Trash and Samples names</remarks>
	public class Folders
	{
        /// <summary>
        /// Resource keys, not display names; the names shown depend on the current UI culture.
        /// </summary>
        public const string TrashNameId = "TrashFolderName";
        public const string SamplesNameId = "SamplesFolderName";

		/// <summary>
		/// Localized name of Trash folder
		/// </summary>
		public static string TrashName 
		{
			get
			{
				// May return null if the resource key is missing for the culture.
				return Resources.Manager.GetString(TrashNameId);
			}
		}

		/// <summary>
		/// Localized name of Samples folder
		/// </summary>
		public static string SamplesName 
		{
			get
			{
				return Resources.Manager.GetString(SamplesNameId);
			}
		}
	}
}
