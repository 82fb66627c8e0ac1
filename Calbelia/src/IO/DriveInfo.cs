using System;
using System.IO;

namespace Calbelia.IO
{
	/// <summary>
	/// Space on the drive (mounted volume) that holds a directory.
	/// </summary>
	public sealed class DriveInfo
	{
		private DriveInfo()
		{
		}

		/// <summary>
		/// Bytes free for the current user, total bytes and bytes free on the volume holding
		/// directoryName; returns false, leaving the values as they are, when no volume is found.
		/// </summary>
		public static bool GetDiskFreeSpaceEx(string directoryName, ref long freeBytesAvailableToCaller,
			ref long totalNumberOfBytes, ref long totalNumberOfFreeBytes)
		{
			string path = Path.GetFullPath(directoryName);
			System.IO.DriveInfo volume = null;
			int rootLength = -1;
			foreach (System.IO.DriveInfo drive in System.IO.DriveInfo.GetDrives())
			{
				string root = drive.RootDirectory.FullName;
				if (root.Length > rootLength && IsUnder(path, root) && drive.IsReady)
				{
					volume = drive;
					rootLength = root.Length;
				}
			}
			if (volume == null)
			{
				return false;
			}

			freeBytesAvailableToCaller = volume.AvailableFreeSpace;
			totalNumberOfBytes = volume.TotalSize;
			totalNumberOfFreeBytes = volume.TotalFreeSpace;
			return true;
		}

		private static bool IsUnder(string path, string root)
		{
			StringComparison comparison = Path.DirectorySeparatorChar == '\\' ?
				StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
			if (!path.StartsWith(root, comparison))
			{
				return false;
			}
			return path.Length == root.Length || root.EndsWith(Path.DirectorySeparatorChar.ToString()) ||
				path[root.Length] == Path.DirectorySeparatorChar;
		}
	}
}
