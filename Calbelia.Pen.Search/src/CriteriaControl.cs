/*
 * Turns the criteria the user enters into criteria on a SearchController's configuration, starts
 * the search and follows it to its end. Each Search builds a fresh controller and result list. The
 * controller reports from its own thread, and OnProgress moves each report to the UI thread,
 * updates the status text and buttons, then passes it on through ProgressHandler. The Memento
 * loaded in the constructor holds the text histories and the expanded state until SaveConfig
 * writes them back.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.UI.Extensions;

namespace Calbelia.Pen.Search
{
	/// <summary>
	/// The search criteria of the search form: words, file name, folder, forms and, when expanded,
	/// the date. It runs the search through a SearchController and reports its progress.
	/// </summary>
	public class CriteriaControl : UserControl
	{
		#region Members

		private Label m_textLabel;
		private ComboBox m_textComboBox;
		private Label m_fileNameLabel;
		private ComboBox m_fileNameComboBox;
		private Label m_folderLabel;
		private TextBox m_folderTextBox;
		private ButtonEx m_browseButton;
		private CheckBox m_subfoldersCheckBox;
		private CheckBox m_includeFormsCheckBox;
		private ButtonEx m_moreButton;
		private Panel m_datePanel;
		private ComboBox m_dateTypeComboBox;
		private ComboBox m_dateRangeComboBox;
		private DateTimePicker m_datePicker;
		private DateTimePicker m_secondDatePicker;
		private Label m_statusLabel;
		private ButtonEx m_searchButton;
		private ButtonEx m_stopButton;
		private ButtonEx m_cancelButton;

		private SearchController m_controller;
		/// <summary>
		/// Replaced by a new list when a search starts and by the controller's own list when it
		/// finishes; callers holding an older reference keep the older results.
		/// </summary>
		private ArrayList m_results = new ArrayList();
		private Memento m_memento;
		private bool m_isExpanded;
		private EventHandler m_cancelHandler;

		/// <summary>
		/// The two heights differ by 80 pixels, the room the date panel needs at y 172 with a
		/// height of 60; IsExpanded shows or hides that panel.
		/// </summary>
		private static readonly Size CollapsedControlSize = new Size(440, 200);
		private static readonly Size ExpandedControlSize = new Size(440, 280);

		#endregion

		#region Events

		/// <summary>Raised for each progress notification of the search, on the control's thread.</summary>
		public event ProgressEventHandler ProgressHandler;

		/// <summary>Raised when the date criteria are shown or hidden.</summary>
		public event EventHandler IsExpandedEventHandler;

		/// <summary>Called when the user cancels the form.</summary>
		public EventHandler CancelHandler
		{
			get { return m_cancelHandler; }
			set { m_cancelHandler = value; }
		}

		#endregion

		#region Constructors

		public CriteriaControl()
		{
			InitializeComponent();

			new DateTypeComboBoxHelper(m_dateTypeComboBox).Fill(new uint[] {
				(uint)DateCriterion.DateTypeType.Download, (uint)DateCriterion.DateTypeType.LastDownloadOnly,
				(uint)DateCriterion.DateTypeType.Creation, (uint)DateCriterion.DateTypeType.Modification });
			new DateRangeComboBoxHelper(m_dateRangeComboBox).Fill(new uint[] {
				(uint)DateCriterion.DateRangeType.Any, (uint)DateCriterion.DateRangeType.Today,
				(uint)DateCriterion.DateRangeType.Yesterday, (uint)DateCriterion.DateRangeType.WithinTwoDays,
				(uint)DateCriterion.DateRangeType.WithinTwoWeeks, (uint)DateCriterion.DateRangeType.WithinTwoMonths,
				(uint)DateCriterion.DateRangeType.Exactly, (uint)DateCriterion.DateRangeType.Before,
				(uint)DateCriterion.DateRangeType.After });
			// The helpers must fill the lists before the index is set. Index 0 then selects
			// Download and Any, so a fresh control sets no date filter.
			m_dateTypeComboBox.SelectedIndex = 0;
			m_dateRangeComboBox.SelectedIndex = 0;

			// The last searched texts and file names come back, and the date part opens as it was left.
			m_memento = new MementoSerializer().Load();
			m_textComboBox.Items.AddRange(m_memento.LastSearchedTexts);
			m_fileNameComboBox.Items.AddRange(m_memento.LastSearchedFileNamePatterns);
			// The file name field always starts at the default pattern; saved patterns stay only
			// as list entries.
			m_fileNameComboBox.Text = Visitor.DefaultNamePattern;
			m_folderTextBox.Text = Configuration.DocumentsDir;
			// Set after InitializeComponent because the setter touches the date panel and the More
			// button; nothing has subscribed to IsExpandedEventHandler yet, so only the layout
			// changes.
			IsExpanded = m_memento.IsExpanded;
			UpdateButtons();
		}

		private void InitializeComponent()
		{
			m_textLabel = new Label();
			m_textComboBox = new ComboBox();
			m_fileNameLabel = new Label();
			m_fileNameComboBox = new ComboBox();
			m_folderLabel = new Label();
			m_folderTextBox = new TextBox();
			m_browseButton = new ButtonEx();
			m_subfoldersCheckBox = new CheckBox();
			m_includeFormsCheckBox = new CheckBox();
			m_moreButton = new ButtonEx();
			m_datePanel = new Panel();
			m_dateTypeComboBox = new ComboBox();
			m_dateRangeComboBox = new ComboBox();
			m_datePicker = new DateTimePicker();
			m_secondDatePicker = new DateTimePicker();
			m_statusLabel = new Label();
			m_searchButton = new ButtonEx();
			m_stopButton = new ButtonEx();
			m_cancelButton = new ButtonEx();
			SuspendLayout();

			m_textLabel.Text = Resources.Manager.GetString("LabelContainingText");
			m_textLabel.SetBounds(8, 10, 120, 20);
			m_textComboBox.SetBounds(130, 8, 200, 21);
			m_textComboBox.Name = "m_textComboBox";
			m_fileNameLabel.Text = Resources.Manager.GetString("LabelFileName");
			m_fileNameLabel.SetBounds(8, 38, 120, 20);
			m_fileNameComboBox.SetBounds(130, 36, 200, 21);
			m_folderLabel.Text = Resources.Manager.GetString("LabelLookIn");
			m_folderLabel.SetBounds(8, 66, 120, 20);
			m_folderTextBox.SetBounds(130, 64, 200, 21);
			m_browseButton.Text = Resources.Manager.GetString("ButtonBrowse");
			m_browseButton.SetBounds(340, 63, 90, 23);
			m_browseButton.Click += new EventHandler(OnBrowse);
			m_subfoldersCheckBox.Text = Resources.Manager.GetString("CheckBoxSubfolders");
			m_subfoldersCheckBox.SetBounds(130, 92, 200, 20);
			m_subfoldersCheckBox.Checked = true;
			m_includeFormsCheckBox.Text = Resources.Manager.GetString("CheckBoxIncludeForms");
			m_includeFormsCheckBox.SetBounds(130, 114, 200, 20);
			m_includeFormsCheckBox.Checked = true;
			m_moreButton.SetBounds(8, 140, 110, 23);
			m_moreButton.Click += new EventHandler(OnMore);
			m_statusLabel.SetBounds(130, 144, 200, 20);

			m_searchButton.Text = Resources.Manager.GetString("ButtonSearch");
			m_searchButton.SetBounds(340, 8, 90, 23);
			m_searchButton.Click += new EventHandler(OnSearch);
			m_stopButton.Text = Resources.Manager.GetString("ButtonStop");
			m_stopButton.SetBounds(340, 36, 90, 23);
			m_stopButton.Click += new EventHandler(OnStop);
			m_cancelButton.Text = Resources.Manager.GetString("ButtonCancel");
			m_cancelButton.SetBounds(340, 140, 90, 23);
			m_cancelButton.Click += new EventHandler(OnCancel);

			m_dateTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			m_dateTypeComboBox.SetBounds(0, 0, 200, 21);
			m_dateRangeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			m_dateRangeComboBox.SetBounds(0, 28, 200, 21);
			m_datePicker.SetBounds(210, 0, 150, 21);
			m_secondDatePicker.SetBounds(210, 28, 150, 21);
			m_datePanel.SetBounds(130, 172, 300, 60);
			m_datePanel.Controls.AddRange(new Control[] { m_dateTypeComboBox, m_dateRangeComboBox, m_datePicker, m_secondDatePicker });

			Controls.AddRange(new Control[] { m_textLabel, m_textComboBox, m_fileNameLabel, m_fileNameComboBox,
				m_folderLabel, m_folderTextBox, m_browseButton, m_subfoldersCheckBox, m_includeFormsCheckBox,
				m_moreButton, m_statusLabel, m_searchButton, m_stopButton, m_cancelButton, m_datePanel });
			Name = "CriteriaControl";
			Size = ExpandedControlSize;
			ResumeLayout(false);
		}

		#endregion

		#region Properties

		public string Folder
		{
			get { return m_folderTextBox.Text; }
			set { m_folderTextBox.Text = value; }
		}

		/// <summary>The words of the searched text.</summary>
		public string[] SearchedWords
		{
			// Splits on spaces and tabs and drops empty pieces: "  ink  pen\t" gives "ink" and
			// "pen", and blank text gives an empty array, so no text criterion is added.
			get { return m_textComboBox.Text.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries); }
		}

		public bool IncludeForms
		{
			get { return m_includeFormsCheckBox.Checked; }
			set { m_includeFormsCheckBox.Checked = value; }
		}

		public bool IsRunning
		{
			// False before the first search, since only Search sets m_controller.
			get { return m_controller != null && m_controller.Execution.IsRunning; }
		}

		/// <summary>The ResultItems found by the last search.</summary>
		public ArrayList Results
		{
			get { return m_results; }
		}

		public bool IsExpanded
		{
			get { return m_isExpanded; }
			set
			{
				m_isExpanded = value;
				m_datePanel.Visible = value;
				m_moreButton.Text = Resources.Manager.GetString(value ? "ButtonLessOptions" : "ButtonMoreOptions");
				Size = value ? ExpandedControlSize : CollapsedControlSize;
				if (IsExpandedEventHandler != null)
				{
					IsExpandedEventHandler(this, EventArgs.Empty);
				}
			}
		}

		public Size ExpandedSize
		{
			get { return ExpandedControlSize; }
		}

		public Size CollapsedSize
		{
			get { return CollapsedControlSize; }
		}

		public Button CancelButton
		{
			get { return m_cancelButton; }
		}

		#endregion

		#region Methods

		/// <summary>Starts a search with the criteria shown.</summary>
		public void Search()
		{
			// A click while a search runs is ignored instead of starting a second controller.
			if (IsRunning)
			{
				return;
			}
			// Texts join the history before the search starts, so they are kept even when nothing
			// is found.
			RememberText(m_textComboBox);
			RememberText(m_fileNameComboBox);

			// A new list, so Results does not return the previous search's items while this one
			// runs.
			m_results = new ArrayList();
			m_controller = new SearchController(Folder);
			IConfiguration configuration = m_controller.Configuration;
			// Cleared so that only the criteria added below apply. Each word becomes its own
			// ContainingTextCriterion, and NotFormCriterion is added only when forms are excluded.
			configuration.Clear();
			configuration.ShortFileNamePattern = m_fileNameComboBox.Text.Length > 0 ? m_fileNameComboBox.Text : Visitor.DefaultNamePattern;
			configuration.IsRecursive = m_subfoldersCheckBox.Checked;
			foreach (string word in SearchedWords)
			{
				configuration.Add(new ContainingTextCriterion(word));
			}
			if (!IncludeForms)
			{
				configuration.Add(new NotFormCriterion());
			}
			ICriterion dateCriterion = CreateDateCriterion();
			if (dateCriterion != null)
			{
				configuration.Add(dateCriterion);
			}

			// The handler is attached before Start, so the worker has it from its first report.
			m_controller.Execution.ProgressHandler = new ProgressEventHandler(OnProgress);
			m_statusLabel.Text = Resources.Manager.GetString("StatusSearching");
			m_controller.Execution.Start();
			UpdateButtons();
		}

		public void Stop()
		{
			if (IsRunning)
			{
				m_controller.Execution.Stop();
			}
			UpdateButtons();
		}

		/// <summary>Saves the last searched texts and file names, and whether the date part is shown.</summary>
		public void SaveConfig()
		{
			// RememberText inserts at index 0, so the saved lists run from the newest entry to the
			// oldest.
			m_memento.LastSearchedTexts = ItemsOf(m_textComboBox);
			m_memento.LastSearchedFileNamePatterns = ItemsOf(m_fileNameComboBox);
			m_memento.IsExpanded = IsExpanded;
			new MementoSerializer().Save(m_memento);
		}

		/// <summary>
		/// The date criterion chosen, or null for any date. Today, yesterday and the "within"
		/// ranges count back from now; exactly, before and after use the first date, and both
		/// dates bound the range when the second date is later.
		/// </summary>
		private ICriterion CreateDateCriterion()
		{
			// A collapsed control never filters by date, whatever the hidden lists still hold.
			if (!IsExpanded)
			{
				return null;
			}
			uint type = ((ComboBoxItem)m_dateTypeComboBox.SelectedItem).Value;
			DateCriterion.DateRangeType range = (DateCriterion.DateRangeType)((ComboBoxItem)m_dateRangeComboBox.SelectedItem).Value;
			if (range == DateCriterion.DateRangeType.Any)
			{
				return null;
			}
			DateTime today = DateTime.Today;
			// .Date drops the picker's time of day, so every bound below falls on a midnight or
			// one tick before it.
			DateTime date = m_datePicker.Value.Date;
			DateTime min = DateTime.MinValue;
			DateTime max = DateTime.MaxValue;
			switch (range)
			{
				case DateCriterion.DateRangeType.Today: min = today; break;
				// Yesterday runs from yesterday 00:00 to one tick before today 00:00. Today and
				// the within ranges leave max at MaxValue, so WithinTwoDays covers yesterday and
				// today.
				case DateCriterion.DateRangeType.Yesterday: min = today.AddDays(-1); max = today.AddTicks(-1); break;
				case DateCriterion.DateRangeType.WithinTwoDays: min = today.AddDays(-1); break;
				case DateCriterion.DateRangeType.WithinTwoWeeks: min = today.AddDays(-14); break;
				case DateCriterion.DateRangeType.WithinTwoMonths: min = today.AddMonths(-2); break;
				// Exactly covers the whole picked day, from its midnight to one tick before the
				// next. Before ends one tick before the picked day, and After starts at the
				// following midnight, so both leave the picked day out.
				case DateCriterion.DateRangeType.Exactly: min = date; max = date.AddDays(1).AddTicks(-1); break;
				case DateCriterion.DateRangeType.Before: max = date.AddTicks(-1); break;
				case DateCriterion.DateRangeType.After: min = date.AddDays(1); break;
			}
			// Only Exactly uses the second date. If it is later, max moves to the end of that day:
			// first date day D and second date day D+3 give D 00:00 to D+3 23:59:59.9999999.
			if (m_secondDatePicker.Value.Date > date && range == DateCriterion.DateRangeType.Exactly)
			{
				max = m_secondDatePicker.Value.Date.AddDays(1).AddTicks(-1);
			}
			// Dates are written in the sortable "s" form with the invariant culture, so the text
			// does not depend on the user's locale; type and range are written as their numbers.
			string xml = string.Format(CultureInfo.InvariantCulture,
				"<DateCriterion><Type>{0}</Type><Range>{1}</Range><Date>{2}</Date><MinDate>{3}</MinDate><MaxDate>{4}</MaxDate></DateCriterion>",
				type, (uint)range, date.ToString("s"), min.ToString("s"), max.ToString("s"));
			return new DateCriterion(xml);
		}

		private static void RememberText(ComboBox comboBox)
		{
			string text = comboBox.Text;
			// Empty text and texts already listed are skipped; a repeated text keeps its old place
			// instead of moving to the top.
			if (text.Length > 0 && !comboBox.Items.Contains(text))
			{
				comboBox.Items.Insert(0, text);
			}
		}

		private static string[] ItemsOf(ComboBox comboBox)
		{
			string[] items = new string[comboBox.Items.Count];
			comboBox.Items.CopyTo(items, 0);
			return items;
		}

		private void UpdateButtons()
		{
			bool running = IsRunning;
			m_searchButton.Enabled = !running;
			m_stopButton.Enabled = running;
		}

		#endregion

		#region Control events

		/// <summary>The search reports from its worker thread; the report is passed on on the control's thread.</summary>
		private void OnProgress(object sender, ProgressEventArgs e)
		{
			if (InvokeRequired)
			{
				// BeginInvoke queues the same call on the UI thread without making the worker
				// wait, and that second pass does the work.
				BeginInvoke(new ProgressEventHandler(OnProgress), new object[] { sender, e });
				return;
			}
			if (e.IsFinished)
			{
				// On the final report the controller's list becomes Results, and the status shows
				// its count.
				m_results = m_controller.Results;
				m_statusLabel.Text = string.Format(Resources.Manager.GetString("StatusFound"), m_results.Count);
			}
			else
			{
				// ProgressRate is a fraction: 0.375 shows as 37, because the cast truncates rather
				// than rounds.
				m_statusLabel.Text = string.Format(Resources.Manager.GetString("StatusProgress"), (int)(e.ProgressRate * 100), e.FoundDocumentCount);
			}
			// The buttons follow the execution state at each report, which re-enables Search once
			// the execution no longer reports running.
			UpdateButtons();
			if (ProgressHandler != null)
			{
				// Subscribers run on the UI thread after Results and the status text are updated.
				ProgressHandler(this, e);
			}
		}

		private void OnSearch(object sender, EventArgs e)
		{
			Search();
		}

		private void OnStop(object sender, EventArgs e)
		{
			Stop();
		}

		private void OnCancel(object sender, EventArgs e)
		{
			// The stop request is made before the cancel handler runs, so the form reacts only
			// afterwards.
			Stop();
			if (m_cancelHandler != null)
			{
				m_cancelHandler(this, e);
			}
		}

		private void OnMore(object sender, EventArgs e)
		{
			IsExpanded = !IsExpanded;
		}

		private void OnBrowse(object sender, EventArgs e)
		{
			using (Calbelia.UI.Extensions.FolderBrowserDialog dialog = new Calbelia.UI.Extensions.FolderBrowserDialog())
			{
				// The dialog opens at the current folder only if that folder exists; Cancel leaves
				// Folder unchanged.
				if (Directory.Exists(Folder))
				{
					dialog.SelectedPath = Folder;
				}
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					Folder = dialog.SelectedPath;
				}
			}
		}

		#endregion
	}
}
