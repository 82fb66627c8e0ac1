using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using Calbelia.Diagnostics;
using Calbelia.Diagnostics.Log;
using Calbelia.Resources;
using Calbelia.Resources.Core;

namespace Calbelia.Pen
{
	/// <summary>
	/// Summary description for Resources.
	/// </summary>
	public class Resources
	{
		/// <summary>
		/// Every property below reads through this single stack, so after Close disposes it no
		/// lookup can be served again in this process.
		/// </summary>
		private static ResourceStacks m_stacks;

		/// <summary>
		/// The static constructor runs on first touch of any member, so the brand table is already
		/// on top before the first lookup; pushing it later would leave earlier lookups on the
		/// unbranded table.
		/// </summary>
		static Resources()
		{
			// define resource stack
			m_stacks = new ResourceStacks(Assembly.GetExecutingAssembly(), true);
			
			// Use main branded RTB icons
			m_stacks.Push(Configuration.Brand);
		}

		/// <summary>
		/// Disposes the resources.
		/// </summary>
		public static void Close()
		{
			// Disposes the shared stack for the whole process; call it only at shutdown, since the
			// static constructor never runs a second time to rebuild it.
			m_stacks.Dispose();
		}

		/// <summary>
		/// To manage all resource tables.
		/// </summary>
		public static ResourceStacks Manager {get {return m_stacks;}}

		/// <summary>
		/// All resources, including base.
		/// </summary>
		public static IResourceTable All {get {return m_stacks;}}

		/// <summary>
		/// Utilities resources.
		/// </summary>
		public static IResourceTable Utils {get {return m_stacks[m_stacks.Count - 1];}}

		/// <summary>
		/// Base resources.
		/// </summary>
		public static IResourceTable Base {get {return m_stacks[m_stacks.Count - 1].BaseTable;}}

		/// <summary>
		/// PenFile filter.
		/// </summary>
		public static string PenFileFilter
		{
			get
			{
				// The format string gets four arguments, all the same wildcard, so the resource
				// text may use placeholders {0} to {3}; a higher placeholder throws a
				// FormatException here.
				return string.Format(Base.GetString("PenDocumentFileFilter"), new object[] { PenFileWildCard,PenFileWildCard,PenFileWildCard,PenFileWildCard});
			}
		}

		/// <summary>
		/// PenFile Wild Card.
		/// </summary>
		public static string PenFileWildCard
		{
			get
			{
                // Built from the constant, so the wildcard is "*.pen" and the filter always
                // follows PenFileExtension.
                return "*" + PenFileExtension;
			}
		}

		/// <summary>
		/// PenFileExtension.
		/// </summary>
        public const string PenFileExtension = ".pen";


		/// <summary>
		/// MyDocuments
		/// </summary>
		public static string MyIoDocuments
		{
			get
			{
				// Reads through All, the whole stack, so a pushed table can override this string;
				// the Base lookups below skip the pushed tables.
				return All.GetString("MyIoDocuments");
			}
		}


		/// <summary>
		/// Default Post it file name.
		/// </summary>
		public static string PostItFileName
		{
			get
			{
				return All.GetString("FileNamePostIt");
			}
		}


		/// <summary>
		/// Default form file name.
		/// </summary>
		public static string FormFileName
		{
			get
			{
				return All.GetString("FileNameForm");
			}
		}
		

		/// <summary>
		/// Default training file name.
		/// </summary>
		public static string TrainingFileName
		{
			get
			{
				return All.GetString("FileNameTraining");
			}
		}
		
		/// <summary>
		/// Backup filename.
		/// </summary>
		public static string BackupName
		{
			get
			{
				return All.GetString("BackupName");
			}
		}

		/// <summary>
		/// Get the name of the sample file that is always in the pen.
		/// </summary>
		public static string StringSampleFilename
		{
			get
			{
				// Reads only the base table under the top entry, so a branded override of this
				// name is ignored.
				return Base.GetString("SampleFilename");
			}
		}

		/// <summary>
		/// Get the name of the new document name.
		/// </summary>
		public static string NewDocumentName
		{
			get
			{
				return Base.GetString("NewDocumentName");
			}
		}

