/*
 * Reads the printing strings through a single resource stack, built when the class is first used,
 * from the assembly that holds this code. Every string property looks its text up in that stack on
 * each read, with a key equal to its own name.
 */
using System.Reflection;
using Calbelia.Resources;
using Calbelia.Resources.Core;

namespace Calbelia.Pen.Printing
{
	/// <summary>
	/// The strings of the printing project (Strings.resx), read through the resource stack.
	/// </summary>
	public class Resources
	{
		private static ResourceStack m_stack;

		static Resources()
		{
			m_stack = new ResourceStack(Assembly.GetExecutingAssembly(), false);
		}

		/// <summary>
		/// The same stack seen as an IResourceTable; all the properties below go through it.
		/// </summary>
		public static IResourceTable Manager
		{
			get { return m_stack; }
		}

		/// <summary>
		/// Nothing is cached here, so each read calls GetString again, and a renamed resource key
		/// must be renamed in the matching string as well.
		/// </summary>
		public static string StringCropToPhysicalPageBoundsText { get { return Manager.GetString("StringCropToPhysicalPageBoundsText"); } }
		public static string StringCropToPhysicalPageBoundsTitle { get { return Manager.GetString("StringCropToPhysicalPageBoundsTitle"); } }
		public static string StringPropertiesPageTitle { get { return Manager.GetString("StringPropertiesPageTitle"); } }
		public static string StringPropertyAuthor { get { return Manager.GetString("StringPropertyAuthor"); } }
		public static string StringPropertyCompany { get { return Manager.GetString("StringPropertyCompany"); } }
		public static string StringPropertySubject { get { return Manager.GetString("StringPropertySubject"); } }
		public static string StringPropertyTo { get { return Manager.GetString("StringPropertyTo"); } }
		public static string StringPropertyKeywords { get { return Manager.GetString("StringPropertyKeywords"); } }
		public static string StringPropertyComment { get { return Manager.GetString("StringPropertyComment"); } }
		public static string StringPropertyNumberOfPages { get { return Manager.GetString("StringPropertyNumberOfPages"); } }
	}
}
