/*
 * Runs one import after another for the applications the user checked and that are available,
 * holding them in a queue. Import fills the queue and starts the first application. Each progress
 * report goes through ImportProgress, which moves to the UI thread and, once a run reports it is
 * finished, starts the next queued application or ends the session. Stop sets a flag and stops the
 * running importer, so later work empties the queue instead of starting more. ShowError blocks its
 * caller until the user answers, and the controller must be set before Import does anything.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Calbelia.ApplicationInterfacers;

namespace Calbelia.Pen.SoftwareConfiguration
{
	/// <summary>
	/// Word-list import wizard: choose Microsoft Outlook and/or Lotus Notes, then Import runs the
	/// controller's importer for each chosen application in turn and shows its progress. The
	/// dialog cannot be closed while an import runs.
	/// </summary>
	public class LexiconsImportWizardDialog : Calbelia.Pen.IoDialog
	{
		private System.Windows.Forms.Panel m_panelChoice;
		private System.Windows.Forms.Label m_labelChoice;
		private System.Windows.Forms.CheckBox m_checkBoxOutlook;
		private System.Windows.Forms.CheckBox m_checkBoxLotusNotes;
		private System.Windows.Forms.Panel m_panelNoApplication;
		private System.Windows.Forms.Label m_labelNoApplication;
		private System.Windows.Forms.ProgressBar m_progressBar;
		private System.Windows.Forms.Label m_labelProgress;
		private System.Windows.Forms.Button m_buttonImport;
		private System.Windows.Forms.Button m_buttonStop;
		private System.Windows.Forms.Button m_buttonClose;

		private LexiconsImportWizardController m_controller;
		/// <summary>Applications still to import, in order.</summary>
		private System.Collections.Queue m_pending = new System.Collections.Queue();
		/// <summary>
		/// Set by Stop and cleared by Import; StartNext checks it so that no further queued
		/// application starts after a stop.
		/// </summary>
		private bool m_stopped;

		private System.ComponentModel.Container components = null;

		public LexiconsImportWizardDialog()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LexiconsImportWizardDialog));
			this.m_panelChoice = new System.Windows.Forms.Panel();
			this.m_labelChoice = new System.Windows.Forms.Label();
			this.m_checkBoxOutlook = new System.Windows.Forms.CheckBox();
			this.m_checkBoxLotusNotes = new System.Windows.Forms.CheckBox();
			this.m_panelNoApplication = new System.Windows.Forms.Panel();
			this.m_labelNoApplication = new System.Windows.Forms.Label();
			this.m_progressBar = new System.Windows.Forms.ProgressBar();
			this.m_labelProgress = new System.Windows.Forms.Label();
			this.m_buttonImport = new System.Windows.Forms.Button();
			this.m_buttonStop = new System.Windows.Forms.Button();
			this.m_buttonClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			resources.ApplyResources(this.m_panelChoice, "m_panelChoice");
			this.m_panelChoice.Controls.Add(this.m_labelChoice);
			this.m_panelChoice.Controls.Add(this.m_checkBoxOutlook);
			this.m_panelChoice.Controls.Add(this.m_checkBoxLotusNotes);
			resources.ApplyResources(this.m_labelChoice, "m_labelChoice");
			resources.ApplyResources(this.m_checkBoxOutlook, "m_checkBoxOutlook");
			resources.ApplyResources(this.m_checkBoxLotusNotes, "m_checkBoxLotusNotes");
			resources.ApplyResources(this.m_panelNoApplication, "m_panelNoApplication");
			this.m_panelNoApplication.Controls.Add(this.m_labelNoApplication);
			this.m_panelNoApplication.Visible = false;
			resources.ApplyResources(this.m_labelNoApplication, "m_labelNoApplication");
			resources.ApplyResources(this.m_progressBar, "m_progressBar");
			this.m_progressBar.Maximum = 100;
			resources.ApplyResources(this.m_labelProgress, "m_labelProgress");
			resources.ApplyResources(this.m_buttonImport, "m_buttonImport");
			this.m_buttonImport.Click += new System.EventHandler(this.OnButtonImportClick);
			resources.ApplyResources(this.m_buttonStop, "m_buttonStop");
			this.m_buttonStop.Enabled = false;
			this.m_buttonStop.Click += new System.EventHandler(this.OnButtonStopClick);
			resources.ApplyResources(this.m_buttonClose, "m_buttonClose");
			this.m_buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.m_buttonClose;
			this.Controls.Add(this.m_panelChoice);
			this.Controls.Add(this.m_panelNoApplication);
			this.Controls.Add(this.m_progressBar);
			this.Controls.Add(this.m_labelProgress);
			this.Controls.Add(this.m_buttonImport);
			this.Controls.Add(this.m_buttonStop);
			this.Controls.Add(this.m_buttonClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LexiconsImportWizardDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.OnDialogClosing);
			this.ResumeLayout(false);
		}
		#endregion

		#region Properties

		public LexiconsImportWizardController LexiconsImportController
		{
			get { return m_controller; }
			set { m_controller = value; }
		}

		public bool ImportOutlookLexicons
		{
			get { return m_checkBoxOutlook.Checked; }
			set { m_checkBoxOutlook.Checked = value; }
		}

		public bool ImportLotusNotesLexicons
		{
			get { return m_checkBoxLotusNotes.Checked; }
			set { m_checkBoxLotusNotes.Checked = value; }
		}

		public bool AvailableOutlookApplication
		{
			get { return m_checkBoxOutlook.Enabled; }
			set { m_checkBoxOutlook.Enabled = value; }
		}

		public bool AvailableLotusNotesApplication
		{
			get { return m_checkBoxLotusNotes.Enabled; }
			set { m_checkBoxLotusNotes.Enabled = value; }
		}

		#endregion

		/// <summary>
		/// Shows that no mail program to import from is installed; only Close is left.
		/// </summary>
		public void SetNoAvailableApplicationsControl()
		{
			m_panelChoice.Visible = false;
			m_panelNoApplication.Visible = true;
			m_buttonImport.Enabled = false;
			m_progressBar.Visible = false;
			m_labelProgress.Visible = false;
		}

		/// <summary>
		/// Progress of the running import, reported from the import thread.
		/// </summary>
		public void ImportProgress(ImportProgressArgs args)
		{
			if (InvokeRequired)
			{
				// BeginInvoke does not wait, so the reporting thread goes on while the report is
				// replayed on the UI thread.
				BeginInvoke(new ImportProgressHandler(ImportProgress), new object[] { args });
				return;
			}
			// The rate is scaled to a percentage and clamped to 0 to 100: 0.456 gives 45, 1.3
			// gives 100, and a negative rate gives 0.
			m_progressBar.Value = Math.Max(0, Math.Min(100, (int)(args.ProgressRate * 100)));
			m_labelProgress.Text = string.Format("{0} imported, {1} skipped, {2} word lists skipped. {3} s left.",
				args.ImportedRecordsCount, args.SkippedRecordsCount, args.SkippedLexiconsCount, args.EstimatedRemainingTimeInSec);
			if (args.IsFinished)
			{
				// StartNext runs on the UI thread here, as it does from the Import click, so the
				// queue is only touched from that thread.
				StartNext();
			}
		}

		private delegate void ImportProgressHandler(ImportProgressArgs args);
		private delegate DialogResult ShowErrorHandler(string message, string details);

		/// <summary>
		/// Asks the user what to do about an import error: Abort, Retry or Ignore.
		/// </summary>
		public DialogResult ShowError(string message, string details)
		{
			if (InvokeRequired)
			{
				// Invoke waits for the user's choice, so the calling thread receives the chosen
				// button as the return value.
				return (DialogResult)Invoke(new ShowErrorHandler(ShowError), new object[] { message, details });
			}
			// Details are appended after a blank line only when present; null or empty details
			// show the message alone.
			string text = details == null || details.Length == 0 ? message : message + "\n\n" + details;
			return MessageBox.Show(this, text, Text, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error);
		}

		private void StartNext()
		{
			// A stop or an empty queue ends the session: whatever remains queued is dropped and
			// the buttons return to their idle state.
			if (m_stopped || m_pending.Count == 0)
			{
				m_pending.Clear();
				SetRunning(false);
				return;
			}
			// The application is removed from the queue before its import starts, so a finish
			// report moves on to the next entry.
			m_controller.Importer.Start((ApplicationName)m_pending.Dequeue());
		}

		private void SetRunning(bool running)
		{
			// While an import runs only Stop is enabled and the check boxes are frozen, so the
			// choice cannot change during a session.
			m_buttonImport.Enabled = !running;
			m_buttonStop.Enabled = running;
			m_buttonClose.Enabled = !running;
			m_panelChoice.Enabled = !running;
		}

		#region Events Handling

		private void OnButtonImportClick(object sender, EventArgs e)
		{
			m_pending.Clear();
			// An application is queued only if it is checked and its check box is enabled, and the
			// first check box's application is queued before the second.
			if (ImportOutlookLexicons && AvailableOutlookApplication)
			{
				m_pending.Enqueue(ApplicationName.MicrosoftOutlook);
			}
			if (ImportLotusNotesLexicons && AvailableLotusNotesApplication)
			{
				m_pending.Enqueue(ApplicationName.LotusNotes);
			}
			// With nothing queued or no controller, the click does nothing and the buttons stay
			// idle.
			if (m_pending.Count == 0 || m_controller == null)
			{
				return;
			}
			m_stopped = false;
			// The bar is reset once per session, not once per application.
			m_progressBar.Value = 0;
			SetRunning(true);
			StartNext();
		}

		private void OnButtonStopClick(object sender, EventArgs e)
		{
			m_stopped = true;
			// The queue is left as it is; StartNext discards it the next time it runs and finds
			// the flag set.
			m_controller.Importer.Stop();
		}

		private void OnDialogClosing(object sender, CancelEventArgs e)
		{
			// Closing is refused while the importer runs, which also covers the title-bar close
			// button, since Close itself is disabled then.
			if (m_controller != null && m_controller.Importer.IsRunning)
			{
				MessageBox.Show(this, Resources.CloseDialogNotAllowedText, Resources.CloseDialogNotAllowedCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
				e.Cancel = true;
			}
		}

		#endregion
	}
}
