namespace Calbelia.Core
{
	/// <summary>Provides utility members related to security attributes of the process.</summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveConstructors")]
	public class Security
	{
		/// <summary>Returns true if the current user is an administrator.</summary>
		public static bool UserIsAdministrator
		{
			get
			{
				// The role test uses the token of the current process, not every group the user
				// could have.
				var identity = System.Security.Principal.WindowsIdentity.GetCurrent();
				var principal = new System.Security.Principal.WindowsPrincipal(identity);
				return principal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
			}
		}
	}
}
