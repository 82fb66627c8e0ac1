using System;
using System.Reflection;
using System.Runtime.InteropServices;

using Microsoft.Win32;

namespace Calbelia.ApplicationInterfacers
{
	/// <summary>
	/// ProgID lookup and release of the automation objects the interfacers drive. Where there is
	/// no COM (Mono), a ProgID finds the managed class registered for it: a loaded class carrying
	/// that [ProgId], or the class named under HKCR\CLSID\{clsid}\InprocServer32 ("Class",
	/// "CodeBase"), the way a managed COM class is registered.
	/// </summary>
	internal sealed class ComObjects
	{
		private ComObjects()
		{
		}

		/// <summary>
		/// The type registered for progId, or null when none is (as Type.GetTypeFromProgID).
		/// </summary>
		public static Type GetTypeFromProgID( string progId )
		{
			try
			{
				Type type = Type.GetTypeFromProgID( progId );
				if( type != null )
				{
					return type;
				}
			}
			catch( NotImplementedException )
			{
			}
			catch( NotSupportedException )
			{
			}

			foreach( Assembly assembly in AppDomain.CurrentDomain.GetAssemblies() )
			{
				Type type = FindProgId( assembly, progId );
				if( type != null )
				{
					return type;
				}
			}

			using( RegistryKey clsidKey = Registry.ClassesRoot.OpenSubKey( progId + @"\CLSID" ) )
			{
				string clsid = ( clsidKey != null ) ? clsidKey.GetValue( string.Empty ) as string : null;
				if( clsid == null )
				{
					return null;
				}
				using( RegistryKey serverKey = Registry.ClassesRoot.OpenSubKey( @"CLSID\" + clsid + @"\InprocServer32" ) )
				{
					string className = ( serverKey != null ) ? serverKey.GetValue( "Class" ) as string : null;
					string codeBase = ( serverKey != null ) ? serverKey.GetValue( "CodeBase" ) as string : null;
					if( className == null || codeBase == null )
					{
						return null;
					}
					return Assembly.LoadFrom( codeBase ).GetType( className, false );
				}
			}
		}

		/// <summary>
		/// Releases a COM object; a managed object is simply let go.
		/// </summary>
		public static int ReleaseComObject( object o )
		{
			if( o != null && Marshal.IsComObject( o ) )
			{
				return Marshal.ReleaseComObject( o );
			}
			return 0;
		}

		private static Type FindProgId( Assembly assembly, string progId )
		{
			Type[] types;
			try
			{
				types = assembly.GetExportedTypes();
			}
			catch( Exception )
			{
				return null;
			}
			foreach( Type type in types )
			{
				object[] attributes = type.GetCustomAttributes( typeof( ProgIdAttribute ), false );
				if( attributes.Length > 0 && string.Compare( ( (ProgIdAttribute)attributes[0] ).Value, progId, true ) == 0 )
				{
					return type;
				}
			}
			return null;
		}
	}
}
