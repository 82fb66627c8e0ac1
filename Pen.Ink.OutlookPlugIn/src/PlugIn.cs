/*
 * Plug-in entry point that turns selected ink documents into Outlook mail, appointment or task
 * items. Run starts and logs on to an Outlook application, resolves the selection and optional
 * export context, and dispatches on the action id. It always logs off in finally. Each create
 * method builds one item per selected document and runs Initialize, Save, Display and Dispose on
 * it. Errors are logged rather than thrown, and Run returns null on every path. The static
 * Instance, used by TemporaryFiles for logging, holds the last plug-in constructed and is cleared
 * on Dispose.
 */
namespace Calbelia.Pen.Ink.PlugIns.Outlook
{
	using System;
	using Calbelia.ApplicationInterfacers.MicrosoftOutlook;
	using Calbelia.Pen.Ink.HandwrittenData;
	using Calbelia.Pen.Ink.PlugIns.Utilities;
	using Calbelia.Pen.Ink.Sdk;
	using Calbelia.PlugIns;

	public class PlugIn : AbstractPlugIn
	{
		public PlugIn(IPlatform platform)
			: base(platform)
		{
			m_instance = this;
		}

		~PlugIn()
		{
			Dispose(false);
		}

		public static PlugIn Instance
		{
			get { return m_instance; }
		}

		#region IDisposable Members

		public override void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion IDisposable Members

		protected virtual void Dispose(bool disposing)
		{
			m_instance = null;
		}

		#region IPlugIn Members

		/// <summary>
		/// Without an IExportContext in parameters[0], export defaults to text with no tag info.
		/// </summary>
		public override object Run(IAction action, ISelection selection, object[] parameters)
		{
			ISelectionHelper selectionHelper;
			ISelection actualSelection = null;
			bool exportAsText = true;
			IExportContext exportContext = null;
			ITagInfo tagInfo = null;

			try
			{
				InitializeOutlook();

				selectionHelper = new SelectionHelper(new ExportDataDialog());

				if (parameters != null && parameters.Length > 0 && parameters[0] is IExportContext)
				{
					exportContext = parameters[0] as IExportContext;
					exportAsText = exportContext.ExportAsText;
					tagInfo = exportContext.TagInfo;
				}

				// exportAsText and tagInfo keep the values read above, whatever this call returns
				// through exportContext.
				actualSelection = selectionHelper.GetActualSelection(selection, ref exportContext);

				switch (action.Id)
				{
					// A null selection makes a known action return null before any item is
					// created; the finally block still cleans up Outlook.
					case CreateEmailActionId:
						if (actualSelection == null)
						return null;

						CreateEmailEntry(actualSelection, exportAsText, tagInfo);
						break;

					case CreateCalendarEntryActionId:
						if (actualSelection == null)
						return null;

						CreateCalendarEntry(actualSelection, exportAsText, tagInfo);
						break;

					case CreateToDoEntryActionId:
						if (actualSelection == null)
						return null;

						CreateToDoEntry(actualSelection, exportAsText, tagInfo);
						break;

					// Unknown action ids are only logged.
					default:
						base.Platform.LogMessage(true, string.Format("Failed to run action: Id = '{0}' is unknown.", action.Id));
						break;
				}
			}
			catch (OutlookPlugInException exception)
			{
				base.Platform.LogMessage(true, exception.Message);
			}
			catch (Exception exception)
			{
				base.Platform.LogMessage(true, exception.Message);
			}
			finally
			{
				// Runs even if InitializeOutlook threw, which is why CleanUpOutlook checks for a
				// null application.
				CleanUpOutlook();
			}

			return null;
		}

		#endregion IPlugIn Members

		private IApplication OutlookApplication
		{
			get { return m_application; }
		}

		private void CreateEmailEntry(ISelection selection, bool exportAsText, ITagInfo tagInfo)
		{
			ISelectedItem[] selectedItems = selection.SelectedItems;

			foreach (ISelectedItem selectedItem in selectedItems)
			{
				// With CDO installed, the email object is built from the application itself;
				// otherwise it wraps a newly created mail item.
				OutlookEmailObject email = CdoHelper.IsCdoInstalled
					? new OutlookCdoEmailObject(OutlookApplication)
					: new OutlookEmailObject(OutlookApplication.CreateMailItem());

				try
				{
					// A selected item that is not an Sdk document makes this cast throw; finally
					// still disposes the item, the rest of the selection is skipped, and Run logs
					// the message.
					Calbelia.Pen.Ink.Sdk.IDocument document = (Calbelia.Pen.Ink.Sdk.IDocument)selectedItem.Object;
					email.Initialize(document, exportAsText, tagInfo);
					email.Save();
					email.Display();
				}
				finally
				{
					if (email != null)
					{
						email.Dispose();
					}
				}
			}
		}

		private void CreateCalendarEntry(ISelection selection, bool exportAsText, ITagInfo tagInfo)
		{
			ISelectedItem[] selectedItems = selection.SelectedItems;

			foreach (ISelectedItem selectedItem in selectedItems)
			{
				OutlookCalendarObject calendarObject = new OutlookCalendarObject(OutlookApplication.CreateAppointmentItem());

				try
				{
					Calbelia.Pen.Ink.Sdk.IDocument document = (Calbelia.Pen.Ink.Sdk.IDocument)selectedItem.Object;
					calendarObject.Initialize(document, exportAsText, tagInfo);
					calendarObject.Save();
					calendarObject.Display();
				}
				finally
				{
					if (calendarObject != null)
					{
						calendarObject.Dispose();
					}
				}
			}
		}

		private void CreateToDoEntry(ISelection selection, bool exportAsText, ITagInfo tagInfo)
		{
			ISelectedItem[] selectedItems = selection.SelectedItems;

			foreach (ISelectedItem selectedItem in selectedItems)
			{
				OutlookToDoObject toDoObject = new OutlookToDoObject(OutlookApplication.CreateTaskItem());

				try
				{
					Calbelia.Pen.Ink.Sdk.IDocument document = (Calbelia.Pen.Ink.Sdk.IDocument)selectedItem.Object;
					toDoObject.Initialize(document, exportAsText, tagInfo);
					toDoObject.Save();
					toDoObject.Display();
				}
				finally
				{
					if (toDoObject != null)
					{
						toDoObject.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Throws OutlookPlugInException when Outlook is absent, which Run catches and logs.
		/// </summary>
		private void InitializeOutlook()
		{
			if (!Calbelia.ApplicationInterfacers.MicrosoftOutlook.Application.IsInstalled)
			{
				throw new OutlookPlugInException("Microsoft Outlook installation is required to execute "
					+ "this plug-in.");
			}

			m_application = Calbelia.ApplicationInterfacers.MicrosoftOutlook.Application.Create();
			m_application.Logon();
		}

		/// <summary>
		/// Logs off before disposing, and resets the field so a second call does nothing.
		/// </summary>
		private void CleanUpOutlook()
		{
			if (m_application != null)
			{
				m_application.Logoff();
				m_application.Dispose();
				m_application = null;
			}
		}

		private const string CreateEmailActionId = "CreateEmail";
		private const string CreateCalendarEntryActionId = "CreateCalendarEntry";
		private const string CreateToDoEntryActionId = "CreateToDoEntry";

		private static PlugIn m_instance = null;

		private IApplication m_application;
	}
}