		/// <summary>
		/// Get the name of the new folder name.
		/// </summary>
		public static string NewFolderName
		{
			get
			{
				return Base.GetString("NewFolderName");
			}
		}

		/// <summary>
		/// Get the Pgc file filter.
		/// </summary>
		public static string PgcFileFilter
		{
			get
			{
				return Base.GetString("PgcFileFilter");
			}
		}
		
		/// <summary>
		/// Get the name of the document name used when the document
		/// name is unknown e.g. when pasting a document from clipboard
		/// into an organizer channel.
		/// </summary>
		public static string UntitledDocumentName
		{
			get
			{
				return All.GetString("UntitledDocumentName");
			}
		}

		/// <summary>
		/// Blank image.
		/// </summary>
		public static Image BlankImage
		{
			get
			{
				// BlankImage comes from the base table and is not subject to brand overrides.
				return Base.GetBitmap("BlankImage.bmp");
			}
		}

		/// <summary>
		/// Synchronizing image.
		/// </summary>
		public static Image SynchronizingImage
		{
			get
			{
				return Base.GetImage("Images.synchronizing.gif");
			}
		}

		/// <summary>
		/// Obsolete.
		/// </summary>
		public static Image ImageLowLeft
		{
			get
			{
				// The frame and frame-button images are looked up by their embedded names;
				// renaming a resource file breaks the lookup without a compile error.
				return All.GetImage("Frames.cadre_bas_gauche.png");
			}
		}

		/// <summary>
		/// Obsolete
		/// </summary>
		public static Image ImageLowMidle
		{
			get
			{
				return All.GetImage("Frames.cadre_bas.png");
			}
		}

		/// <summary>
		/// Obsolete
		/// </summary>
		public static Image ImageLowRight
		{
			get
			{
				return All.GetImage("Frames.cadre_bas_droite.png");
			}
		}

		/// <summary>
		/// Obsolete
		/// </summary>
		public static Image ImageMidleLeft
		{
			get
			{
				return All.GetImage("Frames.cadre_gauche.png");
			}
		}

		/// <summary>
		/// Obsolete
		/// </summary>
		public static Image ImageMidleRight
		{
			get
			{
				return All.GetImage("Frames.cadre_droite.png");
			}
		}

		/// <summary>
		/// Obsolete
		/// </summary>
		public static Image ImageUpLeft
		{
			get
			{
				return All.GetImage("Frames.cadre_haut_gauche.png");
			}
		}

		/// <summary>
		/// Obsolete
		/// </summary>
		public static Image ImageUpMidle
		{
			get
			{
				return All.GetImage("Frames.cadre_haut.png");
			}
		}

		/// <summary>
		/// Obsolete
		/// </summary>
		public static Image ImageUpRight
		{
			get
			{
				return All.GetImage("Frames.cadre_haut_droite.png");
			}
		}


		/// <summary>
		/// Obsolete
		/// </summary>
		public static Image ImageUpLeftSmall
		{
			get
			{
				return All.GetImage("Frames.cadre_haut_gauche_petite.png");
			}
		}

		/// <summary>
		/// Obsolete
		/// </summary>
		public static Image ImageUpMidleSmall
		{
			get
			{
				return All.GetImage("Frames.cadre_haut_petite.png");
			}
		}

		/// <summary>
		/// Obsolete
		/// </summary>
		public static Image ImageUpRightSmall
		{
			get
			{
				return All.GetImage("Frames.cadre_haut_droite_petite.png");
			}
		}

		/// <summary>
		/// Obsolete
		/// </summary>
		public static Image ImageBtnDownOn
		{
			get
			{
				// FCButton loads these four button images into its list by index, so their order
				// of addition there decides which state each image shows.
				return All.GetImage("Buttons.For_Frames.btn_apres_dessus.png");
			}
		}

		/// <summary>
		/// Obsolete
		/// </summary>
		public static Image ImageBtnDownNormal
		{
			get
			{
				return All.GetImage("Buttons.For_Frames.btn_apres_normal.png");
			}
		}

		/// <summary>
		/// Obsolete
		/// </summary>
		public static Image ImageBtnDownClick
		{
			get
			{
				return All.GetImage("Buttons.For_Frames.btn_apres_pression.png");
			}
		}

