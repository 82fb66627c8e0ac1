using System;
using System.IO;

using Calbelia.PlugIns;
using Calbelia.Pen.Ink.PlugIns.Utilities;
using Calbelia.Pen.Ink.Sdk;
using Calbelia.Pen.Ink.Download;
using Calbelia.Pen.Ink.HandwrittenData;
using System.Windows.Forms;
using IDocument = Calbelia.Pen.Ink.Sdk.IDocument;

namespace Calbelia.Pen.Ink.PlugIns.Subject
{
	/// <summary>
	/// This class is the Subject PlugIn.
	/// A plugin should implement the interface Calbelia.PlugIns.IPlugIn.
	/// </summary>
	public class PlugIn : AbstractPlugIn
	{

		#region Constructors/destructor.
		////<summary>
		/// Default Constructor.
		/// Use this constructor to initialize non UI stuffs. Platform is not available at constructor time.
		///</summary>
		/// <param name="platform">Platform service.</param>
		public PlugIn(IPlatform platform)
			: base(platform)
		{
		}

		////<summary>
		/// Destructor.
		/// This method is called to clean up the plugin (on unload).
		///</summary>
		public override void Dispose()
		{
		}
		#endregion

		#region Command run & aux functions.
		////<summary>
		/// Function called when some actions are performed.
		///</summary>
		///<param name="action">Provides information about the action to perform.</param>
		///<param name="selection">Provides the information about objects associated with the action to perform.</param>
		///<param name="parameters">Optional argument provided to the IAction.Run methode.</param>
		///<returns>None.</returns>
		public override Object Run(IAction action, ISelection selection, Object[] parameters)
		{
			try
			{
				ISelectionHelper sh = new SelectionHelper(new ExportDataDialog());
				ISelection sel = null;
				IExportContext exportContext = null;

				// Only the first parameter is inspected, and only when it is an IExportContext;
				// anything else leaves the context null.
				if (parameters != null && parameters.Length > 0)
				{
					if (parameters[0] is IExportContext)
					{
						exportContext = parameters[0] as IExportContext;
					}
				}
				switch (action.Id)
				{
					case "CreateSubject":
						{
							// The helper may replace exportContext through ref. A null selection
							// means there is nothing to process, so the action ends quietly.
							sel = sh.GetActualSelection(selection, ref exportContext);
							if (sel == null) return null;
							CreateSubject( sel, exportContext);

						}
						break;
					default:
						base.Platform.LogMessage(true, String.Format("Failed to run action: Id = '{0}' is unknown.", action.Id));
						break;
				}
			}
			catch (SubjectPlugInException spe)
			{
				Platform.LogMessage(true, spe.Message);
			}
			catch (Exception e)
			{
				base.Platform.LogMessage(true, e.Message);
			}
			// Always returns null; failures are logged above and never rethrown to the host.
			return null;
		}

		private void CreateSubject(ISelection selection, IExportContext exportContext)
		{
			foreach (ISelectedItem item in selection.SelectedItems)
			{
				IDocument doc = (IDocument)item.Object;
				// Strokes are loaded when absent so the saved copy holds them.
				if (doc.IncludesStrokes == false)
				{
					DocumentSerializer.Load( doc);
				}
				try
				{
					ITagInfo taginfo = null;
					if (exportContext != null)
					{
						taginfo = exportContext.TagInfo;
					}

					// A null tag info leaves the loop, so no later item is processed either.
					if (taginfo == null)
						break;
					this.CreateNewDocument(doc, taginfo);
				}
				catch (Exception x)
				{
					// The first failing document ends the whole run, and Run logs this message.
					throw new SubjectPlugInException(string.Format("Failed to create a new document from '{0}': {1}", doc.FullName, x.Message), x);
				}
			}
		}

		private void CreateNewDocument(IDocument doc, ITagInfo tagInfo)
		{
			// With no header fields the subject is empty, and the file name below falls back to
			// the document name.
			string subject = tagInfo.Header.Fields.Length > 0 ? tagInfo.Header.Fields[0].Text : String.Empty;
			HandwrittenData.IDocument _doc = doc.GetAdapter(typeof(HandwrittenData.IDocument)) as HandwrittenData.IDocument;

			_doc.Properties.Lss.Subject = subject;

			_doc.Pages[0].Synchronizable = false;
			if (_doc.Pages[0].Areas.Drawing != null)
			{
				// Stored as the text "True"; the old result and segments are cleared so
				// recognition starts afresh.
				_doc.Pages[0].Areas.Drawing.CustomAttributes["calbelia_recognition_needed"] = true.ToString();
				_doc.Pages[0].Areas.Drawing.CustomAttributes["calbelia_recognition_result"] = String.Empty;
				_doc.Pages[0].Areas.Drawing.Segment.Clear();
			}

			// Replace drops every ".pen", so "notes.pen" becomes "notes".
			string docName = subject == String.Empty ? doc.Name.Replace(".pen", "") : subject;
			// The copy goes in the source document's folder and is named from docName and the
			// current time.
			_doc.FullName = FileNameBuilder.BuildDownloadFilePath(Path.GetDirectoryName(doc.FullName), "", DateTime.Now, docName, FileNamingMode.SubjectAndDate);
			IDocumentSerialization ds = DocumentSerializerFactory.Create();
			ds.Save(_doc.FullName, _doc);
		}
		#endregion
	}
}
