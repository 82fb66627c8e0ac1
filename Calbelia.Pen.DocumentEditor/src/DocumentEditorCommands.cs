/*
 * Declares the string identifiers for the document editor's commands. Each one is the class's full
 * type name followed by a dot and a suffix, so the identifiers stay distinct from commands named
 * the same way in other types. Callers compare or dispatch on these string values. Because the
 * type derives from PageControlCommands, the page editor's command identifiers can be used
 * alongside these ones.
 */
using Calbelia.Pen.PageEditor;

namespace Calbelia.Pen.DocumentEditor
{
	/// <summary>
	/// Static members declared in PageControlCommands can also be reached through this type's name,
	/// so callers can use one class for both sets of commands.
	/// </summary>
	public class DocumentEditorCommands : PageControlCommands
	{
		/// <summary>
		/// Example: typeof(...).FullName gives
		/// "Calbelia.Pen.DocumentEditor.DocumentEditorCommands", so this field holds
		/// "Calbelia.Pen.DocumentEditor.DocumentEditorCommands.SelectPage".
		/// </summary>
		public static string SelectPage        = typeof(DocumentEditorCommands).FullName + ".SelectPage";
		public static string NextPage          = typeof(DocumentEditorCommands).FullName + ".NextPage";
		public static string PreviousPage      = typeof(DocumentEditorCommands).FullName + ".PreviousPage";
		public static string ShowHideFilmStrip = typeof(DocumentEditorCommands).FullName + ".ShowHideFilmStrip";
		public static string TwoPage           = typeof(DocumentEditorCommands).FullName + ".TwoPage";
		public static string ToggleFitToWindow = typeof(DocumentEditorCommands).FullName + ".ToggleFitToWindow";
		public static string ToggleFitToWidth  = typeof(DocumentEditorCommands).FullName + ".ToggleFitToWidth";
		public static string AdaptScaleToView  = typeof(DocumentEditorCommands).FullName + ".AdaptScaleToView";
		public static string CenterPages       = typeof(DocumentEditorCommands).FullName + ".CenterPages";
		public static string AddPage           = typeof(DocumentEditorCommands).FullName + ".AddPage";
		public static string RemovePage        = typeof(DocumentEditorCommands).FullName + ".RemovePage";
		/// <summary>
		/// Each suffix here matches its field name. Two fields with the same suffix would produce
		/// equal strings, so a new command needs a new suffix.
		/// </summary>
		public static string Open  			   = typeof(DocumentEditorCommands).FullName + ".Open";
		public static string Save              = typeof(DocumentEditorCommands).FullName + ".Save";
		public static string SaveAs            = typeof(DocumentEditorCommands).FullName + ".SaveAs";
		public static string SplitPage         = typeof(DocumentEditorCommands).FullName + ".SplitPage";
		public static string AddPagesFromFile  = typeof(DocumentEditorCommands).FullName + ".AddPagesFromFile";
		public static string DragPage          = typeof(DocumentEditorCommands).FullName + ".DragPage";
		public static string DropPage          = typeof(DocumentEditorCommands).FullName + ".DropPage";
		public static string DocumentProperties= typeof(DocumentEditorCommands).FullName + ".DocumentProperties";
		public static string AddKeywords       = typeof(DocumentEditorCommands).FullName + ".AddKeywords";
		public static string EditPage          = typeof(DocumentEditorCommands).FullName + ".EditPage";		
		public static string RefreshFilmStrip  = typeof(DocumentEditorCommands).FullName + ".RefreshFilmStrip";
		public static string Infos             = typeof(DocumentEditorCommands).FullName + ".Infos";
		public static string VScrollPage       = typeof(DocumentEditorCommands).FullName + ".VScrollPage";
		public static string HScrollPage       = typeof(DocumentEditorCommands).FullName + ".HScrollPage";
		public static string PageUp            = typeof(DocumentEditorCommands).FullName + ".PageUp";
		public static string PageDown          = typeof(DocumentEditorCommands).FullName + ".PageDown";
		public static string VLargeScrollPage  = typeof(DocumentEditorCommands).FullName + ".VLargeScrollPage";		
	}		
}
