/*
 * Declares the string identifiers of the text converter's commands, extending the command set
 * inherited from the document editor. Each identifier is the class's full type name followed by a
 * dot and a command word. Exit, for example, holds
 * "Calbelia.Pen.TextConverter.TextConverterCommands.Exit". The prefix keeps these values apart
 * from identifiers built the same way from another class. The values are computed once, when the
 * type is initialized.
 */
using System;

namespace Calbelia.Pen.TextConverter
{
    public class TextConverterCommands : Calbelia.Pen.DocumentEditor.DocumentEditorCommands
    {
        /// <summary>
        /// Every suffix in this class is distinct, so no two identifiers are equal. A new command
        /// needs a suffix that is not already used.
        /// </summary>
        public static String ShowHideStatusBar = typeof(TextConverterCommands).FullName + ".ShowHideStatusBar";
        public static String Closing = typeof(TextConverterCommands).FullName + ".Closing";
        public static String RefreshUserInterface = typeof(TextConverterCommands).FullName + ".RefreshUserInterface";
        public static String Exit = typeof(TextConverterCommands).FullName + ".Exit";
        public static String Closed = typeof(TextConverterCommands).FullName + ".Closed";

        /// <summary>
        /// The identifiers are built from FullName rather than written as literals, so their prefix
        /// follows the class if it is renamed or moved to another namespace.
        /// </summary>
        public static String Refresh = typeof(TextConverterCommands).FullName + ".Refresh";
        public static String Options = typeof(TextConverterCommands).FullName + ".Options";
        public static String PenSettings = typeof(TextConverterCommands).FullName + ".PenSettings";
        public static String About = typeof(TextConverterCommands).FullName + ".About";
        public static String Help = typeof(TextConverterCommands).FullName + ".Help";
        public static String InfoPaper = typeof(TextConverterCommands).FullName + ".InfoPaper";

        /// <summary>
        /// Open, SaveDocument and SaveDocumentAs differ only in their suffix.
        /// </summary>
        public static String Open = typeof(TextConverterCommands).FullName + ".Open";
        public static String SaveDocument = typeof(TextConverterCommands).FullName + ".SaveDocument";
        public static String SaveDocumentAs = typeof(TextConverterCommands).FullName + ".SaveDocumentAs";

        /// <summary>
        /// The identifiers from here to ConvertDocument are named for actions on the recognized
        /// text, the selected word and the lexicon. Each value is only a name and carries no
        /// arguments.
        /// </summary>
        public static String NavigateInText = typeof(TextConverterCommands).FullName + ".NavigateInText";
        public static String UpdateText = typeof(TextConverterCommands).FullName + ".UpdateText";
        public static String UpdateTitle = typeof(TextConverterCommands).FullName + ".UpdateTitle";
        public static String CutTextSelection = typeof(TextConverterCommands).FullName + ".CutTextSelection";
        public static String CopyTextSelection = typeof(TextConverterCommands).FullName + ".CopyTextSelection";
        public static String PasteText = typeof(TextConverterCommands).FullName + ".PasteText";
        public static String SelectAllText = typeof(TextConverterCommands).FullName + ".SelectAllText";
        public static String SelectWord = typeof(TextConverterCommands).FullName + ".SelectWord";
        public static String AutoScroll = typeof(TextConverterCommands).FullName + ".AutoScroll";
        public static String AutoHighlightWord = typeof(TextConverterCommands).FullName + ".AutoHighlightWord";
        public static String EditIoLexicon = typeof(TextConverterCommands).FullName + ".EditIoLexicon";
        public static String AddWordToIoLexicon = typeof(TextConverterCommands).FullName + ".AddWordToIoLexicon";
        public static String SetupCurrentWordInfo = typeof(TextConverterCommands).FullName + ".SetupCurrentWordInfo";
        public static String AddAllWordsToIoLexicon = typeof(TextConverterCommands).FullName + ".AddAllWordsToIoLexicon";
        public static String ConvertDocument = typeof(TextConverterCommands).FullName + ".ConvertDocument";

        public static String CopyAllToClipboard = typeof(TextConverterCommands).FullName + ".CopyAllToClipboard";

        /// <summary>
        /// Find, FindNext and FindPrevious share the same prefix and differ only in their final
        /// word, so FindNext ends in ".FindNext".
        /// </summary>
        public static String Find = typeof(TextConverterCommands).FullName + ".Find";
        public static String FindNext = typeof(TextConverterCommands).FullName + ".FindNext";
        public static String FindPrevious = typeof(TextConverterCommands).FullName + ".FindPrevious";
        public static String ChangeLocalUserPreference = typeof(TextConverterCommands).FullName + ".ChangeLocalUserPreference";
    }
}
