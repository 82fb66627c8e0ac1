/*
 * Builds a set of string command identifiers for the organizer, grouped by view, file, tools,
 * help, dragging and UI. Each value joins the full name of this type, a dot and a suffix that
 * repeats the field's own name, so identifiers from this class share one prefix and differ only in
 * that suffix. The values are set by static field initializers when the type is first used, and no
 * method here reads or changes them.
 */
using System;
using Calbelia.Pen.DocumentEditor;

namespace Calbelia.Pen.Organizer {
    /// <summary>
    /// Deriving from DocumentEditorCommands lets code reach these identifiers and any static
    /// members the base declares through one type name.
    /// </summary>
    public class OrganizerCommands : DocumentEditorCommands {
        #region Commands

        /// <summary>
        /// For example, this evaluates to
        /// "Calbelia.Pen.Organizer.OrganizerCommands.PersistWindowState", because
        /// typeof(OrganizerCommands).FullName gives the namespace plus the class name.
        /// </summary>
        public static String PersistWindowState = typeof(OrganizerCommands).FullName + ".PersistWindowState";

        // view
        public static String AllFoldersMainFolders = typeof(OrganizerCommands).FullName + ".AllFoldersMainFolders";
        public static String AllFolders = typeof(OrganizerCommands).FullName + ".AllFolders";
        public static String MainFolders = typeof(OrganizerCommands).FullName + ".MainFolders";
        public static String ShowHideStatusBar = typeof(OrganizerCommands).FullName + ".ShowHideStatusBar";

        // file
        public static String Print = typeof(OrganizerCommands).FullName + ".Print";
        public static String PrintSetup = typeof(OrganizerCommands).FullName + ".PrintSetup";
        public static String PrintPreview = typeof(OrganizerCommands).FullName + ".PrintPreview";

        /// <summary>
        /// Renaming this class or its namespace changes the prefix of every identifier here, so any
        /// string built or stored from the old name would no longer equal the new values.
        /// </summary>
        public static String SelectInboxFolder = typeof(OrganizerCommands).FullName + ".SelectInboxFolder";
        public static String UnselectFolder = typeof(OrganizerCommands).FullName + ".UnselectFolder";
        public static String SelectFolder = typeof(OrganizerCommands).FullName + ".SelectFolder";
        public static String NextDocument = typeof(OrganizerCommands).FullName + ".NextDocument";
        public static String PreviousDocument = typeof(OrganizerCommands).FullName + ".PreviousDocument";

        public static String NewFolder = typeof(OrganizerCommands).FullName + ".NewFolder";
        public static String BeginRenameFolder = typeof(OrganizerCommands).FullName + ".BeginRenameFolder";
        public static String EndRenameFolder = typeof(OrganizerCommands).FullName + ".EndRenameFolder";
        public static String DeleteFolders = typeof(OrganizerCommands).FullName + ".DeleteFolders";

        /// <summary>
        /// Because the suffix repeats the field name, adding a command means choosing a field name
        /// not yet used in this class; a repeated suffix would give two fields equal strings.
        /// </summary>
        public static String SaveModifiedDocument = typeof(OrganizerCommands).FullName + ".SaveModifiedDocument";
        public static String SaveAs = typeof(OrganizerCommands).FullName + ".SaveAs";
        public static String NewFile = typeof(OrganizerCommands).FullName + ".NewFile";
        public static String OpenFile = typeof(OrganizerCommands).FullName + ".OpenFile";
        public static String BeginRenameDocument = typeof(OrganizerCommands).FullName + ".BeginRenameDocument";
        public static String EndRenameDocument = typeof(OrganizerCommands).FullName + ".EndRenameDocument";
        public static String DeleteFiles = typeof(OrganizerCommands).FullName + ".DeleteFiles";
        public static String EmptyTrash = typeof(OrganizerCommands).FullName + ".EmptyTrash";
        public static String RestoreFiles = typeof(OrganizerCommands).FullName + ".RestoreFiles";
        public static String ImportPgc = typeof(OrganizerCommands).FullName + ".ImportPgc";

