using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

using Calbelia.Core;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Win32;

using Microsoft.Win32;

namespace Calbelia.IO
{
	/// <summary>
	/// A helper class to manage path related issues
	/// </summary>
	public class PathServices
	{
		#region -- Private String Conventions
		/// <summary>
		/// These three control characters stand in for wildcard forms inside the split path; they
		/// are chosen because a wildcard pattern cannot normally contain them, so they never clash
		/// with user text.
		/// </summary>
		private const char DotStar = '\n';									// '.*' 
		/// <summary>
		/// Marks an extension given as a bare '.', meaning the file must have no extension (with or
		/// without a trailing dot).
		/// </summary>
		private const char DotNone = '\v';									// '.'	(character is VT)
		/// <summary>
		/// Marks a '*' directory segment, so it can match zero or more directory levels instead of
		/// exactly one.
		/// </summary>
		private const char StarDir = '\f';									// '*/'	(Character is FF)
		#endregion

		#region -- Constants

		public const int MaxPath	= 260;
		public const int MaxDrive	= 3;
		public const int MaxDir		= 252;
		public const int MaxFileName= 252;
		public const int MaxExt		= 252;
		#endregion

		[DllImport("kernel32.dll", CharSet=CharSet.Auto)]
		static extern int GetShortPathName(
			[MarshalAs(UnmanagedType.LPTStr)]
			string path,
			[MarshalAs(UnmanagedType.LPTStr)]
			StringBuilder shortPath,
			int shortPathLength);

		[DllImport("kernel32.dll", CharSet=CharSet.Auto)]
		static extern int GetLongPathName(
			[MarshalAs(UnmanagedType.LPTStr)]
			string path,
			[MarshalAs(UnmanagedType.LPTStr)]
			StringBuilder longPath,
			int longPathLength);

		#region -- Constants + Readonly fields
		private const string LogicalDriveLetter 		= "LogicalDriveLetter";

		/// <summary>
		/// The directory separator caracter (Backslash)
		/// </summary>
		public static readonly string DirectorySeparator 		= Path.DirectorySeparatorChar.ToString();
		public static readonly string AltDirectorySeparator 	= Path.AltDirectorySeparatorChar.ToString();
		public static readonly string NetWorkDriveMarker		= DirectorySeparator + DirectorySeparator;

		/// <summary>
		/// The char representing the current directory
		/// </summary>
		static readonly char CurrentDirectoryChar				= '.';
		/// <summary>
		/// The string representing the current directory
		/// </summary>
		public static readonly string CurrentDirectory			= CurrentDirectoryChar + DirectorySeparator;

