using System;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Security;
using System.Security.Permissions;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

using Microsoft.Win32;

using Calbelia.Diagnostics;
using Calbelia.Diagnostics.Log;
using Calbelia.IO;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.ApplicationInterfacers
{
	/// <summary>
	/// Provides a mechanism to create notes from images with the PostItNotes application
	/// </summary>
	public class PostItNotes : IPostItNotes
	{
		#region constants

		/// <summary>
		/// The index counts as installed only when this key exists under HKEY_CLASSES_ROOT, which
		/// merges machine-wide and per-user class registrations.
		/// </summary>
		const string ClassIdKeyPath				= @"PSN2Note.MakeANote\CLSID\";
		const string ApplicationProgId			= "PSN2Note.MakeANote";

		#endregion
	
		#region variables

		const string InprocServerDllPathKeyPath	= @"CLSID\{11944A40-6CE5-11d1-9004-0020AF6DCD1D}\InprocServer32\";
		/// <summary>
		/// Written in the same four-part form that Version builds, so the two can be compared.
		/// </summary>
		const string OldestVersionSupportingVectorialFormat	= "2.1.1.1066";

		const string MakeNoteMethodName			= "MakeNote";

		#endregion

		/// <summary>
		/// Instanciates the Application
		/// </summary>
		public static IApplicationWrapper Create()
		{
			// The first call stores the wrapper, so every later call returns that same instance.
			if ( m_applicationWrapper == null )
			{
				m_applicationWrapper = new PostItNotes();
			}
			return m_applicationWrapper;
		}
		private static IApplicationWrapper m_applicationWrapper;

		/// <summary>
		/// Initializes a new instance of the Calbelia.ApplicationInterfacers.PostItNotes class
		/// </summary>
		public PostItNotes()
		{
		}

		#region implements IApplicationWrapper
		/// <summary>
		/// Indicates the application name
		/// </summary>
		public ApplicationName ApplicationName
		{
			get { return ApplicationName.PostItNotes; }
		}
		#endregion

		#region implements IPostItNotes
		/// <summary>
		/// Indicates if the Post-It Notes application is installed on the system
		/// </summary>
		bool IPostItNotes.IsInstalled
		{
			get { return IsInstalled; }
		}
		#endregion

		/// <summary>
		/// Indicates if the Post-It Notes application is installed on the system
		/// </summary>
		public static bool IsInstalled
		{
			get 
			{ 
				using(RegistryKey rk = Registry.ClassesRoot.OpenSubKey(ClassIdKeyPath))
				{
					return ( rk != null );
				}
			}
		}

		/// <summary>
		/// Indicates the version of the application
		/// </summary>
		public FileVersion Version
		{
			get 
			{ 
				// The version is only read when the registration exists; the check runs before any
				// registry or file access.
				Calbelia.Diagnostics.DesignByContract.Require.IsTrue( IsInstalled );
				
				string applicationFilePath;

				using(RegistryKey rk = Registry.ClassesRoot.OpenSubKey(InprocServerDllPathKeyPath))
				{
					// The unnamed default value of InprocServer32 holds the path of the registered
					// server file; the version comes from that file.
					applicationFilePath = ( rk == null ) ? string.Empty : rk.GetValue( string.Empty, string.Empty ) as string;
					FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo( applicationFilePath );

					// Example: product parts 2, 1, 1 and 1066 give "2.1.1.1066", which equals the
					// oldest version supporting vectorial format.
					return new FileVersion(string.Format( "{0}.{1}.{2}.{3}",
													versionInfo.ProductMajorPart,
													versionInfo.ProductMinorPart,
													versionInfo.ProductBuildPart,
													versionInfo.ProductPrivatePart ) );
				}
			}
		}

		/// <summary>
		/// Indicates if the application supports vectorial format
		/// </summary>
		public bool SupportsVectorialFormat
		{
			get 
			{ 
				FileVersion oldestVersionSupportingVectorialFormat = new FileVersion( OldestVersionSupportingVectorialFormat );
				// Version is read again on every call, so each check queries the registry and the
				// server file.
				return ( this.Version >= oldestVersionSupportingVectorialFormat );
			}
		}

		/// <summary>
		/// Creates a PostIt based on the specified image file in the specified format
		/// </summary>
		/// <param name="filePath">path of the image file</param>
		/// <param name="format">image format</param>
		public void CreateNoteFromImageFile( string filePath, ImageFormat format )
		{
			Calbelia.Diagnostics.DesignByContract.Require.IsTrue( IsInstalled );

			object objInstance	= Activator.CreateInstance( ComObjects.GetTypeFromProgID( ApplicationProgId ) );

			// EMF files go through the -i switch and every other format through -g. The quotes
			// keep a path with spaces as one argument.
			if ( format == ImageFormat.Emf )
			{
				MakeNote( new object[] {"-i\"" + filePath + "\""} );
			}
			else
			{
				MakeNote( new object[] {"-g\"" + filePath + "\""} );
			}
			
			ComObjects.ReleaseComObject( objInstance );
			System.GC.Collect(System.GC.MaxGeneration);
		}

		/// <summary>
		/// Creates a PostIt based on the specified text
		/// </summary>
		/// <param name="text">text</param>
		public void CreateTextNote( string text )
		{
			Calbelia.Diagnostics.DesignByContract.Require.IsTrue( IsInstalled );

			// An empty text is passed as the argument itself. Any other text is written to a
			// temporary file, because the -t switch takes a file path.
			if ( text == string.Empty )
			{
				MakeNote( new object[] {text} );
			}
			else
			{
				// GetTempFileName creates an empty file with a unique name, which the writer below
				// overwrites.
				string textFilePath = Path.GetTempFileName();

				using ( StreamWriter tempTextNoteFile = new StreamWriter( textFilePath ) )
				{
					tempTextNoteFile.WriteLine( text );
				}
				string parameter = "-t\"" + textFilePath + "\"";
				MakeNote( new object[] {parameter} );

				// The file is deleted only after MakeNote has returned.
				File.Delete( textFilePath );
			}
		}

		/// <summary>
		/// Creates a PostIt using the specified arguments
		/// </summary>
		/// <param name="args">arguments passed to the application</param>
		public void MakeNote( object[] args )
		{
			Calbelia.Diagnostics.DesignByContract.Require.IsTrue( IsInstalled );

			// Each call binds late through the ProgID to a new COM instance. MakeNote is invoked
			// by name, so args must match what that COM method accepts.
			object objInstance	= Activator.CreateInstance( ComObjects.GetTypeFromProgID( ApplicationProgId ) );

			objInstance.GetType().InvokeMember(	MakeNoteMethodName,
				BindingFlags.InvokeMethod,
				null,
				objInstance,
				args );

			// Releasing the COM wrapper and then forcing a full collection frees the COM object
			// now rather than at a later finalization.
			ComObjects.ReleaseComObject( objInstance );
			System.GC.Collect(System.GC.MaxGeneration);
		}
	}
}
