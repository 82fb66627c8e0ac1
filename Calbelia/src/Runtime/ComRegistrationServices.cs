/*
 * Tries the platform RegistrationServices first and falls back to writing registry keys itself
 * only when the platform throws NotImplementedException; any other exception propagates. The
 * fallback selects exported concrete classes that have a public parameterless constructor and a
 * Guid attribute. For each one it writes a ProgID key pointing at the CLSID, plus a CLSID key with
 * ProgId and InprocServer32 subkeys. Unregistering deletes the same two key trees for each class.
 * Both fallbacks return true only if at least one class was found.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Calbelia.Runtime
{
	/// <summary>
	/// RegistrationServices where there is no COM registration (Mono, whose RegisterAssembly is not
	/// implemented): the assembly's COM classes (public, creatable, with a [Guid]) are written to
	/// HKCR the way regasm writes them (ProgID\CLSID and CLSID\{clsid}\InprocServer32 with Class,
	/// Assembly and CodeBase), so a host finds the managed class from its ProgID.
	/// </summary>
	public class ComRegistrationServices : RegistrationServices
	{
		public override bool RegisterAssembly( Assembly assembly, AssemblyRegistrationFlags flags )
		{
			try
			{
				return base.RegisterAssembly( assembly, flags );
			}
			catch ( NotImplementedException )
			{
			}

			bool registered = false;
			foreach ( Type type in ComClasses( assembly ) )
			{
				// The GUID is uppercased and wrapped in braces, the same form UnregisterAssembly
				// rebuilds when it deletes the key.
				string clsid = "{" + type.GUID.ToString().ToUpper() + "}";
				string progId = ProgId( type );
				using ( RegistryKey key = Registry.ClassesRoot.CreateSubKey( progId ) )
				{
					key.SetValue( string.Empty, type.FullName );
				}
				using ( RegistryKey key = Registry.ClassesRoot.CreateSubKey( progId + @"\CLSID" ) )
				{
					key.SetValue( string.Empty, clsid );
				}
				using ( RegistryKey key = Registry.ClassesRoot.CreateSubKey( @"CLSID\" + clsid ) )
				{
					key.SetValue( string.Empty, type.FullName );
				}
				using ( RegistryKey key = Registry.ClassesRoot.CreateSubKey( @"CLSID\" + clsid + @"\ProgId" ) )
				{
					key.SetValue( string.Empty, progId );
				}
				using ( RegistryKey key = Registry.ClassesRoot.CreateSubKey( @"CLSID\" + clsid + @"\InprocServer32" ) )
				{
					// mscoree.dll is the CLR's loader shim, and the Class and Assembly values tell
					// it which managed type to create. ThreadingModel "Both" allows creation in
					// any apartment.
					key.SetValue( string.Empty, "mscoree.dll" );
					key.SetValue( "ThreadingModel", "Both" );
					key.SetValue( "Class", type.FullName );
					key.SetValue( "Assembly", assembly.FullName );
					if ( ( flags & AssemblyRegistrationFlags.SetCodeBase ) != 0 )
					{
						key.SetValue( "CodeBase", assembly.Location );
					}
				}
				registered = true;
			}
			return registered;
		}

		public override bool UnregisterAssembly( Assembly assembly )
		{
			try
			{
				return base.UnregisterAssembly( assembly );
			}
			catch ( NotImplementedException )
			{
			}

			bool unregistered = false;
			foreach ( Type type in ComClasses( assembly ) )
			{
				// The false argument makes a missing key tree no error, so unregistering a class
				// that was never registered goes through.
				Registry.ClassesRoot.DeleteSubKeyTree( ProgId( type ), false );
				Registry.ClassesRoot.DeleteSubKeyTree( @"CLSID\{" + type.GUID.ToString().ToUpper() + "}", false );
				unregistered = true;
			}
			return unregistered;
		}

		private static Type[] ComClasses( Assembly assembly )
		{
			System.Collections.ArrayList types = new System.Collections.ArrayList();
			foreach ( Type type in assembly.GetExportedTypes() )
			{
				if ( type.IsClass && !type.IsAbstract && type.GetConstructor( Type.EmptyTypes ) != null
					&& type.IsDefined( typeof( GuidAttribute ), false ) )
				{
					types.Add( type );
				}
			}
			return (Type[])types.ToArray( typeof( Type ) );
		}

		private static string ProgId( Type type )
		{
			object[] attributes = type.GetCustomAttributes( typeof( ProgIdAttribute ), false );
			// Only the first ProgId attribute is read. Without one, the full type name is used as
			// the ProgID, for example "Calbelia.Runtime.SomeClass".
			return attributes.Length > 0 ? ( (ProgIdAttribute)attributes[0] ).Value : type.FullName;
		}
	}
}
