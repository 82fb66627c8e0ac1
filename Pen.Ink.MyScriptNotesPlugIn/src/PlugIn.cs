/*
 * Handles this plug-in's one action, which turns the selected ink documents into text through an
 * external program. Run dispatches on the action id, gets the actual selection from a helper
 * backed by an export dialog, and logs failures instead of letting them escape. ConvertToText
 * combines the selected documents into one handwritten-data document and saves it to a file in the
 * temp folder. It then starts the program at the configured path on that file, passing the
 * Keywords lexicon.
 */
using Calbelia.PlugIns;

namespace Calbelia.Pen.Ink.PlugIns.MyScriptNotes
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using Calbelia;
    using Calbelia.Diagnostics;
    using Calbelia.Diagnostics.DesignByContract;
    using Calbelia.Pen.HandwritingRecognition;
    using Calbelia.Pen.Ink.HandwrittenData;
    using Calbelia.Pen.Ink.PlugIns.Utilities;
    using Calbelia.Pen.Ink.Sdk;
    using Calbelia.Pen.Lexicons;
    using Calbelia.PlugIns;
    using Calbelia.Resources;
    using Calbelia.Resources.Core;

    public class PlugIn : AbstractPlugIn
    {
        public PlugIn(IPlatform platform)
            : base(platform)
        {
        }

        public override void Dispose()
        {
        }

        /// <summary>
        /// Always returns null; the catch blocks only log the message, so the caller learns of a
        /// failed conversion only through the platform log.
        /// </summary>
        public override object Run(IAction action, ISelection selection, object[] parameters)
        {
            try
            {
                ISelectionHelper selectionHelper = new SelectionHelper(new ExportDataDialog());
                ISelection actualSelection = null;

                switch (action.Id)
                {
                    case "ConvertToText":
                        // A null result skips the conversion and logs nothing.
                        actualSelection = selectionHelper.GetActualSelection(selection);
                        if (actualSelection != null)
                        {
                            this.ConvertToText(actualSelection);
                        }
                        break;
                    default:
                        // An unknown action id is logged, not thrown.
                        Platform.LogMessage(true, string.Format("Failed to run action: Id = '{0}' is unknown.", action.Id));
                        break;
                }
            }
            catch (MyScriptNotesPlugInException exception)
            {
                Platform.LogMessage(true, exception.Message);
            }
            catch (Exception exception)
            {
                Platform.LogMessage(true, exception.Message);
            }
            return null;
        }

        private void ConvertToText(ISelection selection)
        {
            Require.IsNotNull(selection, "selection");
            // An empty selection raises the plug-in's own exception type, which Run catches and
            // logs.
            Require.IsTrue(selection.SelectedItems.Length > 0, string.Format("Selection is empty"), typeof(MyScriptNotesPlugInException));

            Calbelia.Pen.Ink.HandwrittenData.IDocument document;
            string name;
            ISelectedItem[] selectedItems = selection.SelectedItems;
            // The first item supplies the output file name even when several items are merged; a
            // cast failure on any item propagates to Run.
            Calbelia.Pen.Ink.Sdk.IDocument defaultDocument = (Calbelia.Pen.Ink.Sdk.IDocument)selection.SelectedItems[0].Object;
            name = defaultDocument.Name;

            if (selectedItems.Length == 1)
            {
                // Strokes are loaded first when missing so the adapter works on the actual ink.
                if (!defaultDocument.IncludesStrokes)
                {
                    Calbelia.Pen.Ink.Sdk.DocumentSerializer.Load(defaultDocument);
                }
                document = (Calbelia.Pen.Ink.HandwrittenData.IDocument)defaultDocument.GetAdapter(typeof(Calbelia.Pen.Ink.HandwrittenData.IDocument));
            }
            else
            {
                // For several items, a new document collects every page in selection order; for
                // example, items with 2 and 3 pages give a 5-page document.
                document = Calbelia.Pen.Ink.HandwrittenData.Factory.CreateDocument();
                foreach (ISelectedItem item in selectedItems)
                {
                    Calbelia.Pen.Ink.Sdk.IDocument doc = (Calbelia.Pen.Ink.Sdk.IDocument)item.Object;
                    if (!doc.IncludesStrokes)
                    {
                        Calbelia.Pen.Ink.Sdk.DocumentSerializer.Load(doc);
                    }
                    foreach (Calbelia.Pen.Ink.Sdk.IPage page in doc.Pages)
                    {
                        document.Pages.Add((Calbelia.Pen.Ink.HandwrittenData.IPage)page.GetAdapter(typeof(Calbelia.Pen.Ink.HandwrittenData.IPage)));
                    }
                }
            }

            // GetFileName removes any directory part so the file is placed in the temp folder;
            // BuildNewFilePath then gives the final path.
            string absFilePath = Path.Combine(Path.GetTempPath(), Path.GetFileName(name));
            absFilePath = Calbelia.Pen.Ink.HandwrittenData.FileNameBuilder.BuildNewFilePath(absFilePath);
            Calbelia.Pen.Ink.HandwrittenData.DocumentSerializerFactory.Create().Save(absFilePath, document);

            // Both paths are quoted so spaces survive argument parsing; the flags -t, -p with the
            // lexicon path, and -a follow the file path.
            string arguments = @"""" + absFilePath + @""" -t -p """ + LexiconsConfiguration.GetIOLexiconPath("Keywords") + @""" -a";
            // Process.Start does not wait for the program, and the temp file is not deleted here.
            Process.Start(new ProcessStartInfo(MyScriptNotesConfiguration.MyScriptNotesPath, arguments));
        }
    }
}