        /// <summary>
        /// These identifiers are ordinary strings, so matching one means comparing string values,
        /// and the full prefix keeps equal suffixes defined in other classes from comparing equal.
        /// </summary>
        public static String ShowDocumentGroupingView = typeof(OrganizerCommands).FullName + ".ShowDocumentGroupingView";
        public static String GroupSilently = typeof(OrganizerCommands).FullName + ".GroupSilently";
        public static String Ungroup = typeof(OrganizerCommands).FullName + ".Ungroup";

        public static String Refresh = typeof(OrganizerCommands).FullName + ".Refresh";

        public static String UnselectDocument = typeof(OrganizerCommands).FullName + ".UnselectDocument";
        public static String SelectDocumentForDisplay = typeof(OrganizerCommands).FullName + ".SelectDocumentForDisplay";
        public static String SelectDocumentForEdition = typeof(OrganizerCommands).FullName + ".SelectDocumentForEdition";
        public static String SelectFormForEdition = typeof(OrganizerCommands).FullName + ".SelectFormForEdition";

        // tools
        public static String LaunchEditor = typeof(OrganizerCommands).FullName + ".LaunchEditor";
        public static String LaunchVisionObjectsTraining = typeof(OrganizerCommands).FullName + ".LaunchVisionObjectsTraining";
        public static String EditIoLexicon = typeof(OrganizerCommands).FullName + ".EditIoLexicon";
        public static String Options = typeof(OrganizerCommands).FullName + ".Options";
        public static String PenSettings = typeof(OrganizerCommands).FullName + ".PenSettings";

        public static String Search = typeof(OrganizerCommands).FullName + ".Search";
        public static String SearchInFolder = typeof(OrganizerCommands).FullName + ".SearchInFolder";

        // help
        public static String Explore = typeof(OrganizerCommands).FullName + ".Explore";
        public static String InfoPaper = typeof(OrganizerCommands).FullName + ".InfoPaper";
        public static String About = typeof(OrganizerCommands).FullName + ".About";
        public static String Help = typeof(OrganizerCommands).FullName + ".Help";

        /// <summary>
        /// The suffix after the last dot can be taken back from a value by splitting on that dot,
        /// since the command names themselves contain no dots.
        /// </summary>
        public static String RefreshUserInterface = typeof(OrganizerCommands).FullName + ".RefreshUserInterface";

        /// <summary>
        /// Exit, Closing, Closed and SessionEnded are four separate identifiers with different
        /// suffixes, so each compares unequal to the others.
        /// </summary>
        public static String Exit = typeof(OrganizerCommands).FullName + ".Exit";
        public static String Closing = typeof(OrganizerCommands).FullName + ".Closing";
        public static String Closed = typeof(OrganizerCommands).FullName + ".Closed";
        public static String SessionEnded = typeof(OrganizerCommands).FullName + ".SessionEnded";

        // dragging
        public static String DragDocuments = typeof(OrganizerCommands).FullName + ".DragDocuments";
        /// <summary>
        /// The two drop identifiers differ only in the pane named in the suffix, which is the only
        /// way to tell the target panes apart through these values.
        /// </summary>
        public static String DropDocumentsOnFolderPane = typeof(OrganizerCommands).FullName + ".DropDocumentsOnFolderPane";
        public static String DropDocumentsOnNavigationPane = typeof(OrganizerCommands).FullName + ".DropDocumentsOnNavigationPane";

        public static String DropPagesOnFolderPane = typeof(OrganizerCommands).FullName + ".DropPagesOnFolderPane";
        public static String DropPagesOnNavigationPane = typeof(OrganizerCommands).FullName + ".DropPagesOnNavigationPane";

        // ioTags
        public static String IoTags = typeof(OrganizerCommands).FullName + ".IoTags";

        // UI
        public static String ShowHideSelectionToolBar = typeof(OrganizerCommands).FullName + ".ShowHideSelectionToolBar";

        /// <summary>
        /// As with every field above, the value is computed from typeof(OrganizerCommands) rather
        /// than a derived type, so a subclass reading it sees this same prefix.
        /// </summary>
        public static String ChangeLocalUserPreference = typeof(OrganizerCommands).FullName + ".ChangeLocalUserPreference";

        #endregion		
    }
}
