/*
 * Holds the names of page-editing commands as string fields, one per command, each equal to its
 * own field name. Code that names a command can use these fields instead of string literals, so
 * both sides spell it the same way.
 */
namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Names of the commands a PageControl registers in its command manager (see
	/// PageControl.InitializeCommandManager); hosts derive their own command lists from it.
	/// </summary>
	public class PageControlCommands
	{
		/// <summary>
		/// These are assignable static fields rather than constants, so a value is read each time
		/// it is used. Any code that assigns one changes the name that every user sees from then
		/// on.
		/// </summary>
		public static string AddComment = "AddComment";
		public static string AddStroke = "AddStroke";
		public static string CopySelection = "CopySelection";
		public static string CutSelection = "CutSelection";
		/// <summary>
		/// The names sort into families by wording: Add and Modify for new or changed content, the
		/// ...Selection names for acting on the current selection, and Select... names for how a
		/// selection is made.
		/// </summary>
		public static string DeleteSelection = "DeleteSelection";
		public static string DragSelection = "DragSelection";
		public static string DropSelection = "DropSelection";
		public static string InflateSelection = "InflateSelection";
		public static string InvertSelection = "InvertSelection";
		public static string ModifyComment = "ModifyComment";
		public static string PasteSelection = "PasteSelection";
		/// <summary>
		/// The four page names are independent strings; RotateResizePage is not built from
		/// RotatePage and ResizePage, so matching on it needs its own exact value.
		/// </summary>
		public static string RescalePage = "RescalePage";
		public static string ResizePage = "ResizePage";
		public static string RotatePage = "RotatePage";
		public static string RotateResizePage = "RotateResizePage";
		public static string RotateSelection = "RotateSelection";
		public static string SelectComment = "SelectComment";
		public static string SelectPoint = "SelectPoint";
		public static string SelectRegion = "SelectRegion";
		public static string SelectTimeSpan = "SelectTimeSpan";
		public static string SelectType = "SelectType";
		public static string SelectUserTool = "SelectUserTool";
		/// <summary>
		/// The Set... names are split between drawing settings (pen, pen colour, pen width, default
		/// text style) and settings applied to the current selection.
		/// </summary>
		public static string SetAreaFilter = "SetAreaFilter";
		public static string SetBounds = "SetBounds";
		public static string SetDefaultTextStyle = "SetDefaultTextStyle";
		public static string SetDrawingPen = "SetDrawingPen";
		public static string SetDrawingPenColor = "SetDrawingPenColor";
		public static string SetDrawingPenWidth = "SetDrawingPenWidth";
		public static string SetSelectionColor = "SetSelectionColor";
		public static string SetSelectionFont = "SetSelectionFont";
		public static string SetSelectionStrokesWidth = "SetSelectionStrokesWidth";
		public static string SetSelectionTextStyle = "SetSelectionTextStyle";
		public static string StretchSelection = "StretchSelection";
		public static string TranslateSelection = "TranslateSelection";
	}
}
