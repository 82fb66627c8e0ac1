/*
 * Identifiers for the editor's commands, added to those inherited from the document editor. Each
 * value is this type's full name plus a suffix, so the values are distinct from each other and
 * carry the editor's namespace, which keeps them apart from identifiers built the same way on
 * other types.
 */
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.DocumentEditor;

namespace Calbelia.Pen.Editor
{
    public class EditorCommands : DocumentEditorCommands
    {
        public static string ShowHideStatusBar = typeof(EditorCommands).FullName + ".ShowHideStatusBar";

        public static string Closing = typeof(EditorCommands).FullName + ".Closing";

        public static string RefreshUserInterface = typeof(EditorCommands).FullName + ".RefreshUserInterface";

        /// <summary>
        /// For example, Exit holds "Calbelia.Pen.Editor.EditorCommands.Exit" and Closed holds
        /// "Calbelia.Pen.Editor.EditorCommands.Closed".
        /// </summary>
        public static string Exit = typeof(EditorCommands).FullName + ".Exit";
        public static string Closed = typeof(EditorCommands).FullName + ".Closed";

        public static string Refresh = typeof(EditorCommands).FullName + ".Refresh";

        public static string Options = typeof(EditorCommands).FullName + ".Options";
        public static string PenSettings = typeof(EditorCommands).FullName + ".PenSettings";
        public static string About = typeof(EditorCommands).FullName + ".About";
        public static string Help = typeof(EditorCommands).FullName + ".Help";
        public static string InfoPaper = typeof(EditorCommands).FullName + ".InfoPaper";

        /// <summary>
        /// Print, PrintSetup and PrintPreview identify commands served by the controller's printing
        /// methods, which all require an open document.
        /// </summary>
        public static string Print = typeof(EditorCommands).FullName + ".Print";
        public static string PrintSetup = typeof(EditorCommands).FullName + ".PrintSetup";
        public static string PrintPreview = typeof(EditorCommands).FullName + ".PrintPreview";

        public static string Open = typeof(EditorCommands).FullName + ".Open";

        public static string IoTags = typeof(EditorCommands).FullName + ".IoTags";

        public static string EditIoLexicon = typeof(EditorCommands).FullName + ".EditIoLexicon";

        public static string ChangeLocalUserPreference = typeof(EditorCommands).FullName + ".ChangeLocalUserPreference";
    }
}
