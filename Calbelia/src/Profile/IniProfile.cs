/*
 * Reads and writes profile values in an INI file through the Win32 private-profile functions, at
 * the location given by a FileProfileId's Path. The static factories pair a principal with a
 * relative path, a product ID or both, and always build an IniProfileId. Single values are read
 * into a buffer that doubles until the returned length shows nothing was cut off. Section and
 * entry lists come back as null-separated bytes decoded with the profile's Encoding. Deletions
 * reuse the write call with 0 in place of the value or key.
 */
using System;
using System.Runtime.InteropServices;
using System.Data;
using System.IO;
using System.Text;
using System.ComponentModel;

using Microsoft.Win32;

namespace Calbelia.Profile
{
	/// <summary>
	/// Represents an <see cref="FileProfile"/> implementation that use INI files to store profiles.
	/// </summary>
	public class IniProfile : FileProfile
	{
		/// <summary>
		/// The write overloads differ only in which argument is marshaled as an int; passing 0
		/// there gives the API a null value, which deletes an entry, or a null key, which deletes a
		/// whole section.
		/// </summary>
		[DllImport("kernel32", SetLastError=true)]
		private static extern int WritePrivateProfileString(string section, string key, string value, string fileName);
		
		[DllImport("kernel32", SetLastError=true)]
		private static extern int WritePrivateProfileString(string section, string key, int value, string fileName);
		
		[DllImport("kernel32", SetLastError=true)]
		private static extern int WritePrivateProfileString(string section, int key, string value, string fileName);
		
		/// <summary>
		/// Reads one value into a StringBuilder; the byte[] overloads below pass 0 as the key or
		/// section so the API lists every key of a section, or every section name, separated by
		/// nulls.
		/// </summary>
		[DllImport("kernel32")]
		private static extern int GetPrivateProfileString(string section, string key, string defaultValue, StringBuilder result, int size, string fileName);
		
		[DllImport("kernel32")]
		private static extern int GetPrivateProfileString(string section, int key, string defaultValue, [MarshalAs(UnmanagedType.LPArray)] byte[] result, int size, string fileName);
		
		[DllImport("kernel32")]
		private static extern int GetPrivateProfileString(int section, string key, string defaultValue, [MarshalAs(UnmanagedType.LPArray)] byte[] result, int size, string fileName);

		#region Static Members
		/// <summary>
		/// Factories taking a relPath add ".ini" when it has no extension; those taking only a
		/// ProductId name the file after the product name with spaces removed, so Common Settings
		/// becomes CommonSettings.ini.
		/// </summary>
		public static IniProfile GetAllUsers(string relPath)
		{
			return new IniProfile(new IniProfileId(Principal.AllUsers, relPath));
		}

		public static IniProfile GetDefaultUser(string relPath)
		{
			return new IniProfile(new IniProfileId(Principal.DefaultUser, relPath));
		}

		public static IniProfile GetCurrentUser(string relPath)
		{
			return new IniProfile(new IniProfileId(Principal.CurrentUser, relPath));
		}

		public static IniProfile GetLocalDefaultUser(string relPath)
		{
			return new IniProfile(new IniProfileId(Principal.LocalDefaultUser, relPath));
		}

		public static IniProfile GetLocalCurrentUser(string relPath)
		{
			return new IniProfile(new IniProfileId(Principal.LocalCurrentUser, relPath));
		}

		public static IniProfile GetLocalMachine(string relPath)
		{
			return new IniProfile(new IniProfileId(Principal.LocalMachine, relPath));
		}

		public static IniProfile GetAllUsers(ProductId productId)
		{
			return new IniProfile(new IniProfileId(Principal.AllUsers, productId));
		}

		public static IniProfile GetDefaultUser(ProductId productId)
		{
			return new IniProfile(new IniProfileId(Principal.DefaultUser, productId));
		}

		public static IniProfile GetCurrentUser(ProductId productId)
		{
			return new IniProfile(new IniProfileId(Principal.CurrentUser, productId));
		}

		public static IniProfile GetLocalDefaultUser(ProductId productId)
		{
			return new IniProfile(new IniProfileId(Principal.LocalDefaultUser, productId));
		}

		public static IniProfile GetLocalCurrentUser(ProductId productId)
		{
			return new IniProfile(new IniProfileId(Principal.LocalCurrentUser, productId));
		}

		public static IniProfile GetLocalMachine(ProductId productId)
		{
			return new IniProfile(new IniProfileId(Principal.LocalMachine, productId));
		}

		public static IniProfile GetAllUsers(ProductId productId, string fileName)
		{
			return new IniProfile(new IniProfileId(Principal.AllUsers, productId, fileName));
		}

		public static IniProfile GetDefaultUser(ProductId productId, string fileName)
		{
			return new IniProfile(new IniProfileId(Principal.DefaultUser, productId, fileName));
		}

		public static IniProfile GetCurrentUser(ProductId productId, string fileName)
		{
			return new IniProfile(new IniProfileId(Principal.CurrentUser, productId, fileName));
		}

		public static IniProfile GetLocalDefaultUser(ProductId productId, string fileName)
		{
			return new IniProfile(new IniProfileId(Principal.LocalDefaultUser, productId, fileName));
		}

		public static IniProfile GetLocalCurrentUser(ProductId productId, string fileName)
		{
			return new IniProfile(new IniProfileId(Principal.LocalCurrentUser, productId, fileName));
		}