		/// <summary>
		/// Obsolete
		/// </summary>
		public static Image ImageBtnDownDisabled
		{
			get
			{
				return All.GetImage("Buttons.For_Frames.btn_apres_disabled.png");
			}
		}

		/// <summary>
		/// Obsolete
		/// </summary>
		public static Image ImageBtnUpOn
		{
			get
			{
				return All.GetImage("Buttons.For_Frames.btn_precedent_dessus.png");
			}
		}

		/// <summary>
		/// Obsolete
		/// </summary>
		public static Image ImageBtnUpNormal
		{
			get
			{
				return All.GetImage("Buttons.For_Frames.btn_precedent_normal.png");
			}
		}

		/// <summary>
		/// Obsolete
		/// </summary>
		public static Image ImageBtnUpClick
		{
			get
			{
				return All.GetImage("Buttons.For_Frames.btn_precedent_pression.png");
			}
		}

		/// <summary>
		/// Obsolete
		/// </summary>
		public static Image ImageBtnUpDisabled
		{
			get
			{
				return All.GetImage("Buttons.For_Frames.btn_precedent_disabled.png");
			}
		}

		/// <summary>
		/// Obsolete
		/// </summary>
		public static Image ImageBtnCloseOn
		{
			get
			{
				return All.GetImage("Buttons.For_Frames.btn_fermez_dessus.png");
			}
		}

		/// <summary>
		/// Obsolete
		/// </summary>
		public static Image ImageBtnCloseNormal
		{
			get
			{
				return All.GetImage("Buttons.For_Frames.btn_fermez_normal.png");
			}
		}

		/// <summary>
		/// Obsolete
		/// </summary>
		public static Image ImageBtnCloseClick
		{
			get
			{
				return All.GetImage("Buttons.For_Frames.btn_fermez_pression.png");
			}
		}

		/// <summary>
		/// Obsolete
		/// </summary>
		public static Image ImageBtnCloseDisabled
		{
			get
			{
				return All.GetImage("Buttons.For_Frames.btn_fermez_disabled.png");
			}
		}

		/// <summary>
		/// Main Application Icon.
		/// </summary>
		public static Icon ApplicationIcon	
		{
			get
			{
				// Each getter calls the table again on every read; callers that need the same icon
				// often should keep the result instead of reading the property in a loop.
				return All.GetIcon("Application.ico");
			}
		}

		/// <summary>
		/// Main icon used for objects on the Device.
		/// </summary>
		public static Icon UnsynchronizableIcon
		{
			get
			{
				return All.GetIcon("Unsynchronizable.ico");
			}
		}

		/// <summary>
		/// 100% Battery Icon
		/// </summary>
		public static Icon PenBatteryFullIcon	
		{
			get
			{
				return All.GetIcon("PenBatteryFull.ico");
			}
		}

		/// <summary>
		/// 75% Battery Icon
		/// </summary>
		public static Icon PenBattery75Icon
		{
			get
			{
				return All.GetIcon("PenBattery75.ico");
			}
		}

		/// <summary>
		/// 50% Battery Icon
		/// </summary>
		public static Icon PenBattery50Icon
		{
			get
			{
				return All.GetIcon("PenBattery50.ico");
			}
		}

		/// <summary>
		/// 25% Battery Icon
		/// </summary>
		public static Icon PenBattery25Icon
		{
			get
			{
				return All.GetIcon("PenBattery25.ico");
			}
		}

		/// <summary>
		/// Icon used in the shell plugin to show the .pen extension
		/// </summary>
		public static Icon PenDocFileIcon
		{
			get
			{
				return All.GetIcon("PenDocFile.ico");
			}
		}

		/// <summary>
		/// Gets the Search Icon
		/// 16X16 Icons should be used everywhere in io2 Software
		/// </summary>
		public static Icon SearchIcon
		{
			get
			{
				return All.GetIcon("Icons.mini.search.ico");
			}
		}

		/// <summary>
		/// Gets the icon of the organizer
		/// 16X16 Icons should be used everywhere in io2 Software
		/// </summary>
		public static Icon OrganizerIcon
		{
			get
			{
				// OrganizerIcon and EditorIcon read the same resource, so changing one file
				// changes both icons.
				return All.GetIcon("Icons.app_icon.ico");
			}
		}

