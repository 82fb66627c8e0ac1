/*
 * Exports the user's selected ink documents to one file and starts an external text converter
 * program on it. Run takes an optional IExportContext from the parameters, lets a selection helper
 * built with an export dialog settle the real selection and context, then passes both to
 * LaunchTextConverter. One document is saved back to its own path unless the context forbids
 * persisting; several documents are merged into a new document saved in the temp folder. Failures
 * are logged to the platform and Run returns null in every path.
 */
using System;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.PlugIns;
using Calbelia.Pen.Ink.PlugIns.Utilities;
using Calbelia.Pen.Ink.Sdk;
using Calbelia.Pen.Ink.HandwrittenData;
using System.Diagnostics;
using System.IO;

namespace Calbelia.Pen.Ink.PlugIns.TextConverter
{
    public class PlugIn : AbstractPlugIn
    {
        public PlugIn(Calbelia.PlugIns.IPlatform platform)
            : base(platform)
        {
        }

        #region IPlugIn Members

        public override void Dispose()
        {
        }

        #endregion

        #region IAction Members

        /// <summary>
        /// Run the Plug-In
        /// </summary>
        /// <param name="parameters">parameters[0] : IExportContext</param>
        public override object Run(Calbelia.PlugIns.IAction action, Calbelia.PlugIns.ISelection selection, object[] parameters)
        {
            try
            {
                ISelectionHelper selectionHelper = new SelectionHelper(new ExportDataDialog());
                Calbelia.PlugIns.ISelection exportSelection = null;
                IExportContext exportContext = null;
                // The context is optional; if it is missing or of another type it stays null, and
                // LaunchTextConverter falls back to its defaults.
                if ((parameters != null) && (parameters.Length > 0) && (parameters[0] is IExportContext))
                {
                    exportContext = parameters[0] as IExportContext;
                }
                switch (action.Id)
                {
                    case "LaunchTextConverter":
                        {
                            // The helper receives the context by ref and may replace it; a null
                            // selection means there is nothing to export, so Run returns before
                            // launching anything.
                            exportSelection = selectionHelper.GetActualSelection(selection, ref exportContext);
                            if (exportSelection == null)
                            {
                                return null;
                            }
                            LaunchTextConverter(exportSelection, exportContext);
                        }
                        break;

                    default:
                        // Unknown action ids are only logged, not thrown.
                        this.Platform.LogMessage(true, string.Format("Failed to run action: Id = '{0}' is unknown.", action.Id));
                        break;
                }
            }
            catch (TextConverterPlugInException ex)
            {
                this.Platform.LogMessage(true, ex.Message);
            }
            catch (Exception ex)
            {
                // Any other failure is reduced to a logged message as well, so the caller never
                // gets an error result.
                this.Platform.LogMessage(true, ex.Message);
            }
            return null;
        }

        private void LaunchTextConverter(Calbelia.PlugIns.ISelection selection, IExportContext exportContext)
        {
            Require.IsNotNull(selection, "selection");
            // An empty selection raises TextConverterPlugInException, which Run catches and logs.
            Require.IsTrue(selection.SelectedItems.Length > 0, string.Format("Selection is empty"), typeof(TextConverterPlugInException));

            // Defaults used when no context is given: export as text and allow writing back to the
            // original file.
            bool exportAsText = true;
            bool canPersistDocument = true;
            object tagInfo = null;
            if (exportContext != null)
            {
                exportAsText = exportContext.ExportAsText;
                canPersistDocument = exportContext.CanPersistDocument;
                tagInfo = exportContext.TagInfo;
            }
            HandwrittenData.IDocument document;
            ISelectedItem[] selectedItems = selection.SelectedItems;
            // The first item supplies the file name in both branches, and every item must be an
            // Sdk.IDocument or the cast throws.
            Sdk.IDocument outDocument = (Sdk.IDocument)selection.SelectedItems[0].Object;
            string fileName = outDocument.FullName;

            if (selectedItems.Length == 1)
            {
                // Strokes must be loaded before the adapter is taken, or the saved file would lack
                // the ink.
                if (!outDocument.IncludesStrokes)
                {
                    // Load document content
                    DocumentSerializer.Load(outDocument);
                }
                document = (HandwrittenData.IDocument)outDocument.GetAdapter(typeof(HandwrittenData.IDocument));
                if (!canPersistDocument)
                {
                    // When persisting is not allowed, the save goes to a file with the same name
                    // in the temp folder, passed through FileNameBuilder, so the original is not
                    // overwritten.
                    fileName = Path.Combine(Path.GetTempPath(), Path.GetFileName(fileName));
                    fileName = FileNameBuilder.BuildNewFilePath(fileName);
                }
            }
            else
            {
                // For several items, pages are appended in selection order, and the result always
                // goes to the temp folder whatever canPersistDocument says.
                document = Factory.CreateDocument();
                fileName = Path.Combine(Path.GetTempPath(), Path.GetFileName(fileName));
                fileName = FileNameBuilder.BuildNewFilePath(fileName);
                foreach (ISelectedItem selectedItem in selectedItems)
                {
                    Sdk.IDocument currentDocument = (Sdk.IDocument)selectedItem.Object;
                    if (!currentDocument.IncludesStrokes)
                    {
                        // Load document content
                        DocumentSerializer.Load(currentDocument);
                    }
                    foreach (Sdk.IPage page in currentDocument.Pages)
                    {
                        document.Pages.Add((HandwrittenData.IPage)page.GetAdapter(typeof(HandwrittenData.IPage)));
                    }
                }
            }
            IDocumentSerialization docSerializer = DocumentSerializerFactory.Create();
            docSerializer.Save(fileName, document);
            // The quotes keep a path with spaces as one argument; " /new" depends only on
            // canPersistDocument, not on how many items were merged.
            string argument = "\"" + fileName + "\"";
            if (!canPersistDocument)
            {
                argument += " /new";
            }
            // The converter is started without waiting for it to exit.
            Process.Start(new ProcessStartInfo(Configuration.TextConverterPath, argument));
        }
        #endregion

    }
}
