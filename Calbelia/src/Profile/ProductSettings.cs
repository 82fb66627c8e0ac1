/*
 * The static constructor reads the UI culture name once from the current product's profile, with
 * "en" as the fallback, and any thread can adopt that culture through SetCurrentUICulture.
 */
namespace Calbelia.Profile
{
	using Calbelia.Diagnostics.Log;
	using System;
	using System.Globalization;
	using System.Threading;
	using System.Windows.Forms;

	public class ProductSettings
	{
		#region IMPLEMENTATION


		private static  Log Log = new Log();


		private class Constants
		{
			public static class Global
			{
				public const string Section = Profile.GlobalSection.Lolikit;

				public static class Default
				{
					public const string Culture = "en";
				}

				public static class Entry
				{
					public const string Culture = "Culture";
				}
			}
		}

		#endregion


		static ProductSettings()
		{
			String cultureName= ProfileRepository.CurrentProduct.GetValue(Constants.Global.Section, Constants.Global.Entry.Culture, Constants.Global.Default.Culture);
			// An unknown culture name makes CultureInfo throw, which surfaces as a
			// TypeInitializationException on the first use of the class.
			m_currentUICulture = new CultureInfo(cultureName);
		}

		private static CultureInfo m_currentUICulture;

		public static CultureInfo CurrentUICulture
		{
			get
			{
				return m_currentUICulture;
			}
		}

		public static void SetCurrentUICulture()
		{
			Thread.CurrentThread.CurrentUICulture = CurrentUICulture;
		}
	}
}
