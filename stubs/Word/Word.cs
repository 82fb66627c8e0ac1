// Stand-in for Microsoft Word's automation server (ProgID "Word.Application"): only the members
// Calbelia's MicrosoftWord interfacer calls. Every document is written as plain text (text, page breaks
// as "--- page break ---", pictures as "[picture: name, N bytes]") to WordStandIn/DocumentN.txt
// under the temp folder while it is open, and to the path given to SaveAs.
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;

namespace Calbelia.Stubs.Word
{
	[ComVisible( true ), ProgId( "Word.Application" ), Guid( "000209FF-0000-4B30-A977-D214852036FF" )]
	public class Application
	{
		private readonly Documents m_documents;
		private readonly Selection m_selection;

		public Application()
		{
			m_documents = new Documents( this );
			m_selection = new Selection( this );
		}

		public bool Visible { get; set; }

		public Documents Documents { get { return m_documents; } }

		public Selection Selection { get { return m_selection; } }

		internal Document ActiveDocument { get; set; }

		/// <summary>
		/// SaveChanges and the other arguments are ignored and no document is closed or saved; Word
		/// itself saves, discards or asks about unsaved documents as SaveChanges directs.
		/// </summary>
		public void Quit( object SaveChanges = null, object OriginalFormat = null, object RouteDocument = null )
		{
			ActiveDocument = null;
		}
	}

	public class Documents
	{
		private static int s_count;
		private readonly Application m_application;

		internal Documents( Application application )
		{
			m_application = application;
		}

		/// <summary>
		/// Template, NewTemplate, DocumentType and Visible are ignored and every new document
		/// starts empty, unlike Word, which builds the document from the given template.
		/// </summary>
		public Document Add( object Template = null, object NewTemplate = null, object DocumentType = null, object Visible = null )
		{
			Document document = new Document( "Document" + ( ++s_count ) );
			m_application.ActiveDocument = document;
			document.Write();
			return document;
		}
	}

	public class Document
	{
		private readonly StringBuilder m_content = new StringBuilder();
		private readonly string m_path;

		internal Document( string name )
		{
			string folder = Path.Combine( Path.GetTempPath(), "WordStandIn" );
			Directory.CreateDirectory( folder );
			m_path = Path.Combine( folder, name + ".txt" );
		}

		internal void Append( string text )
		{
			m_content.Append( text );
			Write();
		}

		internal void Write()
		{
			File.WriteAllText( m_path, m_content.ToString() );
		}

		public void SaveAs( object FileName, object FileFormat = null, object LockComments = null, object Password = null,
			object AddToRecentFiles = null, object WritePassword = null, object ReadOnlyRecommended = null,
			object EmbedTrueTypeFonts = null, object SaveNativePictureFormat = null, object SaveFormsData = null,
			object SaveAsAOCELetter = null )
		{
			File.WriteAllText( (string)FileName, m_content.ToString() );
		}
	}

	public class Selection
	{
		private readonly Application m_application;
		private readonly InlineShapes m_inlineShapes;

		internal Selection( Application application )
		{
			m_application = application;
			m_inlineShapes = new InlineShapes( application );
		}

		public InlineShapes InlineShapes { get { return m_inlineShapes; } }

		public void InsertAfter( string Text )
		{
			m_application.ActiveDocument.Append( Text );
		}

		/// <summary>Moves the insertion point; text is always appended here.</summary>
		public void SetRange( int Start, int End )
		{
		}

		public void InsertBreak( object Type = null )
		{
			m_application.ActiveDocument.Append( Environment.NewLine + "--- page break ---" + Environment.NewLine );
		}
	}

	public class InlineShapes
	{
		private readonly Application m_application;

		internal InlineShapes( Application application )
		{
			m_application = application;
		}

		/// <summary>The picture is read now (the caller deletes its file afterwards).</summary>
		public object AddPicture( string FileName, object LinkToFile = null, object SaveWithDocument = null, object Range = null )
		{
			byte[] picture = File.ReadAllBytes( FileName );
			m_application.ActiveDocument.Append( string.Format( "[picture: {0}, {1} bytes]", Path.GetFileName( FileName ), picture.Length ) + Environment.NewLine );
			// Returns null, where Word returns the new InlineShape.
			return null;
		}
	}

	/// <summary>Registers Word.Application the way the interfacer checks for it (HKCR\Word.Application\CLSID,
	/// CurVer) and the way a managed COM class is found (HKCR\CLSID\{clsid}\InprocServer32). Run with installutil.</summary>
	[RunInstaller( true )]
	public class WordInstaller : Installer
	{
		public override void Install( IDictionary stateSaver )
		{
			base.Install( stateSaver );
			Register( typeof( Application ), "Word.Application", "Word.Application.11" );
		}

		public override void Uninstall( IDictionary savedState )
		{
			base.Uninstall( savedState );
			Registry.ClassesRoot.DeleteSubKeyTree( "Word.Application", false );
			Registry.ClassesRoot.DeleteSubKeyTree( @"CLSID\{" + typeof( Application ).GUID.ToString().ToUpper() + "}", false );
		}

		internal static void Register( Type type, string progId, string curVer )
		{
			string clsid = "{" + type.GUID.ToString().ToUpper() + "}";
			using( RegistryKey key = Registry.ClassesRoot.CreateSubKey( progId + @"\CLSID" ) )
			{
				key.SetValue( string.Empty, clsid );
			}
			using( RegistryKey key = Registry.ClassesRoot.CreateSubKey( progId + @"\CurVer" ) )
			{
				key.SetValue( string.Empty, curVer );
			}
			using( RegistryKey key = Registry.ClassesRoot.CreateSubKey( @"CLSID\" + clsid + @"\InprocServer32" ) )
			{
				key.SetValue( "Class", type.FullName );
				key.SetValue( "Assembly", type.Assembly.FullName );
				key.SetValue( "CodeBase", type.Assembly.Location );
			}
		}
	}
}
