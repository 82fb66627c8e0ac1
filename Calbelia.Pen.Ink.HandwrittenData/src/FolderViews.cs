namespace Calbelia.Pen.Ink.HandwrittenData
{
	using System.Threading;

	/// <summary>
	/// This class gathers facilities dealing with <c>Repository</c> special folder views
	/// </summary>
	/// <remarks>
	/// This class Exposes the localized names of all special folder views
	/// </remarks>
	public class FolderViews
	{
		/// <summary>
		/// Sentinel session value distinct from every session a search view can assign, which start
		/// at 0 and count up.
		/// </summary>
		public const int NoSearchSession = -1;
		
		private const string InboxNameId = "InboxFolderViewName";
		private const string AllNameId = "AllFolderViewName";
		private const string FormsNameId = "FormsFolderViewName";
		private const string SearchNameId = "SearchFolderViewName";
		private const string UnfiledNameId = "UnfiledFolderViewName";

		/// <summary>
		/// Localized name of Inbox folder view
		/// </summary>
		public static string InboxName 
		{
			get
			{
				return Resources.Manager.GetString(InboxNameId);
			}
		}

		/// <summary>
		/// Localized name of All folder view
		/// </summary>
		public static string AllName 
		{
			get
			{
				// Resolved per call against the current UI culture, so the name follows culture
				// changes.
				return Resources.Manager.GetString(AllNameId);
			}
		}

		/// <summary>
		/// Localized name of Forms folder view
		/// </summary>
		public static string FormsName 
		{
			get
			{
				return Resources.Manager.GetString(FormsNameId);
			}
		}

		/// <summary>
		/// Localized name of Search folder view
		/// </summary>
		public static string SearchName 
		{
			get
			{
				return Resources.Manager.GetString(SearchNameId);
			}
		}

		/// <summary>
		/// Localized name of Unfiled folder view
		/// </summary>
		public static string UnfiledName 
		{
			get
			{
				return Resources.Manager.GetString(UnfiledNameId);
			}
		}
	}
}
