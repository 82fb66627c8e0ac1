// The file manager's part for the shell extension (Calbelia.Pen.ShellExtension): the Windows shell cannot be had here, so this
// program does what it does with a selection of .pen files. It asks the column provider for each column and its value
// of the first file and loads that file into the info tip and the thumbnail extractor, printing what comes back and
// writing the thumbnail as a PNG image; then it initializes the context menu with the files (the shell's data object
// holding a CF_HDROP file list, from the shell32 stand-in where there is no shell), prints the menu and, with /group,
// invokes its Group item.
// Usage: ShellExample <file.pen>... [thumbnail.png] [/group]
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Calbelia.Pen.ShellExtension.Example
{
	public static class ShellExample
	{
		public static unsafe int Main(string[] args)
		{
			if (args.Length == 0)
			{
				Console.Error.WriteLine("Usage: ShellExample <file.pen>... [thumbnail.png] [/group]");
				return 2;
			}
			string[] files = Array.ConvertAll(Array.FindAll(args, a => Path.GetExtension(a) == ".pen"), Path.GetFullPath);
			string file = files[0];
			string thumbnail = Array.Find(args, a => Path.GetExtension(a) != ".pen" && a != "/group") ?? Path.ChangeExtension(file, ".png");
			bool group = Array.IndexOf(args, "/group") >= 0;

			PrintColumns(file);
			PrintInfoTip(file);
			WriteThumbnail(file, thumbnail);
			PrintMenu(files, group);

			// The extension's image and plug-in threads live as long as their host: end them here.
			Environment.Exit(0);
			return 0;
		}

		private static unsafe void PrintMenu(string[] files, bool group)
		{
			IDataObject* dataObject = FileList.Create(files);
			Menu menu = new Menu();
			int hr = menu.Initialize(null, dataObject, null);
			if (hr < 0)
			{
				Console.WriteLine("Menu: the extension refused the file list (0x{0:X8})", hr);
				return;
			}
			void* hmenu = null;
			try
			{
				hmenu = NativeMethods.CreatePopupMenu().ToPointer();
			}
			catch (Exception e)
			{
				Console.WriteLine("Menu: not shown, this system has no menus of its own ({0})", e.GetType().Name);
				return;
			}
			hr = menu.QueryContextMenu(hmenu, 0, 1, 0x7FFF, 0);
			if (hr < 0)
			{
				Console.WriteLine("Menu: failed (0x{0:X8})", hr);
				return;
			}
			Console.WriteLine("Menu ({0} commands):", hr);
			int groupVerb = -1;
			int count = NativeMethods.GetMenuItemCount(new IntPtr(hmenu));
			for (int i = 0; i < count; i++)
			{
				StringBuilder text = new StringBuilder(256);
				NativeMethods.GetMenuString(new IntPtr(hmenu), (uint)i, text, text.Capacity, 0x400);
				uint id = NativeMethods.GetMenuItemID(new IntPtr(hmenu), i);
				Console.WriteLine("  {0}", text.ToString().Replace("&", ""));
				if (text.ToString().Replace("&", "") == "Group")
				{
					groupVerb = (int)id - 1;
				}
			}
			if (group && groupVerb >= 0)
			{
				_CMINVOKECOMMANDINFO info = new _CMINVOKECOMMANDINFO();
				info.cbSize = (uint)sizeof(_CMINVOKECOMMANDINFO);
				info.lpVerb = (sbyte*)groupVerb;
				Console.WriteLine("Group: 0x{0:X8}", menu.InvokeCommand(&info));
			}
		}

		private static unsafe void PrintColumns(string file)
		{
			Column column = new Column();
			SHCOLUMNINIT init = new SHCOLUMNINIT();
			column.Initialize(&init);
			string extension = Path.GetExtension(file) + "\0";
			Console.WriteLine("Columns:");
			for (uint index = 0; ; index++)
			{
				SHCOLUMNINFO info = new SHCOLUMNINFO();
				if (column.GetColumnInfo(index, &info) != 0)
				{
					break;
				}
				SHCOLUMNDATA data = new SHCOLUMNDATA();
				tagVARIANT value = new tagVARIANT();
				string title = new string(info.wszTitle);
				fixed (char* ext = extension)
				{
					data.pwszExt = ext;
					for (int i = 0; i < file.Length && i < 259; i++)
					{
						data.wszFile[i] = file[i];
					}
					__MIDL___MIDL_itf_shobjidl_0201_0002 id = info.scid;
					if (column.GetItemData(&id, &data, &value) != 0)
					{
						Console.WriteLine("  {0}: (none)", title);
						continue;
					}
				}
				object text = Marshal.GetObjectForNativeVariant(new IntPtr(&value));
				Console.WriteLine("  {0}: {1}", title, text);
			}
		}

		private static unsafe void PrintInfoTip(string file)
		{
			InfoTip infoTip = new InfoTip();
			infoTip.Load(file, 0);
			ushort* tip = null;
			int hr = infoTip.GetInfoTip(0, &tip);
			if (hr != 0)
			{
				Console.WriteLine("Info tip: failed (0x{0:X8})", hr);
				return;
			}
			Console.WriteLine("Info tip:");
			foreach (string line in Marshal.PtrToStringUni(new IntPtr(tip)).Split('\n'))
			{
				Console.WriteLine("  " + line);
			}
			Marshal.FreeCoTaskMem(new IntPtr(tip));
		}

		private static unsafe void WriteThumbnail(string file, string path)
		{
			Thumbnails thumbnails = new Thumbnails();
			thumbnails.Load(file, 0);
			ushort* location = stackalloc ushort[260];
			uint priority = 0;
			uint flags = 0;
			tagSIZE size = new tagSIZE();
			size.cx = 96;
			size.cy = 96;
			void* bitmap = null;
			int hr = thumbnails.GetLocation(location, 260, &priority, &size, 32, &flags);
			if (hr == 0)
			{
				hr = thumbnails.Extract(&bitmap);
			}
			if (hr != 0)
			{
				Console.WriteLine("Thumbnail: failed (0x{0:X8})", hr);
				return;
			}
			using (Image image = Image.FromHbitmap(new IntPtr(bitmap)))
			{
				image.Save(path, ImageFormat.Png);
				Console.WriteLine("Thumbnail: {0} ({1}x{2})", path, image.Width, image.Height);
			}
		}
	}

	/// <summary>
	/// A data object holding the selected files as CF_HDROP, as the shell gives a context menu.
	/// </summary>
	internal static unsafe class FileList
	{
		public static IDataObject* Create(string[] files)
		{
			return (IDataObject*)NativeMethods.CreateFileListDataObject(Encoding.Default.GetBytes(string.Join("\0", files) + "\0\0")).ToPointer();
		}
	}

	internal static class NativeMethods
	{
		[DllImport("shell32")]
		public static extern IntPtr CreateFileListDataObject(byte[] names);

		[DllImport("user32")]
		public static extern IntPtr CreatePopupMenu();

		[DllImport("user32")]
		public static extern int GetMenuItemCount(IntPtr hMenu);

		[DllImport("user32")]
		public static extern uint GetMenuItemID(IntPtr hMenu, int nPos);

		[DllImport("user32", CharSet = CharSet.Ansi)]
		public static extern int GetMenuString(IntPtr hMenu, uint uIDItem, StringBuilder lpString, int nMaxCount, uint uFlag);
	}
}
