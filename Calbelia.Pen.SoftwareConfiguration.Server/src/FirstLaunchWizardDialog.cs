/*
 * Runs a four-page wizard on one fixed-size dialog. The constructor builds the page array from the
 * designer panels, fills the language combo box through the helper, and shows page 0. Back and
 * Next only move an index and call ShowPage, which keeps one panel visible and decides which
 * buttons respond. Finish and Cancel close the form through their DialogResult values. The
 * word-list button does nothing until FirstLaunchController is assigned, and the three application
 * combo boxes are exposed directly so the controller can fill and read them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.SoftwareConfiguration
{
	/// <summary>
	/// First-launch wizard: a welcome page, the handwriting language, the applications that
	/// receive e-mails, to-do and calendar entries, and the word-list import. Finish closes with
	/// OK and Cancel with Cancel; the controller saves the choices when the form closes.
	/// </summary>
	public class FirstLaunchWizardDialog : Calbelia.Pen.IoDialog
	{
		private System.Windows.Forms.Panel m_panelWelcome;
		private System.Windows.Forms.Label m_labelWelcome;
		private System.Windows.Forms.Panel m_panelLanguage;
		private System.Windows.Forms.Label m_labelLanguage;
		private System.Windows.Forms.ComboBox m_comboBoxLanguage;
		private System.Windows.Forms.Panel m_panelExport;
		private System.Windows.Forms.Label m_labelExport;
		private System.Windows.Forms.Label m_labelEmail;
		private System.Windows.Forms.ComboBox m_comboBoxEmail;
		private System.Windows.Forms.Label m_labelToDo;
		private System.Windows.Forms.ComboBox m_comboBoxToDo;
		private System.Windows.Forms.Label m_labelCalendar;
		private System.Windows.Forms.ComboBox m_comboBoxCalendar;
		private System.Windows.Forms.Panel m_panelLexicons;
		private System.Windows.Forms.Label m_labelLexicons;
		private System.Windows.Forms.Button m_buttonImportLexicons;
		private System.Windows.Forms.Button m_buttonBack;
		private System.Windows.Forms.Button m_buttonNext;
		private System.Windows.Forms.Button m_buttonFinish;
		private System.Windows.Forms.Button m_buttonCancel;

		/// <summary>
		/// Pages in wizard order; ShowPage and the navigation handlers index into this array, so
		/// its order is the order the user walks through.
		/// </summary>
		private Panel[] m_pages;
		/// <summary>
		/// Index of the visible page; only ShowPage sets it, and the handlers check the bounds
		/// before calling it, so it stays within m_pages.
		/// </summary>
		private int m_page = 0;
		private FirstLaunchWizardController m_controller;

		/// <summary>
		/// The handwriting tab's languages, with English (US): the language the controller
		/// shows for the default culture ("en").
		/// </summary>
		private uint[] Languages = { (uint)LanguageType.French, (uint)LanguageType.German, (uint)LanguageType.English, (uint)LanguageType.EnglishUS,
									   (uint)LanguageType.Spanish, (uint)LanguageType.Italian, (uint)LanguageType.Danish,
									   (uint)LanguageType.Norway, (uint)LanguageType.Swedish };
		private Calbelia.Pen.HandwritingRecognition.LanguageComboBoxHelper m_languageHelper;

		private System.ComponentModel.Container components = null;

		public FirstLaunchWizardDialog()
		{
			InitializeComponent();
			// Built after InitializeComponent because the panels are null before it runs; a page
			// added here gets navigation and button states from ShowPage without further code.
			m_pages = new Panel[] { m_panelWelcome, m_panelLanguage, m_panelExport, m_panelLexicons };
			m_languageHelper = new Calbelia.Pen.HandwritingRecognition.LanguageComboBoxHelper(m_comboBoxLanguage);
			// Fill must run before DefaultLanguage is read or set, because both go through the
			// helper's hold on the combo box.
			m_languageHelper.Fill(Languages);
			ShowPage(0);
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirstLaunchWizardDialog));
			this.m_panelWelcome = new System.Windows.Forms.Panel();
			this.m_labelWelcome = new System.Windows.Forms.Label();
			this.m_panelLanguage = new System.Windows.Forms.Panel();
			this.m_labelLanguage = new System.Windows.Forms.Label();
			this.m_comboBoxLanguage = new System.Windows.Forms.ComboBox();
			this.m_panelExport = new System.Windows.Forms.Panel();
			this.m_labelExport = new System.Windows.Forms.Label();
			this.m_labelEmail = new System.Windows.Forms.Label();
			this.m_comboBoxEmail = new System.Windows.Forms.ComboBox();
			this.m_labelToDo = new System.Windows.Forms.Label();
			this.m_comboBoxToDo = new System.Windows.Forms.ComboBox();
			this.m_labelCalendar = new System.Windows.Forms.Label();
			this.m_comboBoxCalendar = new System.Windows.Forms.ComboBox();
			this.m_panelLexicons = new System.Windows.Forms.Panel();
			this.m_labelLexicons = new System.Windows.Forms.Label();
			this.m_buttonImportLexicons = new System.Windows.Forms.Button();
			this.m_buttonBack = new System.Windows.Forms.Button();
			this.m_buttonNext = new System.Windows.Forms.Button();
			this.m_buttonFinish = new System.Windows.Forms.Button();
			this.m_buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// pages
			resources.ApplyResources(this.m_panelWelcome, "m_panelWelcome");
			this.m_panelWelcome.Controls.Add(this.m_labelWelcome);
			resources.ApplyResources(this.m_labelWelcome, "m_labelWelcome");
			resources.ApplyResources(this.m_panelLanguage, "m_panelLanguage");
			this.m_panelLanguage.Controls.Add(this.m_labelLanguage);
			this.m_panelLanguage.Controls.Add(this.m_comboBoxLanguage);
			resources.ApplyResources(this.m_labelLanguage, "m_labelLanguage");
			resources.ApplyResources(this.m_comboBoxLanguage, "m_comboBoxLanguage");
			this.m_comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.m_panelExport, "m_panelExport");
			this.m_panelExport.Controls.Add(this.m_labelExport);
			this.m_panelExport.Controls.Add(this.m_labelEmail);
			this.m_panelExport.Controls.Add(this.m_comboBoxEmail);
			this.m_panelExport.Controls.Add(this.m_labelToDo);
			this.m_panelExport.Controls.Add(this.m_comboBoxToDo);
			this.m_panelExport.Controls.Add(this.m_labelCalendar);
			this.m_panelExport.Controls.Add(this.m_comboBoxCalendar);
			resources.ApplyResources(this.m_labelExport, "m_labelExport");
			resources.ApplyResources(this.m_labelEmail, "m_labelEmail");
			resources.ApplyResources(this.m_comboBoxEmail, "m_comboBoxEmail");
			this.m_comboBoxEmail.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.m_labelToDo, "m_labelToDo");
			resources.ApplyResources(this.m_comboBoxToDo, "m_comboBoxToDo");
			this.m_comboBoxToDo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.m_labelCalendar, "m_labelCalendar");
			resources.ApplyResources(this.m_comboBoxCalendar, "m_comboBoxCalendar");
			this.m_comboBoxCalendar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.m_panelLexicons, "m_panelLexicons");
			this.m_panelLexicons.Controls.Add(this.m_labelLexicons);
			this.m_panelLexicons.Controls.Add(this.m_buttonImportLexicons);
			resources.ApplyResources(this.m_labelLexicons, "m_labelLexicons");
			resources.ApplyResources(this.m_buttonImportLexicons, "m_buttonImportLexicons");
			this.m_buttonImportLexicons.Click += new System.EventHandler(this.OnButtonImportLexiconsClick);
			// buttons
			resources.ApplyResources(this.m_buttonBack, "m_buttonBack");
			this.m_buttonBack.Click += new System.EventHandler(this.OnButtonBackClick);
			resources.ApplyResources(this.m_buttonNext, "m_buttonNext");
			this.m_buttonNext.Click += new System.EventHandler(this.OnButtonNextClick);
			resources.ApplyResources(this.m_buttonFinish, "m_buttonFinish");
			this.m_buttonFinish.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
			this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			// 
			// FirstLaunchWizardDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AcceptButton = this.m_buttonNext;
			this.CancelButton = this.m_buttonCancel;
			this.Controls.Add(this.m_panelWelcome);
			this.Controls.Add(this.m_panelLanguage);
			this.Controls.Add(this.m_panelExport);
			this.Controls.Add(this.m_panelLexicons);
			this.Controls.Add(this.m_buttonBack);
			this.Controls.Add(this.m_buttonNext);
			this.Controls.Add(this.m_buttonFinish);
			this.Controls.Add(this.m_buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FirstLaunchWizardDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}
		#endregion

		#region Properties

		/// <summary>Handwriting language chosen on the language page.</summary>
		public LanguageType DefaultLanguage
		{
			// The helper hands back the uint values given to Fill, and they are cast straight back
			// to LanguageType.
			get { return (LanguageType)m_languageHelper.GetSelectedValue(); }
			set { m_languageHelper.SetSelectedValue((uint)value); }
		}

		public FirstLaunchWizardController FirstLaunchController
		{
			get { return m_controller; }
			set { m_controller = value; }
		}

		public ComboBox EmailApps
		{
			get { return m_comboBoxEmail; }
		}

		public ComboBox ToDoApps
		{
			get { return m_comboBoxToDo; }
		}

		public ComboBox CalendarApps
		{
			get { return m_comboBoxCalendar; }
		}

		#endregion

		private void ShowPage(int page)
		{
			m_page = page;
			for (int i = 0; i < m_pages.Length; i++)
			{
				// The panels are all in the form's controls, so hiding every panel but the chosen
				// one is what switches pages.
				m_pages[i].Visible = i == page;
			}
			m_buttonBack.Enabled = page > 0;
			// On the last page (index 3 of 4) Next is disabled and Enter goes to Finish, which
			// closes with OK; on pages 0 to 2 Enter advances.
			m_buttonNext.Enabled = page < m_pages.Length - 1;
			this.AcceptButton = page < m_pages.Length - 1 ? m_buttonNext : m_buttonFinish;
		}

		#region Events Handling

		private void OnButtonBackClick(object sender, EventArgs e)
		{
			if (m_page > 0)
			{
				ShowPage(m_page - 1);
			}
		}

		private void OnButtonNextClick(object sender, EventArgs e)
		{
			if (m_page < m_pages.Length - 1)
			{
				ShowPage(m_page + 1);
			}
		}

		private void OnButtonImportLexiconsClick(object sender, EventArgs e)
		{
			// With no controller assigned, the click is ignored.
			if (m_controller != null)
			{
				m_controller.LexiconsImport();
			}
		}

		#endregion
	}
}
