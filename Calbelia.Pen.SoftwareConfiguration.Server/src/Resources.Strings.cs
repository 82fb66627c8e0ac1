/*
 * Exposes the settings program's display strings as static read-only properties, each of which
 * asks Base for the string stored under a key identical to the property's name. Nothing is cached
 * here: every read performs a fresh lookup, so a caller gets whatever Base returns at that moment.
 * The three page-size methods build their key from a PageSize member name instead, as "PageSize" +
 * name + "Name", "Metric" or "Inch". For a pageSize of "A4" the keys are "PageSizeA4Name",
 * "PageSizeA4Metric" and "PageSizeA4Inch".
 */
namespace Calbelia.Pen.SoftwareConfiguration
{
    // The named strings the settings dialog, its tabs and wizards read (Strings.resx of this project).
    internal partial class Resources
    {
        /// <summary>
        /// The key is a literal, not derived from the property name. Renaming a property keeps
        /// working, but changing the literal must be matched by the same key in the resources, or
        /// the lookup no longer finds its string.
        /// </summary>
        public static string StringConfirmation { get { return Base.GetString("StringConfirmation"); } }
        public static string StringEditTab { get { return Base.GetString("StringEditTab"); } }
        /// <summary>
        /// Error messages for the address-book, dictionary, lexicon and connection failures named
        /// by each key; this class only fetches them, so any formatting is up to the caller.
        /// </summary>
        public static string StringErrorAccessingAddressBooksLotusNotesMessage { get { return Base.GetString("StringErrorAccessingAddressBooksLotusNotesMessage"); } }
        public static string StringErrorAccessingAddressBooksMicrosoftOutlookMessage { get { return Base.GetString("StringErrorAccessingAddressBooksMicrosoftOutlookMessage"); } }
        public static string StringErrorAccessingDictionaryMessage { get { return Base.GetString("StringErrorAccessingDictionaryMessage"); } }
        public static string StringErrorAddingWordsToLexiconMessage { get { return Base.GetString("StringErrorAddingWordsToLexiconMessage"); } }
        public static string StringErrorConnectingLotusNotesMessage { get { return Base.GetString("StringErrorConnectingLotusNotesMessage"); } }
        public static string StringErrorConnectingMicrosoftOutlookMessage { get { return Base.GetString("StringErrorConnectingMicrosoftOutlookMessage"); } }
        public static string StringErrorUnknownMessage { get { return Base.GetString("StringErrorUnknownMessage"); } }
        public static string StringExportImageResetConfirmation { get { return Base.GetString("StringExportImageResetConfirmation"); } }
        public static string StringExportRulesTab { get { return Base.GetString("StringExportRulesTab"); } }
        public static string StringFileDownloadTab { get { return Base.GetString("StringFileDownloadTab"); } }
        public static string StringFolderSelectionLabel { get { return Base.GetString("StringFolderSelectionLabel"); } }
        public static string StringHandwrittenRecognitionTab { get { return Base.GetString("StringHandwrittenRecognitionTab"); } }
        /// <summary>
        /// One display name per image format; a new format needs both a property here and a
        /// resource entry under the matching key.
        /// </summary>
        public static string StringImageFormatBmp { get { return Base.GetString("StringImageFormatBmp"); } }
        public static string StringImageFormatEmf { get { return Base.GetString("StringImageFormatEmf"); } }
        public static string StringImageFormatGif { get { return Base.GetString("StringImageFormatGif"); } }
        public static string StringImageFormatJpeg { get { return Base.GetString("StringImageFormatJpeg"); } }
        public static string StringImageFormatPng { get { return Base.GetString("StringImageFormatPng"); } }
        public static string StringImageFormatTiff { get { return Base.GetString("StringImageFormatTiff"); } }
        /// <summary>
        /// Resolutions are declared in ordinal key order, which puts 72 after 300; declaration
        /// order has no effect on any lookup.
        /// </summary>
        public static string StringImageResolution100 { get { return Base.GetString("StringImageResolution100"); } }
        public static string StringImageResolution150 { get { return Base.GetString("StringImageResolution150"); } }
        public static string StringImageResolution300 { get { return Base.GetString("StringImageResolution300"); } }
        public static string StringImageResolution72 { get { return Base.GetString("StringImageResolution72"); } }
        public static string StringImportedOn { get { return Base.GetString("StringImportedOn"); } }
        public static string StringIoTagsTab { get { return Base.GetString("StringIoTagsTab"); } }
        public static string StringLexiconsLotusNotes { get { return Base.GetString("StringLexiconsLotusNotes"); } }
        public static string StringLexiconsMicrosoftOutlook { get { return Base.GetString("StringLexiconsMicrosoftOutlook"); } }
        public static string StringNoAction { get { return Base.GetString("StringNoAction"); } }
        public static string StringRulesResetConfirmation { get { return Base.GetString("StringRulesResetConfirmation"); } }
        public static string StringSample { get { return Base.GetString("StringSample"); } }
        public static string StringStorePenDocumentFolderSelectionLabel { get { return Base.GetString("StringStorePenDocumentFolderSelectionLabel"); } }
        /// <summary>
        /// Messages for a tag that is already used, is empty or contains a character that is not
        /// allowed; the checks themselves are made by callers, not here.
        /// </summary>
        public static string StringTagAlreadyUsed { get { return Base.GetString("StringTagAlreadyUsed"); } }
        public static string StringTagEmpty { get { return Base.GetString("StringTagEmpty"); } }
        public static string StringTagInvalidCharacterFound { get { return Base.GetString("StringTagInvalidCharacterFound"); } }
        /// <summary>
        /// WindowTitle breaks the String prefix used by the other keys; its key is exactly
        /// "WindowTitle".
        /// </summary>
        public static string WindowTitle { get { return Base.GetString("WindowTitle"); } }

        /// <summary>Display name of a page size (by the PageSize member name).</summary>
        public static string GetPageSizeName(string pageSize) { return Base.GetString("PageSize" + pageSize + "Name"); }
        /// <summary>Dimensions of a page size in millimetres.</summary>
        public static string GetPageSizeMetric(string pageSize) { return Base.GetString("PageSize" + pageSize + "Metric"); }
        /// <summary>Dimensions of a page size in inches.</summary>
        public static string GetPageSizeInch(string pageSize) { return Base.GetString("PageSize" + pageSize + "Inch"); }
    }
}
