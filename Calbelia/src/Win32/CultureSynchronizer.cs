using System;

using Calbelia.Profile;

namespace Calbelia.Win32
{
	/// <summary>
	/// Keeps the user interface in the product's language: Start, called on the user interface
	/// thread, sets that thread's UI culture to the product's culture setting and tells the
	/// Synchronized handlers, so they can reload their texts.
	/// </summary>
	public class CultureSynchronizer
	{
		public static event Calbelia.Delegates.Void Synchronized;

		public static void Start()
		{
			ProductSettings.SetCurrentUICulture();
			Calbelia.Delegates.Void handler = Synchronized;
			if (handler != null)
			{
				handler();
			}
		}
	}
}
