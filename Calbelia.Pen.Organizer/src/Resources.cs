/*
 * Serves the organizer's localized strings and images from a resource stack built on the executing
 * assembly, with the configured brand pushed onto it. The static constructor builds the stack
 * once. Manager exposes the whole stack, while each named property reads from Base, the stack's
 * base table, by a fixed key. Close disposes the stack and nothing here rebuilds it, so Close
 * belongs at the very end of the stack's use.
 */
namespace Calbelia.Pen.Organizer
{
	using System.Reflection;

	using System.Drawing;

	using Calbelia.Resources;
	using Calbelia.Resources.Core;

	using Calbelia.Pen;

	public class Resources
	{
		#region Constructors
		#endregion

		#region Static methods
		static Resources()
		{
			s_stack = new ResourceStack(Assembly.GetExecutingAssembly(), true);

			// The brand is pushed once, right after the stack is created.
			s_stack.Push(Calbelia.Pen.Configuration.Brand);
		}

		public static void Close()
		{
			s_stack.Dispose();
		}

		public static IResourceTable Manager
		{
			get
			{
				return s_stack;
			}
		}

		/// <summary>
		/// Every named property in this class reads through this table rather than through Manager.
		/// </summary>
		public static IResourceTable Base
		{
			get
			{
				return s_stack.BaseTable;
			}
		}
		#endregion

		private static ResourceStack s_stack;

		#region Download status

		/// <summary>
		/// Each string property looks up a key spelled like its own name; renaming the property
		/// leaves the key alone, but changing the key string breaks the lookup.
		/// </summary>
		public static string DownloadStatusCreating
		{
			get
			{
				return Base.GetString("DownloadStatusCreating");
			}
		}
		
		public static string DownloadStatusNew
		{
			get
			{
				return Base.GetString("DownloadStatusNew");
			}
		}
		
		public static string DownloadStatusCreationFailed
		{
			get
			{
				return Base.GetString("DownloadStatusCreationFailed");
			}
		}
		
		public static string DownloadStatusUpdating
		{
			get
			{
				return Base.GetString("DownloadStatusUpdating");
			}
		}
		
		public static string DownloadStatusUpdated
		{
			get
			{
				return Base.GetString("DownloadStatusUpdated");
			}
		}
		
		public static string DownloadStatusUpdateFailed
		{
			get
			{
				return Base.GetString("DownloadStatusUpdateFailed");
			}
		}
		#endregion

		#region Splash
		public static Image SplashImage
		{
			get
			{
				// The only image here, fetched by file name rather than by a key matching the
				// property name.
				return Base.GetImage( "startup_splash_io_v2.jpg" );
			}
		}

		public static string SplashStringLoadingRepository
		{
			get
			{
				return Base.GetString("SplashStringLoadingRepository");
			}
		}

		public static string SplashStringStartingApplication
		{
			get
			{
				return Base.GetString("SplashStringStartingApplication");
			}
		}

		public static string SplashStringInitializingUi
		{
			get
			{
				return Base.GetString("SplashStringInitializingUi");
			}
		}

		public static string SplashStringStartingController
		{
			get
			{
				return Base.GetString("SplashStringStartingController");
			}
		}

		public static string SplashStringInitializingCommands
		{
			get
			{
				return Base.GetString("SplashStringInitializingCommands");
			}
		}

		public static string SplashStringInitializingPlugins
		{
			get
			{
				return Base.GetString("SplashStringInitializingPlugins");
			}
		}
		#endregion
	}
}
