using System.Text;
using System.Runtime.InteropServices;
using Calbelia.Diagnostics.DesignByContract;


namespace Calbelia.OS
{
	public class UxTheme
	{
		#region Theme functions

		#region GetCurrentThemeName
		/// <summary>
		/// Each size is the capacity, in characters, of the StringBuilder before it. Returns an
		/// HRESULT: zero on success.
		/// </summary>
		[DllImport("uxtheme.dll",EntryPoint="GetCurrentThemeName",CharSet=CharSet.Unicode)]
		public static extern int GetCurrentThemeName(StringBuilder ThemeFileName, int SizeThemeFileName, 
			StringBuilder ColorScheme, int SizeColorScheme, 
			StringBuilder SizeName, int SizeSizeName);
		#endregion
		
		#region IsAppThemed
		/// <summary>
		/// False when visual styles are off or not applied to this application.
		/// </summary>
		[DllImport("uxtheme.dll",EntryPoint="IsAppThemed")]
		public static extern bool IsAppThemed();
		#endregion

		#endregion
    }
}