		/// <summary>
		/// Gets the icon of the editor
		/// 16X16 Icons should be used everywhere in io2 Software
		/// </summary>
		public static Icon EditorIcon
		{
			get
			{
				return All.GetIcon("Icons.app_icon.ico");
			}
		}

		/// <summary>
		/// Gets the icon of the recent documents
		/// 16X16 Icons should be used everywhere in io2 Software
		/// </summary>
		public static Icon RecentDocumentsIcon
		{
			get
			{
				return All.GetIcon("Icons.mini.recent_documents.ico");
			}
		}

		/// <summary>
		/// Gets the icon of all documents
		/// 16X16 Icons should be used everywhere in io2 Software
		/// </summary>
		public static Icon AllDocumentsIcon
		{
			get
			{
				return All.GetIcon("Icons.mini.all_documents.ico");
			}
		}

		/// <summary>
		/// Gets the icon of forms documents
		/// 16X16 Icons should be used everywhere in io2 Software
		/// </summary>
		public static Icon FormsDocumentsIcon
		{
			get
			{
				return All.GetIcon("Icons.mini.forms_documents.ico");
			}
		}


		/// <summary>
		/// Gets the icon of a document
		/// 16X16 Icons should be used everywhere in io2 Software
		/// </summary>
		public static Icon DocumentIcon
		{
			get
			{
				return All.GetIcon("Icons.mini.document.ico");
			}
		}

		/// <summary>
		/// Gets the icon of a unsaved document. A dialog to export this document is shown,
		/// when this document is double clicked.
		/// 16X16 Icons should be used everywhere in io2 Software
		/// </summary>
		public static Icon UnsavedDocumentIcon
		{
			get
			{
                return All.GetIcon("Icons.mini.Unsaved_document.ico");
			}
		}

		/// <summary>
		/// Gets the icon of the use edit operation.
		/// 16X16 Icons should be used everywhere in io2 Software
		/// </summary>
		public static Icon EditIcon
		{
			get
			{
				return All.GetIcon("Icons.mini.edit.ico");
			}
		}

		/// <summary>
		/// Gets the icon of the trash folder
		/// 16X16 Icons should be used everywhere in io2 Software
		/// </summary>
		public static Icon TrashIcon
		{
			get
			{
				return All.GetIcon("Icons.mini.trash.ico");
			}
		}

		/// <summary>
		/// Gets the icon of a Pen folder
		/// 16X16 Icons should be used everywhere in io2 Software
		/// </summary>
		public static Icon PenFolderIcon
		{
			get
			{
				return All.GetIcon("Icons.mini.my_io_yellow_16.ico");
			}
		}

		/// <summary>
		/// Gets the icon of the search results.
		/// 16X16 Icons should be used everywhere in io2 Software
		/// </summary>
		public static Icon SearchResultsIcon
		{
			get
			{
				return All.GetIcon("Icons.mini.search_results.ico");
			}
		}

		/// <summary>
		/// Drag cursor.
		/// </summary>
		public static Cursor DragCursor	
		{
			get
			{
				// Cursors come only from the base table, so a brand cannot replace them through
				// the pushed table.
				return Base.GetCursor("Cursors.Drag.cur");
			}
		}

		/// <summary>
		/// Lasso cursor.
		/// </summary>
		public static Cursor LassoCursor	
		{
			get
			{
				return Base.GetCursor("Cursors.Lasso.cur");
			}
		}

		/// <summary>
		/// Rectangle cursor.
		/// </summary>
		public static Cursor RectangleCursor	
		{
			get
			{
				return Base.GetCursor("Cursors.Rectangle.cur");
			}
		}

		/// <summary>
		/// Line cursor.
		/// </summary>
		public static Cursor LineCursor	
		{
			get
			{
				return Base.GetCursor("Cursors.Line.cur");
			}
		}

		/// <summary>
		/// Stroke cursor.
		/// </summary>
		public static Cursor StrokeCursor	
		{
			get
			{
				return Base.GetCursor("Cursors.Stroke.cur");
			}
		}

		/// <summary>
		/// Text cursor.
		/// </summary>
		public static Cursor TextCursor	
		{
			get
			{
				return Base.GetCursor("Cursors.Text.cur");
			}
		}
	}
}
