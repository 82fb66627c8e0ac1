using System;
using System.Windows.Forms;
using Calbelia.PlugIns;
using Calbelia.Pen.Lexicons;
using Calbelia.Pen;
using Calbelia.ApplicationInterfacers;
using Calbelia.ApplicationInterfacers.LexiconsApp;
using Calbelia.Runtime.Remoting;
using Calbelia.Runtime.Remoting.Forms;
using Calbelia.Diagnostics.Log;

namespace Calbelia.Pen.SoftwareConfiguration
{
	public class LexiconsImportWizardController
	{ 
		#region Constructors

		/// <summary>
		/// Lexicons import wizard controller constructor
		/// </summary> 
		public LexiconsImportWizardController(IEngine engine)
		{
			m_remoteForm = new RemoteFormServant(engine, typeof(LexiconsImportWizardDialog), Pen.Configuration.CurrentUICulture);
			m_remoteForm.Load += new EventHandler(OnLoad);
			m_lexiconsImporter = new LexiconsImporter(this);
		}

		#endregion
		#region Properties

		[NonSerialized]
		private static Log Log = new Log();

		/// <summary>
		/// Lexicons Import Wizard Remote Form
		/// </summary>
		public IRemoteFormLink RemoteForm
		{
			get
			{
				return m_remoteForm;
			}
		}

		#endregion	
		#region Events
		
		/// <summary>
		/// Lexicons Import Wizard Remote Form load event
		/// </summary>
		/// <param name="sender">Lexicons Import Wizard object</param>
		/// <param name="ea">Empty argument</param>
		private void OnLoad(object sender, System.EventArgs ea)
		{
			View.LexiconsImportController = this;
	
			// A mail program counts as available only when the applications manager returns a
			// wrapper for it; both checkboxes start ticked exactly for the available programs.
			bool isOutlookAvailable = (LexiconsManager.GetManager().ApplicationsManager[ApplicationName.MicrosoftOutlook] != null);
			bool isLotusNotesAvailable = (LexiconsManager.GetManager().ApplicationsManager[ApplicationName.LotusNotes] != null);

			View.ImportOutlookLexicons = isOutlookAvailable;
			View.ImportLotusNotesLexicons = isLotusNotesAvailable;

			View.AvailableOutlookApplication = isOutlookAvailable;
			View.AvailableLotusNotesApplication = isLotusNotesAvailable;

			// With neither program available, the wizard switches to a control stating that
			// nothing can be imported.
			if (!View.AvailableOutlookApplication && !View.AvailableLotusNotesApplication)
			{
				View.SetNoAvailableApplicationsControl();
			}
		}
	
		#endregion
		#region Private methods

		/// <summary>
		/// Wizard dialog view
		/// </summary>
		private LexiconsImportWizardDialog View
		{
			get
			{ 
				return (LexiconsImportWizardDialog)m_remoteForm.Form;
			}
		}
	
		#endregion
		#region Members

		/// <summary>
		/// Remote form which hosts the dialog.
		/// </summary>
		private RemoteFormServant  m_remoteForm;

		/// <summary>
		/// Importer
		/// </summary>
		private LexiconsImporter  m_lexiconsImporter;

		#endregion
		#region ILexiconsImporter
	
		/// <summary>
		/// Lexicons importer
		/// </summary>
		public ILexiconsImporter Importer
		{
			get
			{
				return m_lexiconsImporter;
			}
		}

		/// <summary>
		/// Is called to tell the view the import progress
		/// </summary>
		public void ImportProgress(ImportProgressArgs args)
		{
			// Progress is reported from the import thread, so the form may not exist yet or may
			// already be gone; progress is then dropped.
			if ( View != null )
			{
				View.ImportProgress(args);
			}
		}

		/// <summary>
		/// Displays a message box to communicate an error to the user.
		/// </summary>
		/// <param name="message">Message to display describing the error.</param>
		/// <param name="details">Details of the error message</param>
		/// <returns>Button that has been clicked on the message box.</returns>
		public DialogResult ShowError(ApplicationName applicationName, ImportMessage message, string details)
		{
			// Maps the import stage and program to a localized message; any unmatched stage or
			// program keeps the generic unknown-error text.
			if (View != null)
			{
				string errorMessage = Resources.StringErrorUnknownMessage;
				
				switch (message)
				{
					case ImportMessage.ErrorConnecting:
						if (applicationName == ApplicationName.LotusNotes)
						{
							errorMessage = Resources.StringErrorConnectingLotusNotesMessage;
						}
						if (applicationName == ApplicationName.MicrosoftOutlook)
						{
							errorMessage = Resources.StringErrorConnectingMicrosoftOutlookMessage;
						}
						break;
					case ImportMessage.ErrorAddingWordsToLexicon:
						errorMessage = Resources.StringErrorAddingWordsToLexiconMessage;
						break;
					case ImportMessage.ErrorAccessingAddressBooks:
						if (applicationName == ApplicationName.LotusNotes)
						{
							errorMessage = Resources.StringErrorAccessingAddressBooksLotusNotesMessage;
						}
						if (applicationName == ApplicationName.MicrosoftOutlook)
						{
							errorMessage = Resources.StringErrorAccessingAddressBooksMicrosoftOutlookMessage;
						}
						break;
					case ImportMessage.ErrorAccessingDictionary:
						errorMessage = Resources.StringErrorAccessingDictionaryMessage;
						break;
				}

				return View.ShowError(errorMessage, details);
			}

			// With no form to ask, Abort is returned, the same answer the importer gives for an
			// unrecognised sender.
			return DialogResult.Abort;
		}

		#endregion
	}
}
