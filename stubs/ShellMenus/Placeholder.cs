// Stand-in for the Windows menus and drop-file list (user32, shell32): the work is in ShellMenus.c; this
// assembly only carries the build of the native library and of the Mono dllmap files.
namespace Calbelia.Stubs.ShellMenus
{
	internal static class NativeLibrary
	{
		internal const string Name = "libShellMenus.so";
	}
}
