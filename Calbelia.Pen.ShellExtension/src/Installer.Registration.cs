/*
 * Installs and removes the assembly's shell extensions for .pen files. Install registers the
 * assembly's COM classes first. It then writes the registry keys that point the shell at each
 * class by its GUID, lists every class under the Approved key, and restarts the shell. Uninstall
 * deletes the same keys and values before it unregisters the classes, then also restarts the
 * shell. Install and Uninstall both use the braced GUID text that ClassId builds.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Calbelia.Pen.ShellExtension
{
	public partial class Installer
	{
		private const string ShellEx = @".pen\shellex\";
		private const string ExtractImageHandler = "{BB2E617C-0920-11d1-9A0B-00C04FC2D6C1}";
		private const string InfoTipHandler = "{00021500-0000-0000-C000-000000000046}";
		private const string ContextMenuHandler = ShellEx + @"ContextMenuHandlers\Calbelia.Pen.ShellExtension";
		private const string ColumnHandlers = @"Folder\shellex\ColumnHandlers\";
		private const string ApprovedKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Shell Extensions\Approved";

		/// <summary>
		/// Registers the COM classes and hooks them to .pen files: context menu, thumbnail, info
		/// tip, and the columns of every folder; approves them, then restarts the shell.
		/// </summary>
		public override void Install(IDictionary stateSaver)
		{
			m_log.LogMethodEntry();
			base.Install(stateSaver);

			// SetCodeBase records the assembly's file location in the COM registration.
			m_regServices.RegisterAssembly(Assembly.GetExecutingAssembly(), AssemblyRegistrationFlags.SetCodeBase);

			SetDefault(Registry.ClassesRoot, ContextMenuHandler, ClassId(typeof(Menu)));
			SetDefault(Registry.ClassesRoot, ShellEx + ExtractImageHandler, ClassId(typeof(Thumbnails)));
			SetDefault(Registry.ClassesRoot, ShellEx + InfoTipHandler, ClassId(typeof(InfoTip)));
			// The column handler hangs off every folder: its key name is the class id and its
			// default value is the type name. The other handlers are keyed by handler and hold the
			// class id as their value.
			SetDefault(Registry.ClassesRoot, ColumnHandlers + ClassId(typeof(Column)), typeof(Column).FullName);
			using (RegistryKey approved = Registry.LocalMachine.CreateSubKey(ApprovedKey))
			{
				foreach (Type type in new Type[] { typeof(Menu), typeof(Thumbnails), typeof(InfoTip), typeof(Column) })
				{
					approved.SetValue(ClassId(type), type.FullName);
				}
			}

			RestartShell();
		}

		/// <summary>
		/// Removes what Install wrote, then restarts the shell.
		/// </summary>
		public override void Uninstall(IDictionary savedState)
		{
			m_log.LogMethodEntry();
			base.Uninstall(savedState);

			// Passing false makes a missing key no error, so Uninstall also completes after a
			// partial install.
			Registry.ClassesRoot.DeleteSubKeyTree(ContextMenuHandler, false);
			Registry.ClassesRoot.DeleteSubKeyTree(ShellEx + ExtractImageHandler, false);
			Registry.ClassesRoot.DeleteSubKeyTree(ShellEx + InfoTipHandler, false);
			Registry.ClassesRoot.DeleteSubKeyTree(ColumnHandlers + ClassId(typeof(Column)), false);
			// OpenSubKey returns null when the Approved key is absent, and that case is skipped.
			using (RegistryKey approved = Registry.LocalMachine.OpenSubKey(ApprovedKey, true))
			{
				if (approved != null)
				{
					foreach (Type type in new Type[] { typeof(Menu), typeof(Thumbnails), typeof(InfoTip), typeof(Column) })
					{
						approved.DeleteValue(ClassId(type), false);
					}
				}
			}

			m_regServices.UnregisterAssembly(Assembly.GetExecutingAssembly());

			RestartShell();
		}

		/// <summary>
		/// The shell loads extensions once: it is restarted where there is one (Windows).
		/// </summary>
		private void RestartShell()
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				RestartExplorer();
			}
		}

		private static string ClassId(Type type)
		{
			// Braced and upper case, e.g. {XXXXXXXX-XXXX-XXXX-XXXX-XXXXXXXXXXXX}. It is used as a
			// key name and as a value name under Approved, so Install and Uninstall must build the
			// same text.
			return "{" + type.GUID.ToString().ToUpper() + "}";
		}

		private static void SetDefault(RegistryKey root, string path, string value)
		{
			using (RegistryKey key = root.CreateSubKey(path))
			{
				// An empty value name sets the key's default value; CreateSubKey opens the key if
				// it already exists.
				key.SetValue(string.Empty, value);
			}
		}
	}
}