		public static IniProfile GetLocalMachine(ProductId productId, string fileName)
		{
			return new IniProfile(new IniProfileId(Principal.LocalMachine, productId, fileName));
		}
		#endregion

		#region Constructors
		/// <summary>
		/// ASCII is the default used to decode the byte lists returned by GetEntries and
		/// GetSections.
		/// </summary>
		public IniProfile(FileProfileId id) : base(id, Encoding.ASCII)
		{
		}

		public IniProfile(FileProfileId id, Encoding encoding) : base(id, encoding)
		{
		}
		#endregion

		#region IProfile Members
		/// <include file='include/IProfile.xml' path='IProfile/SetValue[@name="DocAll"]/Docs/*' />
		public override void SetValue(string section, string entry, object value)
		{
			// A null value deletes the entry rather than writing an empty string.
			if (value == null)
			{
				this.RemoveEntry(section, entry);
			}
			else
			{
				// The containing directory is created first so the write has a folder in which to
				// create the file on first use.
				string directory = System.IO.Path.GetDirectoryName(this.Path);
				if (!Directory.Exists(directory))
				{
					Directory.CreateDirectory(directory);
				}
				// A zero return means failure; the parameterless Win32Exception takes the last
				// error kept because of SetLastError.
				if (WritePrivateProfileString(section, entry, value.ToString(), this.Path) == 0)
				{
					throw new Win32Exception();
				}
			}
		}

		/// <include file='include/IProfile.xml' path='IProfile/GetValue[@name="DocAll"]/Docs/*' />
		public override object GetValue(string section, string entry)
		{
			int size = 256;
			while(true)
			{
				StringBuilder result = new StringBuilder(size);
				int len = GetPrivateProfileString(section, entry, string.Empty, result, size, this.Path);
				// A length of size - 1 means the value may have been truncated, so the buffer is
				// doubled and the read retried; a 300-character value returns 255 with 256, then
				// 300 with 512, which passes.
				if (len < size - 1)
				{
					// An entry that exists but is empty also returns 0, so it reads as null,
					// exactly like a missing entry.
					if (len == 0)
					{
						return null;
					}
					else
					{
						return result.ToString();
					}
				}
				size *= 2;
			}
		}

		/// <include file='include/IProfile.xml' path='IProfile/RemoveEntry[@name="DocAll"]/Docs/*' />
		public override void RemoveEntry(string section, string entry)
		{
			// A missing entry is skipped, so no write happens just to delete it.
			if (this.HasEntry(section, entry))
			{
				if (WritePrivateProfileString(section, entry, 0, this.Path) == 0)
				{
					throw new Win32Exception();
				}
			}
		}

		/// <include file='include/IProfile.xml' path='IProfile/GetEntries[@name="DocAll"]/Docs/*' />
		public override string[] GetEntries(string section)
		{
			if (this.HasSection(section))
			{
				int size = 512;
				while(true)
				{
					byte[] result = new byte[size];
					int len = GetPrivateProfileString(section, 0, string.Empty, result, size, this.Path);
					// Listing calls signal a too-small buffer with size - 2, hence a threshold
					// different from GetValue's.
					if (len < size - 2)
					{
						// Dropping one more byte removes the last name's terminator so Split gives
						// no trailing empty item: keys a and b fill a\0b\0\0, len is 4, and the
						// three decoded characters split into a and b.
						string buffer = this.Encoding.GetString(result, 0, len - (len > 0 ? 1 : 0));
						if (buffer.Length == 0)
						{
							break;
						}
						return buffer.Split(new char[]{'\0'});
					}
					size *= 2;
				}
			}
			return new string[]{};
		}

		/// <include file='include/IProfile.xml' path='IProfile/RemoveSection[@name="DocAll"]/Docs/*' />
		public override void RemoveSection(string section)
		{
			if (this.HasSection(section))
			{
				// The 0 key is passed as a null key, which removes the section together with all
				// its entries.
				if (WritePrivateProfileString(section, 0, string.Empty, this.Path) == 0)
				{
					throw new Win32Exception();
				}
			}
		}

		/// <include file='include/IProfile.xml' path='IProfile/GetSections[@name="DocAll1"]/Docs/*' />
		public override string[] GetSections()
		{
			string fileName = Path;
			if (File.Exists(fileName))
			{
				int size = 500;
				while(true)
				{
					byte[] result = new byte[size];
					// A 0 section asks for every section name in the file, laid out like the key
					// list in GetEntries; a missing file skips the call and yields an empty array.
					int len = GetPrivateProfileString(0, string.Empty, string.Empty, result, size, fileName);
					if (len < size - 2)
					{
						string buffer = this.Encoding.GetString(result, 0, len - (len > 0 ? 1 : 0));
						if (buffer.Length == 0)
						{
							break;
						}
						return buffer.Split(new char[]{'\0'});
					}
					size *= 2;
				}
			}
			return new string[]{};
		}

		#endregion

		#region Protected Members
		internal override IProfile Create(ProfileId id)
		{
			// Keeps this profile's encoding for sibling profiles that ProfileStack builds; the id
			// must be a FileProfileId or the cast throws.
			return new IniProfile((FileProfileId)id, this.Encoding);
		}
		#endregion
	}
}