		// CHAR REPRESENTING DIRECTORY SEPARATOR CHARACTERS
		private static readonly char[] DirectorySeparatorChars	= new char[]{ Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
		private static readonly string DirectorySeparators 		= new string(DirectorySeparatorChars);
		// REGULAR EXPRESSIONS
		private static readonly string ReAny			= ".";					// REGEXP: any character
		/// <summary>
		/// Escaped so that the backslash separator is taken literally inside the character class.
		/// </summary>
		private static readonly string ReSep			= string.Format("[{0}]", Regex.Escape(DirectorySeparators));
																				// REGEXP: directory separator = '/' | '\'
		private static readonly string ReNoSep			= string.Format("[^{0}]", Regex.Escape(DirectorySeparators));
																				// REGEXP: any character except directory separators
		private static readonly string ReNoSepNoDot		= string.Format("[^\\.{0}]", Regex.Escape(DirectorySeparators));
																				// REGEXP: any character except dot or directory separators
		private static readonly string ReNoDot			= "[^\\.]";				// REGEXP: no dot
		private static Regex m_reTransformDir;									
		/// <summary>
		/// Matches a '*' segment followed by a separator, either at the start or after another
		/// separator; group 1 keeps that leading separator so the replacement can put it back.
		/// </summary>
		private static Regex ReTransformDir										// REGEXP: search for '*/' (and transforms them to special char)
		{
			get
			{
				if (m_reTransformDir == null)
					m_reTransformDir = new Regex(string.Format(@"(^|{0})\*{0}", ReSep), RegexOptions.Compiled);

				return m_reTransformDir;
			}
		}
		/// <summary>
		/// Keeps the matched leading separator (group 1) and puts the StarDir marker in place of
		/// "*" plus its separator.
		/// </summary>
		private static readonly string ReStarDirReplacePattern	= @"$1" + StarDir;
		
		#endregion

		/// <summary>
		/// Converts wildcards in path names to regular expression patterns.
		/// </summary>
		/// <remarks>
		/// Conventions: * : any characters, ? any 1 character.
		/// Example: dir?/*T*.b?
		/// In wildcard lists the wildcards can be separated by semicolons, e.g "islet.cpp;sour*;*pt
		/// </remarks>
		public static Regex Wildcard2Regex(string wc)
		{
			return Wildcard2Regex(wc, RegexOptions.None);
		}
		/// <summary>
		/// Converts wildcards in path names to regular expression patterns.
		/// </summary>
		/// <remarks>
		/// Conventions: * : any characters, ? any 1 character. 
		/// Example: dir?/*T*.b?
		/// In wildcard lists the wildcards can be separated by semicolons, e.g "islet.cpp;sour*;*pt
		/// </remarks>
		public static Regex Wildcard2Regex(string wildcardList, RegexOptions options)
		{StringBuilder reb			= new StringBuilder(wildcardList.Length); 
			// Both ';' and '|' separate patterns, so "a*;b*" and "a*|b*" give the same
			// alternation.
			string[] wcList			= Regex.Split(wildcardList, "[;|]");

			// With several patterns the alternatives are grouped so the trailing '$' of each stays
			// within its own branch.
			if (wcList.Length > 1) reb.Append("(?:");							// Put conditions within parentheses

			for (int iWc=0; iWc < wcList.Length; iWc++)
			{
				if (iWc > 0)  reb.Append('|');
																				// Split directory/filenames/extensions
				string wc				= wcList[iWc];
				// The split is on the last '.', so "*.tar.gz" gives file name "*.tar" and
				// extension ".gz".
				WcSplitPath(wc, out string dir, out string fileName, out string ext);
																				// %Note: ext. is split by '.' too!
				if (ext == ".*")		ext = DotStar.ToString();				// in '*.*', the extensions is ".*" and shouldn't match nullstrings.
				else if (ext == ".")	ext = DotNone.ToString();
																				// Build regular expressions for directories, filenames and extensions
				if (dir.Length == 0)
					reb.Append(string.Format("(?:^|{0})", ReSep));				// match .* or ''
				else 
				{
					// A directory part starting with '*' is anchored at the start of the input, so
					// it must cover the whole leading path.
					if (dir[0] == '*')
						reb.Append('^');

					dir				= ReTransformDir.Replace(dir, ReStarDirReplacePattern);
																				// Replace '*/' by '\f' for special treatment
					WcBuildPathElement(reb, dir, ReAny);
				}

				// With a bare '.' extension the file name may not contain a dot, so only names
				// without an extension match.
				if (ext == DotNone.ToString())
					WcBuildPathElement(reb, fileName, ReNoSepNoDot);			// When extension is '.', let filename aside any '.' caracter
				else
					WcBuildPathElement(reb, fileName, ReNoSep);

				WcBuildPathElement(reb, ext, ReNoDot);
				reb.Append("$");
			}

			if (wcList.Length > 1) reb.Append(")");

			// Matching is always case-insensitive and right-to-left, whatever the caller passed,
			// so the end-anchored file part is tried first.
			options |= RegexOptions.IgnoreCase|RegexOptions.RightToLeft;										// Make regex
			return new Regex(reb.ToString(), options);
		}

		private static void WcSplitPath(string wc, out string dir, out string fileRoot, out string extension)
		{
			// Index just past the last separator; 0 when the wildcard has no directory part.
			int extensionOffset		= wc.LastIndexOfAny(DirectorySeparatorChars) + 1;
			int fileRootOffset		= wc.LastIndexOf('.');
			// Without a dot in the file part the whole remainder is the file name and the extension is empty.
			if (fileRootOffset < extensionOffset) fileRootOffset = wc.Length;
			
			dir						= extensionOffset == 0 ? string.Empty : wc.Substring(0, extensionOffset);
			fileRoot				= wc.Substring(extensionOffset, fileRootOffset - extensionOffset);
			extension				= wc.Substring(fileRootOffset);
		}
		private static void WcBuildPathElement(StringBuilder reb, string pathElement, string rePathElementChar)
		{
			for (int iPe=0; iPe<pathElement.Length; iPe++)
			{
				char chWc			= pathElement[iPe];

				switch (chWc)		
				{					
					case '*':
						reb.Append(string.Format("({0}*)", rePathElementChar));
						break;

					case DotNone:
						// The format argument is not used here; this emits an optional literal
						// dot.
						reb.Append(string.Format(@"(?:\.|)", rePathElementChar));
						break;

					case DotStar:
						// ".*" becomes an optional dot followed by any non-dot characters, so
						// "*.*" also matches names without an extension.
						reb.Append(string.Format(@"(?:\.({0}*)|)", rePathElementChar));
						break;

					case StarDir:
						// Matches zero or more directory levels; only the backslash is emitted
						// here, so a forward slash cannot end a '*' directory segment in the
						// input.
						reb.Append(string.Format(@"(?:({0}*)\\|)", rePathElementChar));
						break;

					case '?':
						reb.Append(string.Format(@"({0})", rePathElementChar));
						break;

					default:
						// Any other character is escaped so that regex metacharacters in names
						// such as '+' or '(' match literally.
						reb.Append(Regex.Escape(new string(pathElement[iPe], 1))); 
						break;
				}
			}
		}

		/// <summary>
		/// returns the shortname version of the pathname
		/// </summary>
		/// <remarks>
		/// Example:
		/// '.\src' will return '.\src
		/// '.\src\smartpl\module\algebraic\geometric\Infs\' will return '.\src\smartpl~1\MODULE~1\ALGEBR~1\geometric\Infs\'
		/// '.\src\smartpl\module\algebraic\geometric\Infs\Geo2dInstanciator_axis.cpp' will return '.\src\smartpl~1\MODULE~1\ALGEBR~1\geometric\Infs\GEO2DI~2.cpp'
		/// </remarks>
		/// <param name="path"></param>
		/// <returns>the short path name</returns>
		public static string GetShortPath(string path)
		{
			try
			{
				// A first call with a null buffer returns the needed size, terminator included; 0
				// means failure (for example the path does not exist), and the input is then
				// returned unchanged.
				int length			= GetShortPathName(path, null, 0);

				if (length == 0)
					return path;

				StringBuilder sb	= new StringBuilder(length);
				// The second call fills the buffer sized by the first call.
				GetShortPathName(path, sb, sb.Capacity);

				return sb.ToString();
			}
			catch
			{
				return path;
			}
		}
		/// <summary>
		/// returns the longname version of the pathname
		/// </summary>
		/// <param name="path"></param>
		/// <returns>the long path name</returns>
		public static string GetLongPath(string path)
		{
			try
			{
				// Same two-call sizing pattern as GetShortPath; 0 returns the input unchanged.
				int length			= GetLongPathName(path, null, 0);

				if (length == 0)
					return path;

				StringBuilder sb	= new StringBuilder(length);
				GetLongPathName(path, sb, sb.Capacity);

				return sb.ToString();
			}
			catch
			{
				return path;
			}
		}
		
		/// <summary>
		/// Gets an assembly server path using its Guid
		/// </summary>
		/// <param name="clsid">the assembly Guid</param>
		/// <returns>The path</returns>
		public static string GetComServerPath(Guid clsid)
		{
			// A LocalServer32 registration, where present, wins over InprocServer32.
			string serverPath	= GetComLocalServerPath(clsid);

			if (serverPath == null)
				serverPath		= GetComInprocServerPath(clsid);

			return serverPath;
		}
		/// <summary>
		/// Gets an assembly server path using its type
		/// </summary>
		/// <param name="type">the assembly type</param>
		/// <returns>The path</returns>
		public static string GetComServerPath(Type type)
		{
			return GetComServerPath(Marshal.GenerateGuidForType(type));
		}
		/// <summary>
		/// Gets an assembly server path using its ProgId
		/// </summary>
		/// <param name="progId">the assembly pugId</param>
		/// <returns>The path</returns>
		public static string GetComServerPath(string progId)
		{
			// The class registered for the ProgId, found also where there is no COM (Mono); a
			// ProgId that is not registered has no server.
			Type type = Calbelia.ApplicationInterfacers.ComObjects.GetTypeFromProgID(progId);
			return (type != null) ? GetComServerPath(type) : null;
		}
		private static string GetComLocalServerPath(Guid clsid)
		{
			// Registry CLSID keys use the braced, uppercase form of the Guid.
			string key			= string.Format(@"CLSID\{{{0}}}\LocalServer32", clsid.ToString().ToUpper());

			using (RegistryKey cl = Registry.ClassesRoot.OpenSubKey(key))
			{
				if (cl == null) 
					return null;

				string value	= (string) cl.GetValue(string.Empty);
				// The default value may be quoted; the quotes are stripped so the result can be
				// used as a path.
				return value.TrimStart('"').TrimEnd('"');
			}
		}
		private static string GetComInprocServerPath(Guid clsid)
		{
			string key			= string.Format(@"CLSID\{{{0}}}\InprocServer32", clsid.ToString().ToUpper());
			using (RegistryKey cl = Registry.ClassesRoot.OpenSubKey(key))
			{
				if (cl == null) 
					return null;

				string value	= (string) cl.GetValue(string.Empty);
				value			= value.TrimStart('"').TrimEnd('"');

				// A managed class registered for COM names mscoree.dll as its server; the actual
				// assembly location is then read from the CodeBase value.
				if (value == "mscoree.dll")
				{
					value		= (string) cl.GetValue("CodeBase");
					value		= value?.TrimStart('"').TrimEnd('"');
				}
				return value;
			}
		}

		/// <summary>
		/// Return the location of the dll or exe containing the given assembly
		/// as an un-shortend path
		/// </summary>
		/// <param name="assembly"></param>
		/// <returns></returns>
		public static string GetLocalDirectory(Assembly assembly)
		{
			return ForceDirectory(Path.GetDirectoryName(assembly.Location));
		}
		/// <summary>
		/// Obsolete, Use 'Core.Environment.CurrentAssemblyDirectory' instead
		/// </summary>
		[Obsolete("Use 'Core.Environment.CurrentAssemblyDirectory' instead")]
		public static string LocalDirectory()
		{
			return LocalDirectory(Assembly.GetExecutingAssembly());			
		}
		/// <summary>
		/// Obsolete, Renamed to 'PathServices.GetLocalDirectory(Assembly)'
		/// </summary>
		[Obsolete("Renamed to 'PathServices.GetLocalDirectory(Assembly)'")]
		public static string LocalDirectory(Assembly assembly)
		{
			return GetLocalDirectory(assembly);
		}
		/// <summary>
		/// Obsolete, Use 'Calbelia.Core.Environment.CurrentProcessDirectory' instead
		/// </summary>
		[Obsolete("Use 'Calbelia.Core.Environment.CurrentProcessDirectory' instead")]
		public static string EntryAssemblyLocalDirectory
		{
			get
			{
				return Core.Environment.CurrentProcessDirectory;
			}
		}
		/// <summary>
		/// Obsolete, Use 'Calbelia.Core.Environment.CurrentProcessPath' instead
		/// </summary>
		[Obsolete("Use 'Calbelia.Core.Environment.CurrentProcessPath' instead")]
		public static string EntryAssemblyPath
		{
			get 
			{
				return Core.Environment.CurrentProcessPath;
			}
		}
		/// <summary>
		/// Compares 2 paths. The paths are short-path expanded before comparison.
		/// </summary>
		/// <returns>-1 if pathA less than pathB, 
		///           0 if equals
		///          +1 if pathA more than pathB)
		/// </returns>
		public static int Compare(string pathA, string pathB)
		{
																				// CULTUREINFO: not relevant
			return string.Compare(GetShortPath(pathA), GetShortPath(pathB), true, CultureInfo.InvariantCulture);
		}
		/// <summary>
		/// Compares the file names of 2 paths. The file names are not case sensitive.
		/// </summary>
		public static bool HasSameFileNames(string pathA, string pathB)
		{
																				// CULTUREINFO: not relevant
			return string.Compare(Path.GetFileName(GetShortPath(pathA)), Path.GetFileName(GetShortPath(pathB)), true, CultureInfo.InvariantCulture) == 0 
				|| string.Compare(Path.GetFileName(GetLongPath(pathA)), Path.GetFileName(GetLongPath(pathB)), true, CultureInfo.InvariantCulture) == 0;
		}
		/// <summary>
		/// Checks whether both pathA and pathB have the same root.
		/// </summary>
		public static bool HasSameRoot(string pathA, string pathB)
		{
																				// NOTE: Las we need not to use GetFullPath() as it need to be permissible 
																				// by permissions given by the security policy
			string longPathA		= pathA.ToLower();
			// Lowercasing gives a case-insensitive prefix test; there is no normalisation, so
			// "c:\a" and "c:/a" differ, and "c:\ab" counts as sharing the root "c:\a".
			string longPathB		= pathB.ToLower();

			return longPathA.Length <= longPathB.Length 
					? longPathB.StartsWith(longPathA) 
					: longPathA.StartsWith(longPathB);
		}
		/// <summary>
		/// Returns what pathA has more than pathB (if pathA and pathB are diffents).
		/// </summary>
		/// <remarks>
		/// Returns null if pathB is not a root in pathA
		/// Example:
		/// DifferencePath("c:\windows", "c:\") returns "windows"
		/// DifferencePath("c:/windows", "c:") returns "/windows"
		/// </remarks>
		public static string Diff(string pathA, string pathB)
		{
																				// NOTE: Las we need not to use GetFullPath() as it need to be permissible 
																				// by permissions given by the security policy
			string longPathA		= pathA.ToLower();
			// Only lowercased for the prefix test; the result is cut from the original pathA so
			// its casing is kept.
			string longPathB		= pathB.ToLower();
																				// If Main containts pathB ...
			bool rootFound			= longPathA.StartsWith(longPathB);
																				// ... we can return the path root difference.
			if (! rootFound)
				return null;

			int iEndOfRoot			= longPathB.Length;
			// Example: pathA "C:\Windows\", pathB "c:\" gives iEndOfRoot 3 and returns "Windows\".
			return pathA.Substring(iEndOfRoot, longPathA.Length - iEndOfRoot);
		}
		/// <summary>
		/// Check whether the <paramref name="path"/> contains the file <param name="extension"/>
		/// </summary>
		public static bool HasExtension(string path, string extension)
		{
			// CULTUREINFO: Not relevant
			return string.Compare(extension, Path.GetExtension(path), true, CultureInfo.InvariantCulture) == 0;
		}
		/// <summary>
		/// Forces a path to always end with the directory separator symbol,
		/// as well as preceeds it with a graphical root, if path was relative.
		/// </summary>
		/// <param name="path">the path to force</param>
		/// <returns>the directory</returns>
		public static string ForceDirectory(string path)
		{
			Require.IsNotNull(path, "path");

			// An empty path stands for the current directory, ".\".
			if (path.Length == 0) return CurrentDirectory;

			string pathRoot				= string.Empty;
			// Relative paths not already starting with '.' get a ".\" prefix; "src" becomes
			// ".\src\", while "..\x" is left unprefixed.
			if (path.Length == 0 || (Path.GetPathRoot(path).Length == 0 && ! path.StartsWith(CurrentDirectoryChar.ToString())))								
				pathRoot				= CurrentDirectory;

			return path.EndsWith(DirectorySeparator) 
				? pathRoot + path 
				: pathRoot + path + Path.DirectorySeparatorChar;
		}
		/// <summary>
		/// Makes an user-friendly directory name by suppressing special path pre/postfixes.
		/// </summary>
		/// <param name="path">the path to modify</param>
		/// <returns>the new user-friendly path</returns>
		/// <remarks>
		/// c:\				  -> c:\
		/// c:\blah\		  -> c:\blah
		/// \\computername\\C$\Blah -> \\computername\\C$\Blah
		/// </remarks>
		public static string MakeNiceDirectoryName(string path)
		{
			Require.IsNotNull(path, "path");
			Require.IsNotEmpty(path, "path");

			// UNC paths only lose trailing separators, so their leading "\\" is kept.
			if (path.StartsWith(NetWorkDriveMarker))
				return path.TrimEnd(Path.DirectorySeparatorChar);
			else
			if (path == Path.GetPathRoot(path))
				return path;

			string trimmedDirectory		= path.TrimEnd(Path.DirectorySeparatorChar);
			if (trimmedDirectory == CurrentDirectoryChar.ToString())
				return string.Empty;

			// A single element is returned as is; for longer paths a leading ".\" is removed, so
			// ".\src\lib\" becomes "src\lib". A rooted path keeps its root ("/home/x" on Linux).
			if (trimmedDirectory.IndexOf(Path.DirectorySeparatorChar) == -1 || Path.IsPathRooted(trimmedDirectory))
				return trimmedDirectory;
			else
				return (trimmedDirectory.StartsWith(CurrentDirectory) ? trimmedDirectory.Substring(CurrentDirectory.Length) : trimmedDirectory).TrimStart(Path.DirectorySeparatorChar);
		}
		/// <summary>
		/// Makes a smart directory name suitable for listing trees.
		/// </summary>
		/// <param name="path">The path to modify</param>
		/// <returns>the new modified path</returns>
		public static string MakeSmartDirectoryName(string path)
		{
			Require.IsNotNull(path, "path");
			Require.IsNotEmpty(path, "path");

			if (DirectoryServices.IsLogicalDriveRoot(path))
				return MakeSmartDriveRoot(path);
			else
				return MakeNiceDirectoryName(path);
		}
		/// <summary>
		/// Obtains full directory part from a path.
		/// Differs with Path.GetDirectoryName() because a ForceDirectory() is done
		/// </summary>
		/// <remarks>
		/// c:\				  -> c:\
		/// c:\blah\		  -> c:\blah
		/// c:\blah			  -> c:\
		/// \\computername\\C$\Blah -> \\computername\\C$\
		/// </remarks>
		public static string GetDirectoryName(string path)
		{
			Require.IsNotNull(path, "path");
			Require.IsNotEmpty(path, "path");

			if (path.StartsWith(NetWorkDriveMarker))
			{
				string directoryName	= MakeNiceDirectoryName(path);
				int idx					= directoryName.LastIndexOf(Path.DirectorySeparatorChar);
				// Keeps everything up to and including the last separator, so "\\host\share\dir\"
				// becomes "\\host\share\".
				return directoryName.Remove(idx + 1, directoryName.Length - idx - 1);				
			}
			else
				return ForceDirectory(Path.GetDirectoryName(path));
		}
		/// <summary>
		/// Matches a drive in the parenthesised form, for example "(c:)", and captures "c:" under
		/// the named group.
		/// </summary>
		const string SmartLogicalRootRegex	= @"\((?<" + LogicalDriveLetter + @">\w\:)\)";
		
		/// <summary>
		/// Checks whether nicePath is valid.
		/// </summary>
		/// <remarks>
		/// Follows regular expression: \(\w\:\)
		/// </remarks>
		public static bool IsSmartLogicalDriveRoot(string path)
		{
			Require.IsNotNull(path, "path");
			Require.IsNotEmpty(path, "path");

			Match match					= Regex.Match(path, SmartLogicalRootRegex);
			return match.Success;
		}
		/// <summary>
		/// Enclose path into parenthesis and suppress trailing separator character
		/// </summary>
		/// <param name="path">The path to modify</param>
		/// <returns>The path in the form (c:)</returns>
		public static string MakeSmartDriveRoot(string path)
		{
			Require.IsTrue(DirectoryServices.IsLogicalDriveRoot(path), string.Format("Path '{0}' is not a valid drive root path", path), typeof(ArgumentException));

			// Example: "c:\" becomes "(c:)".
			return string.Format(@"({0})", path.TrimEnd(Path.DirectorySeparatorChar));
		}
		/// <summary>
		/// Forces a nice drive root into a real drive root (suppressing parentheses and adding last separator )
		/// </summary>
		/// <remarks>
		/// (c:) => c:/
		/// </remarks>
		public static string ForceLogicalDriveRoot(string path)
		{
			Require.IsTrue(IsSmartLogicalDriveRoot(path), string.Format("Path '{0}' is not a valid nice drive root", path), typeof(ArgumentException));

			Match match					= Regex.Match(path, SmartLogicalRootRegex, RegexOptions.Compiled);
			// Example: "(d:)" becomes "d:\".
			return match.Groups[LogicalDriveLetter].Value + Path.DirectorySeparatorChar;
		}
		/// <summary>
		/// '|' is left out on purpose: it is used in menu lookup, so names containing it must be
		/// kept to a minimum.
		/// </summary>
		private static char[] m_customInvalidChars = {'/', '\\', ':', '*', '?'};		// %NOTE: DOES NOT CONTAIN '|' TO MAKE FILENAMES WITH THIS CHARACTER A MINIMUM:
																						// '|' is used in Menu lookup
		/// <summary>
		/// Obtains the custom invalid chars for file names or directory names on calbelia or media conversion
		/// </summary>
		public static char[] CustomInvalidChars					
		{
			get
			{
				return m_customInvalidChars;
			}
		}
		/// <summary>
		/// Makes a file/directory valid by replacing not valid char with replacingChar
		/// </summary>
		/// <remarks>
		/// For media conversion/calbelia files/directories 
		/// </remarks>
		public static void MakeValidFileName (ref string fileName, char replacingChar)
		{
			ArrayList invalidChar		= new ArrayList(Path.InvalidPathChars);
			invalidChar.AddRange(CustomInvalidChars);
		
			// Leading spaces are removed first, because directories whose names start with a space
			// could not be renamed or deleted under Windows XP.
			fileName					= fileName.TrimStart(' ');	// all spaces at begining must be remove, bug under Windows XP : unable to delete unable to rename directory or unable to rename directory

			foreach(char c in invalidChar)
				fileName				= fileName.Replace(c, replacingChar);
		}
		/// <summary>
		/// Makes a file/directory valid by replacing not valid char with replacingChar
		/// </summary>
		/// <remarks>
		/// For media conversion/calbelia files/directories 
		/// </remarks>
		public static string MakeValidFileName(string fileName, char replacingChar)
		{
			string name					= fileName;
			MakeValidFileName(ref name, replacingChar);
			return name;
		}
		/// <summary>
		/// Gets the invalid chars for a path.
		/// </summary>
		/// <remarks>
		/// Path.InvalidPathChars does not contain '|' for backward compatibitlity. 
		/// Hence, every code may consider '|' as a valid char while Calbelia.Core not.
		/// </remarks>
		public static char[] InvalidCharsInName
		{
			get
			{
				// Sized for the worst case of no overlap; the unused tail is cut off below.
				char[] piInvalid	= new char[Path.InvalidPathChars.Length + CustomInvalidChars.Length];			

				int iPi				= 0;
				for (; iPi < CustomInvalidChars.Length; iPi++)
					piInvalid[iPi]	= CustomInvalidChars[iPi];

				for (int iPath=0; iPath < Path.InvalidPathChars.Length; iPath++)
				{
					bool bFind		= false;
					for (int iCustom=0; iCustom<CustomInvalidChars.Length; iCustom++)
						bFind		= CustomInvalidChars[iCustom].CompareTo(Path.InvalidPathChars[iPath]) == 0;

					if (!bFind)
						piInvalid[iPi++] = Path.InvalidPathChars[iPath];
				}

				// Copied into an exact-size array so that no unused '\0' slots are returned.
				char[] piCleanedInvalid = new char[iPi];
				for (int i=0; i<piCleanedInvalid.Length; i++)
					piCleanedInvalid[i] = piInvalid[i];

				return piCleanedInvalid;
			}
		}
		/// <summary>
		/// Checks whether name is a valid Calbelia web/media conversion/calbelia file/directory name.
		/// </summary>
		/// <remarks>
		/// Platform independent.
		/// </remarks>
		public static bool IsNameValid(string name)
		{
			if (IsNameTooLong(name))
				return false;

			if (NameStartsWithBlank(name))
				return false;

			if (NameEndsWithColon(name))
				return false;

			if (NameContainsInvalidChars(name))
				return false;

			return true;
		}
		/// <summary>
		/// Checks whether name is too long to be valid on any platform.
		/// </summary>
		public static bool IsNameTooLong(string name)
		{
			// The limit is MaxFileName (252) characters.
			return name.Length > MaxFileName;
		}
		/// <summary>
		/// Checks whether name starts with a blank
		/// </summary>
		public static bool NameStartsWithBlank(string name)
		{
			return name.StartsWith(" ");
		}
		/// <summary>
		/// Checks whether name ends with a colon (need to check this one 'cause of Windows Explorer 
		/// that automatically add a colon when renaming a directory supplied of an extension and the cursor is on the extension.
		/// </summary>
		public static bool NameEndsWithColon(string name)
		{
			// The test is on a trailing '.', which is what the name-ending check here rejects.
			return name.EndsWith(".");
		}
		/// <summary>
		/// Checks whether name contains invalid chars.
		/// </summary>
		public static bool NameContainsInvalidChars(string name)
		{
			foreach (char ch in InvalidCharsInName)
			{
				if (name.IndexOf(ch) != -1)
					return true;
			}
			return false;
		}
		/// <summary>
		/// Splits a directory info ressource in its element directories
		/// </summary>
		/// <example>
		/// "c:\\a\\b\\c" returns an string array containing {"c:\\", "a\\", "b\\", "c\\"}
		/// </example>
		public static string[] SplitDirectory(string directory)
		{
			// Trailing separators are trimmed first so no empty last element appears; an empty
			// input gives one element "\".
			string[] elements			= directory.TrimEnd(Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar);

			for (int iElement=0; iElement < elements.Length; iElement++)
				elements[iElement]		= elements[iElement] + Path.DirectorySeparatorChar;

			return elements;
		}
		/// <summary>
		/// Splits a path into its elements (paths relative to path)
		/// </summary>
		/// <param name="path">path to split</param>
		/// <param name="root">path root</param>
		/// <param name="directory">The path to the file, without file name.</param>
		/// <param name="fileName">The file name (without path)</param>
		/// <example>
		/// "c:\\Moments\\Extract.cpp" returns, root = "c:\\", directory = "Moments\\" and fileName = "Extract.cpp"
		/// </example>
		/// <remarks>
		/// This method is platform dependent.
		/// If path is empty, strings output are empty.
		/// </remarks>
		public static void Split(string path, out string root, out string directory, out string fileName)
		{
			if (path.Length == 0)
				root			= directory = fileName = string.Empty;
			else
			{
				root			= Path.GetPathRoot		(path);
				directory		= Path.GetDirectoryName	(path);
				// For a root such as "c:\" the directory name is null and the root is used; for a
				// bare file name it is empty and no separator is added.
				if (directory == null)
					directory	= root;
				else if (directory.Length > 0)
					directory	= directory + Path.DirectorySeparatorChar;
				fileName		= path.Substring		(directory.Length);

				// The root is removed so the directory part is relative to it.
				if (root.Length > 0)
					directory	= directory.Substring(root.Length);
			}
		}
		/// <summary>
		/// Returns the folder level between 2 folders.
		/// </summary>
		/// <remarks>
		/// eg.
		/// "c:\moments\code" is the level 0 of the folder "c:\moments\code"
		/// "c:\moments\code\Calbelia.Core" is the level 1 of the folder "c:\moments\code"
		/// "c:\moments\code\Calbelia.Core\Calbelia.Core.Configuration" is the level 2 of the folder "c:\moments\code
		/// ++ In this folder, Calbelia.* folders are the level one contained by the "..\code" folder.
		///    Their brothers top children are the level two. 
		///    "Calbelia.Core\Calbelia.Core.Configuration" is the level 2 of the "Calbelia" folder.
		/// </remarks>
		public static int FolderLevel(string folderName, string superFolderName)
		{
			Require.IsNotNull		(folderName,		"folderName");
			Require.IsNotEmpty		(folderName,		"folderName");
			Require.IsNotNull		(superFolderName,	"superFolderName");
			Require.IsNotEmpty		(superFolderName,	"superFolderName");

			// Both sides are forced to directory form so that a trailing separator on either one
			// does not change the result; -1 means the folder is not under superFolderName.
			string	relativePath	= Diff(ForceDirectory(folderName), ForceDirectory(superFolderName));

			return	relativePath == null 
				? -1 
				: relativePath == string.Empty 
					? 0 
					: SplitDirectory(relativePath).Length;
		}
		/// <summary>
		/// Returns the relative folder of the child folder from parentFolder. Reversed of Diff
		/// </summary>
		public static string RelativePath(string parentPath, string childPath)
		{
			Require.IsNotEmpty		(parentPath, "parentPath");
			Require.IsNotEmpty		(childPath,  "childPath");

			// The arguments are swapped relative to Diff: the child is the longer path.
			return Diff(ForceDirectory(childPath), ForceDirectory(parentPath));
		}
	}
}
