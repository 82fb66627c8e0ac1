/*
 * Edits the rules that link each handwritten activity to an action, using a property grid bound to
 * an ActivityActionSettings object, and builds a new RuleCollection from it whenever Rules is
 * read. Rules come from the IDownloadRules source, first when the dialog is built and again after
 * a confirmed restore of defaults. Extra parameters for each activity live in one of eight
 * ArrayLists that GetParametersList selects. Selecting or changing a grid entry swaps the settings
 * group box to a folder chooser for the three save actions, or to an empty control otherwise.
 * Folder edits rewrite that activity's parameter list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.Pen.Ink.Download;
using Calbelia.PlugIns.Core.Runtime;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.UI.Extensions;

namespace Calbelia.Pen.SoftwareConfiguration
{
	/// <summary>
	/// The dialog to display rule settings of the application. 
	/// </summary>
	public class EditActivity : IoDialog
	{
		#region Description

        /// <summary>
        /// Gets a value indicating whether the settings are changed.
        /// </summary>
        public bool IsSettingsChanged
        {
            // Set only through NotifySettingsChanged, which runs on a grid value change, a folder
            // change or a confirmed restore; merely selecting a grid entry leaves it false.
            get { return m_isSettingsChanged; }
        }

        /// <summary>
        /// Gets the rules read from GUI.
        /// </summary>
        public RuleCollection Rules
        {
            // Rebuilt on every read, so it reflects the grid and the parameter lists as they are
            // at that moment. For example, if Activities.Values holds three activities, three
            // rules come back, and an activity with an empty list gets a rule with an empty
            // parameter array.
            get
            {
                // Create an array of rules in the correct sequence
                ActivityType[] activitySequence = Activities.Values;

                // One rule is built for each entry of Activities.Values, in that order, so the
                // returned collection follows the activity sequence and not the order shown in the
                // grid.
                Rule[] newRules = new Rule[activitySequence.Length];
                for (int index=0; index <  newRules.Length; index++)
                {
                    // Get parameters of action 
                    ActivityType currentActivity = activitySequence[index];
                    // The parameters are copied into a new array, so later edits in the dialog do
                    // not change a rule that was already returned.
                    object[] parameters = new object[this.GetParametersList(currentActivity).Count];
                    // For an activity outside the mapped cases, each GetParametersList call
                    // returns its own new empty list, so the count is 0 and nothing is copied.
                    this.GetParametersList(currentActivity).CopyTo(0, parameters, 0, parameters.Length);

                    // Get the action id
                    AutomationPoint automationPoint = m_activityActionSettings.GetAutomationPoint(currentActivity);
                    // The action id is taken from the settings object, which the grid edits
                    // directly, so it holds the user's latest choice.
                    string actionId = automationPoint.ActionId;
                    // Create a new rule and add to array
                    newRules[index] = new Rule(currentActivity, actionId, parameters);
                }

                return new RuleCollection(newRules);
            }
        }

		#endregion

		#region Constructors and overrides

		/// <summary>
		/// Initializes a new instance of the <see cref="EditActivity"/> class.
		/// </summary>
		public EditActivity(IDownloadRules downloadRules)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Kept for the restore button, which writes new candidate rules to this same object
            // and reads its validated rules back.
            this.m_downloadRules = downloadRules;

			// The grid has to be bound to the settings object before SetRules, so that the Refresh
			// inside it shows the loaded action values.
			m_rulesPropertyGrid.SelectedObject = m_activityActionSettings;
            // Only the validated rules are loaded, not the raw candidate rules.
            SetRules(m_downloadRules.ValidatedRules);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary> 
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
                if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code

        private System.Windows.Forms.Button m_restoreButton;
        private System.Windows.Forms.Button m_buttonOk;
		private System.Windows.Forms.Button m_buttonCancel;
		private System.Windows.Forms.GroupBox m_settingsControlGroupBox;
		/// <summary>
		/// Starts as a plain UserControl from the designer; SetSettingsControl replaces it at run
		/// time. Because a plain UserControl is neither of the two replacement types, the first
		/// SetSettingsControl call with a value always rebuilds the group box.
		/// </summary>
		private System.Windows.Forms.UserControl m_settingsControl;
        private System.Windows.Forms.PropertyGrid m_rulesPropertyGrid;
        private System.Windows.Forms.Label m_labelActions;
        private System.Windows.Forms.Label m_labelActivities;
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Candidate rules
        /// </summary>
        private IDownloadRules m_downloadRules;
		/// <summary>
		/// One list per activity, chosen by GetParametersList. For the save actions, index 0 holds
		/// the folder string and, for SaveAsIoDocument only, index 1 holds true.
		/// </summary>
		private ArrayList m_emailParameters = new ArrayList();
		private ArrayList m_toDoEntryParameters = new ArrayList();
		private ArrayList m_calendarParameters = new ArrayList();
        private ArrayList m_noteParameters = new ArrayList();
        private ArrayList m_postItNoteParameters = new ArrayList();
        private ArrayList m_noneParameters = new ArrayList();
        private ArrayList m_drawingParameters = new ArrayList();
        private ArrayList m_otherParameters = new ArrayList();
        /// <summary>
        /// The settings for ActivityActions
        /// </summary>
		private ActivityActionSettings m_activityActionSettings = new ActivityActionSettings();
		private bool m_isSettingsChanged = false;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EditActivity));
            this.m_buttonOk = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_labelActions = new System.Windows.Forms.Label();
            this.m_labelActivities = new System.Windows.Forms.Label();
            this.m_settingsControlGroupBox = new System.Windows.Forms.GroupBox();
            this.m_settingsControl = new System.Windows.Forms.UserControl();
            this.m_restoreButton = new System.Windows.Forms.Button();
            this.m_rulesPropertyGrid = new System.Windows.Forms.PropertyGrid();
            this.m_settingsControlGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_buttonOk
            // 
            this.m_buttonOk.AccessibleDescription = resources.GetString("m_buttonOk.AccessibleDescription");
            this.m_buttonOk.AccessibleName = resources.GetString("m_buttonOk.AccessibleName");
            this.m_buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonOk.Anchor")));
            this.m_buttonOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonOk.BackgroundImage")));
            this.m_buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_buttonOk.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonOk.Dock")));
            this.m_buttonOk.Enabled = ((bool)(resources.GetObject("m_buttonOk.Enabled")));
            this.m_buttonOk.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonOk.FlatStyle")));
            this.m_buttonOk.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonOk.Font")));
            this.m_buttonOk.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonOk.Image")));
            this.m_buttonOk.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonOk.ImageAlign")));
            this.m_buttonOk.ImageIndex = ((int)(resources.GetObject("m_buttonOk.ImageIndex")));
            this.m_buttonOk.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonOk.ImeMode")));
            this.m_buttonOk.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonOk.Location")));
            this.m_buttonOk.Name = "m_buttonOk";
            this.m_buttonOk.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonOk.RightToLeft")));
            this.m_buttonOk.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonOk.Size")));
            this.m_buttonOk.TabIndex = ((int)(resources.GetObject("m_buttonOk.TabIndex")));
            this.m_buttonOk.Text = resources.GetString("m_buttonOk.Text");
            this.m_buttonOk.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonOk.TextAlign")));
            this.m_buttonOk.Visible = ((bool)(resources.GetObject("m_buttonOk.Visible")));
            // 
            // m_buttonCancel
            // 
            this.m_buttonCancel.AccessibleDescription = resources.GetString("m_buttonCancel.AccessibleDescription");
            this.m_buttonCancel.AccessibleName = resources.GetString("m_buttonCancel.AccessibleName");
            this.m_buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonCancel.Anchor")));
            this.m_buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonCancel.BackgroundImage")));
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonCancel.Dock")));
            this.m_buttonCancel.Enabled = ((bool)(resources.GetObject("m_buttonCancel.Enabled")));
            this.m_buttonCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonCancel.FlatStyle")));
            this.m_buttonCancel.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonCancel.Font")));
            this.m_buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonCancel.Image")));
            this.m_buttonCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonCancel.ImageAlign")));
            this.m_buttonCancel.ImageIndex = ((int)(resources.GetObject("m_buttonCancel.ImageIndex")));
            this.m_buttonCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonCancel.ImeMode")));
            this.m_buttonCancel.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonCancel.Location")));
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonCancel.RightToLeft")));
            this.m_buttonCancel.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonCancel.Size")));
            this.m_buttonCancel.TabIndex = ((int)(resources.GetObject("m_buttonCancel.TabIndex")));
            this.m_buttonCancel.Text = resources.GetString("m_buttonCancel.Text");
            this.m_buttonCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonCancel.TextAlign")));
            this.m_buttonCancel.Visible = ((bool)(resources.GetObject("m_buttonCancel.Visible")));
            // 
            // m_labelActions
            // 
            this.m_labelActions.AccessibleDescription = resources.GetString("m_labelActions.AccessibleDescription");
            this.m_labelActions.AccessibleName = resources.GetString("m_labelActions.AccessibleName");
            this.m_labelActions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelActions.Anchor")));
            this.m_labelActions.AutoSize = ((bool)(resources.GetObject("m_labelActions.AutoSize")));
            this.m_labelActions.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelActions.Dock")));
            this.m_labelActions.Enabled = ((bool)(resources.GetObject("m_labelActions.Enabled")));
            this.m_labelActions.Font = ((System.Drawing.Font)(resources.GetObject("m_labelActions.Font")));
            this.m_labelActions.Image = ((System.Drawing.Image)(resources.GetObject("m_labelActions.Image")));
            this.m_labelActions.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelActions.ImageAlign")));
            this.m_labelActions.ImageIndex = ((int)(resources.GetObject("m_labelActions.ImageIndex")));
            this.m_labelActions.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelActions.ImeMode")));
            this.m_labelActions.Location = ((System.Drawing.Point)(resources.GetObject("m_labelActions.Location")));
            this.m_labelActions.Name = "m_labelActions";
            this.m_labelActions.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelActions.RightToLeft")));
            this.m_labelActions.Size = ((System.Drawing.Size)(resources.GetObject("m_labelActions.Size")));
            this.m_labelActions.TabIndex = ((int)(resources.GetObject("m_labelActions.TabIndex")));
            this.m_labelActions.Text = resources.GetString("m_labelActions.Text");
            this.m_labelActions.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelActions.TextAlign")));
            this.m_labelActions.Visible = ((bool)(resources.GetObject("m_labelActions.Visible")));
            // 
            // m_labelActivities
            // 
            this.m_labelActivities.AccessibleDescription = resources.GetString("m_labelActivities.AccessibleDescription");
            this.m_labelActivities.AccessibleName = resources.GetString("m_labelActivities.AccessibleName");
            this.m_labelActivities.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelActivities.Anchor")));
            this.m_labelActivities.AutoSize = ((bool)(resources.GetObject("m_labelActivities.AutoSize")));
            this.m_labelActivities.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelActivities.Dock")));
            this.m_labelActivities.Enabled = ((bool)(resources.GetObject("m_labelActivities.Enabled")));
            this.m_labelActivities.Font = ((System.Drawing.Font)(resources.GetObject("m_labelActivities.Font")));
            this.m_labelActivities.Image = ((System.Drawing.Image)(resources.GetObject("m_labelActivities.Image")));
            this.m_labelActivities.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelActivities.ImageAlign")));
            this.m_labelActivities.ImageIndex = ((int)(resources.GetObject("m_labelActivities.ImageIndex")));
            this.m_labelActivities.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelActivities.ImeMode")));
            this.m_labelActivities.Location = ((System.Drawing.Point)(resources.GetObject("m_labelActivities.Location")));
            this.m_labelActivities.Name = "m_labelActivities";
            this.m_labelActivities.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelActivities.RightToLeft")));
            this.m_labelActivities.Size = ((System.Drawing.Size)(resources.GetObject("m_labelActivities.Size")));
            this.m_labelActivities.TabIndex = ((int)(resources.GetObject("m_labelActivities.TabIndex")));
            this.m_labelActivities.Text = resources.GetString("m_labelActivities.Text");
            this.m_labelActivities.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelActivities.TextAlign")));
            this.m_labelActivities.Visible = ((bool)(resources.GetObject("m_labelActivities.Visible")));
            // 
            // m_settingsControlGroupBox
            // 
            this.m_settingsControlGroupBox.AccessibleDescription = resources.GetString("m_settingsControlGroupBox.AccessibleDescription");
            this.m_settingsControlGroupBox.AccessibleName = resources.GetString("m_settingsControlGroupBox.AccessibleName");
            this.m_settingsControlGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_settingsControlGroupBox.Anchor")));
            this.m_settingsControlGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_settingsControlGroupBox.BackgroundImage")));
            this.m_settingsControlGroupBox.Controls.Add(this.m_settingsControl);
            this.m_settingsControlGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_settingsControlGroupBox.Dock")));
            this.m_settingsControlGroupBox.Enabled = ((bool)(resources.GetObject("m_settingsControlGroupBox.Enabled")));
            this.m_settingsControlGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("m_settingsControlGroupBox.Font")));
            this.m_settingsControlGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_settingsControlGroupBox.ImeMode")));
            this.m_settingsControlGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("m_settingsControlGroupBox.Location")));
            this.m_settingsControlGroupBox.Name = "m_settingsControlGroupBox";
            this.m_settingsControlGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_settingsControlGroupBox.RightToLeft")));
            this.m_settingsControlGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("m_settingsControlGroupBox.Size")));
            this.m_settingsControlGroupBox.TabIndex = ((int)(resources.GetObject("m_settingsControlGroupBox.TabIndex")));
            this.m_settingsControlGroupBox.TabStop = false;
            this.m_settingsControlGroupBox.Text = resources.GetString("m_settingsControlGroupBox.Text");
            this.m_settingsControlGroupBox.Visible = ((bool)(resources.GetObject("m_settingsControlGroupBox.Visible")));
            // 
            // m_settingsControl
            // 
            this.m_settingsControl.AccessibleDescription = resources.GetString("m_settingsControl.AccessibleDescription");
            this.m_settingsControl.AccessibleName = resources.GetString("m_settingsControl.AccessibleName");
            this.m_settingsControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_settingsControl.Anchor")));
            this.m_settingsControl.AutoScroll = ((bool)(resources.GetObject("m_settingsControl.AutoScroll")));
            this.m_settingsControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_settingsControl.AutoScrollMargin")));
            this.m_settingsControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_settingsControl.AutoScrollMinSize")));
            this.m_settingsControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_settingsControl.BackgroundImage")));
            this.m_settingsControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_settingsControl.Dock")));
            this.m_settingsControl.Enabled = ((bool)(resources.GetObject("m_settingsControl.Enabled")));
            this.m_settingsControl.Font = ((System.Drawing.Font)(resources.GetObject("m_settingsControl.Font")));
            this.m_settingsControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_settingsControl.ImeMode")));
            this.m_settingsControl.Location = ((System.Drawing.Point)(resources.GetObject("m_settingsControl.Location")));
            this.m_settingsControl.Name = "m_settingsControl";
            this.m_settingsControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_settingsControl.RightToLeft")));
            this.m_settingsControl.Size = ((System.Drawing.Size)(resources.GetObject("m_settingsControl.Size")));
            this.m_settingsControl.TabIndex = ((int)(resources.GetObject("m_settingsControl.TabIndex")));
            this.m_settingsControl.TabStop = false;
            this.m_settingsControl.Visible = ((bool)(resources.GetObject("m_settingsControl.Visible")));
            // 
            // m_restoreButton
            // 
            this.m_restoreButton.AccessibleDescription = resources.GetString("m_restoreButton.AccessibleDescription");
            this.m_restoreButton.AccessibleName = resources.GetString("m_restoreButton.AccessibleName");
            this.m_restoreButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_restoreButton.Anchor")));
            this.m_restoreButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_restoreButton.BackgroundImage")));
            this.m_restoreButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_restoreButton.Dock")));
            this.m_restoreButton.Enabled = ((bool)(resources.GetObject("m_restoreButton.Enabled")));
            this.m_restoreButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_restoreButton.FlatStyle")));
            this.m_restoreButton.Font = ((System.Drawing.Font)(resources.GetObject("m_restoreButton.Font")));
            this.m_restoreButton.Image = ((System.Drawing.Image)(resources.GetObject("m_restoreButton.Image")));
            this.m_restoreButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_restoreButton.ImageAlign")));
            this.m_restoreButton.ImageIndex = ((int)(resources.GetObject("m_restoreButton.ImageIndex")));
            this.m_restoreButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_restoreButton.ImeMode")));
            this.m_restoreButton.Location = ((System.Drawing.Point)(resources.GetObject("m_restoreButton.Location")));
            this.m_restoreButton.Name = "m_restoreButton";
            this.m_restoreButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_restoreButton.RightToLeft")));
            this.m_restoreButton.Size = ((System.Drawing.Size)(resources.GetObject("m_restoreButton.Size")));
            this.m_restoreButton.TabIndex = ((int)(resources.GetObject("m_restoreButton.TabIndex")));
            this.m_restoreButton.Text = resources.GetString("m_restoreButton.Text");
            this.m_restoreButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_restoreButton.TextAlign")));
            this.m_restoreButton.Visible = ((bool)(resources.GetObject("m_restoreButton.Visible")));
            this.m_restoreButton.Click += new System.EventHandler(this.OnRestoreButtonClick);
            // 
            // m_rulesPropertyGrid
            // 
            this.m_rulesPropertyGrid.AccessibleDescription = resources.GetString("m_rulesPropertyGrid.AccessibleDescription");
            this.m_rulesPropertyGrid.AccessibleName = resources.GetString("m_rulesPropertyGrid.AccessibleName");
            this.m_rulesPropertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_rulesPropertyGrid.Anchor")));
            this.m_rulesPropertyGrid.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_rulesPropertyGrid.BackgroundImage")));
            this.m_rulesPropertyGrid.CommandsVisibleIfAvailable = true;
            this.m_rulesPropertyGrid.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_rulesPropertyGrid.Dock")));
            this.m_rulesPropertyGrid.Enabled = ((bool)(resources.GetObject("m_rulesPropertyGrid.Enabled")));
            this.m_rulesPropertyGrid.Font = ((System.Drawing.Font)(resources.GetObject("m_rulesPropertyGrid.Font")));
            this.m_rulesPropertyGrid.HelpVisible = ((bool)(resources.GetObject("m_rulesPropertyGrid.HelpVisible")));
            this.m_rulesPropertyGrid.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_rulesPropertyGrid.ImeMode")));
            this.m_rulesPropertyGrid.LargeButtons = false;
            this.m_rulesPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.m_rulesPropertyGrid.Location = ((System.Drawing.Point)(resources.GetObject("m_rulesPropertyGrid.Location")));
            this.m_rulesPropertyGrid.Name = "m_rulesPropertyGrid";
            this.m_rulesPropertyGrid.PropertySort = System.Windows.Forms.PropertySort.NoSort;
            this.m_rulesPropertyGrid.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_rulesPropertyGrid.RightToLeft")));
            this.m_rulesPropertyGrid.Size = ((System.Drawing.Size)(resources.GetObject("m_rulesPropertyGrid.Size")));
            this.m_rulesPropertyGrid.TabIndex = ((int)(resources.GetObject("m_rulesPropertyGrid.TabIndex")));
            this.m_rulesPropertyGrid.Text = resources.GetString("m_rulesPropertyGrid.Text");
            this.m_rulesPropertyGrid.ToolbarVisible = false;
            this.m_rulesPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
            this.m_rulesPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
            this.m_rulesPropertyGrid.Visible = ((bool)(resources.GetObject("m_rulesPropertyGrid.Visible")));
            this.m_rulesPropertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.OnRulesPropertyGridPropertyValueChanged);
            this.m_rulesPropertyGrid.SelectedGridItemChanged += new System.Windows.Forms.SelectedGridItemChangedEventHandler(this.OnRulesPropertyGridSelectedGridItemChanged);
            // 
            // EditActivity
            // 
            this.AcceptButton = this.m_buttonOk;
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.m_buttonCancel;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.m_labelActions);
            this.Controls.Add(this.m_labelActivities);
            this.Controls.Add(this.m_settingsControlGroupBox);
            this.Controls.Add(this.m_restoreButton);
            this.Controls.Add(this.m_rulesPropertyGrid);
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonOk);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "EditActivity";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.m_settingsControlGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
        
		/// <summary>
		/// When two rules share an activity, the later one wins, because each rule clears the
		/// shared list before adding its parameters.
		/// </summary>
		private void InitializeParametersFromRules(RuleCollection rules)
		{
			ArrayList parametersList;

			foreach(Rule r in rules.Rules)
			{
				try
				{
					// Each list is cleared before it is refilled, so loading rules twice, as after
					// a restore, does not pile up duplicate parameters.
					parametersList = GetParametersList(r.Activity);
					parametersList.Clear();
					// AddRange throws ArgumentNullException when r.Parameters is null; the catch
					// swallows it, leaving that activity's list empty, and the loop goes on to the
					// next rule.
					parametersList.AddRange(r.Parameters);
				}
				catch(ArgumentNullException )
				{
					// Otherwise the foreach goes nuts if it finds an unsupported activity
				}
			}
		}

        /// <summary>
        /// Called from the constructor and from the restore handler, so both paths load rules the
        /// same way.
        /// </summary>
        private void SetRules(RuleCollection rules)
        {
            // The parameter lists are filled before the action values are set, because setting a
            // value can raise grid events that read those lists.
            InitializeParametersFromRules(rules);
            m_activityActionSettings.SetActionValues(rules);
            m_rulesPropertyGrid.Refresh();
        }

		/// <summary>
		/// Called when the view's folder changes (e.g., due to the user changing it)
		/// </summary>
		private void OnRulesSoftwareConfigurationViewFolderChanged(object sender, EventArgs e)
		{
			// The parameters for a save action are rebuilt from scratch: the folder goes first,
			// and FillParameters reads it back from index 0.
			ArrayList parametersList = GetParametersList(Ink.HandwrittenData.Resources.GetActivity(m_rulesPropertyGrid.SelectedGridItem.Label));
			parametersList.Clear();
			parametersList.Add(((FolderSelectionControl)m_settingsControl).Folder);

			AutomationPoint elemValue = m_rulesPropertyGrid.SelectedGridItem.Value as AutomationPoint;
			// Only SaveAsIoDocument takes a second parameter, which is fixed to true; the other
			// save actions carry only the folder.
			if (elemValue.ActionId == "SaveAsIoDocument")
			{
				parametersList.Add(true);//no need of name. bool is to decide whether its a ioImage,ioPaper
			}
			// Any folder pick counts as a change, even if the same folder is chosen again.
			NotifySettingsChanged();
		}

        /// <summary>
        /// Called when a non-save action is selected, so moving an activity away from a save action
        /// drops its stored folder.
        /// </summary>
        private void ResetParameters(ActivityType activity)
        {
            GetParametersList(activity).Clear();
        }

		/// <summary>
		/// Does nothing unless the settings control is currently the folder chooser. InitialFolder
		/// is set to the folder just shown, so the chooser opens where the stored value points.
		/// </summary>
		private void FillParameters(ActivityType activity)
		{
			// If it's candidate for a folder selection box
			if (m_settingsControl.GetType() == typeof(FolderSelectionControl))
			{
                // An empty parameter list throws on [0]; the catch then falls back to the user's
                // Documents folder.
                try
                {
                    ((FolderSelectionControl)m_settingsControl).Folder = (string)GetParametersList(activity)[0];
                }
                catch
                {
                    ((FolderSelectionControl)m_settingsControl).Folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
                }
                ((FolderSelectionControl)m_settingsControl).InitialFolder = ((FolderSelectionControl)m_settingsControl).Folder;
			}
		}

		private void OnRulesPropertyGridPropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			// The settings control is swapped before the change is flagged, so that a newly chosen
			// save action has a folder box shown straight away.
			SetSettingsControl(e.ChangedItem);
			NotifySettingsChanged();
		}
		
		/// <summary>
		/// Selection alone only swaps the settings control and does not mark the settings as
		/// changed.
		/// </summary>
		private void OnRulesPropertyGridSelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
		{
			SetSettingsControl(e.NewSelection);
		}

		/// <summary>
		/// The grid item's Label is turned back into an activity by Resources.GetActivity, and that
		/// activity picks which parameter list is filled or reset.
		/// </summary>
		private void SetSettingsControl(GridItem gi)
		{
			bool dirty = false;

			// happens if there were not values
			if (gi.Value == null) 
			{
				// Leaves whatever settings control is already shown in place.
				return;
			}
			AutomationPoint elemValue = gi.Value as AutomationPoint;

			// create a new settings control, or re-use the existing one
			if (elemValue.ActionId == "SaveAsWordDocument" || elemValue.ActionId == "SaveAsImage" || elemValue.ActionId == "SaveAsIoDocument")
			{
				// If by some chance it's not already a folder list box, make it one
				if (m_settingsControl.GetType() != typeof(FolderSelectionControl))
				{
					// The FolderChanged handler is attached only when a new chooser is created, so
					// a reused chooser is not subscribed twice.
					m_settingsControl = new FolderSelectionControl();
					((FolderSelectionControl)m_settingsControl).ReadOnly = true;
					((FolderSelectionControl)m_settingsControl).LabelText = Resources.StringFolderSelectionLabel;
					((FolderSelectionControl)m_settingsControl).FolderChanged += new EventHandler(this.OnRulesSoftwareConfigurationViewFolderChanged);
                    dirty = true;
                }
                // Fill parameters in settings control
                FillParameters(Ink.HandwrittenData.Resources.GetActivity(gi.Label));
            }
			else
			{
                // Replace existing with no settings page if required.
                if (this.m_settingsControl.GetType() != typeof (NoSettingsControl)) 
                {
                    // Selecting a non-save action also resets its parameter list, whether or not
                    // the control type changed.
                    m_settingsControl = new NoSettingsControl();
                    dirty = true;
                }
                // Reset parameters
                ResetParameters(Ink.HandwrittenData.Resources.GetActivity(gi.Label));
			}
			
			// The group box is rebuilt only when the control type changed, which avoids flicker
			// and keeps the reused control's state.
			if (dirty)
			{
				// Set position, add control, invalidate
				m_settingsControl.Dock = DockStyle.Top;
				// With Dock set to Top, layout places the control at the top of the group box and
				// stretches its width; the 77 height is what the Size keeps.
				m_settingsControl.Location = new System.Drawing.Point(3, 16);
				m_settingsControl.Name = "m_settingsControl";
				m_settingsControl.Size = new System.Drawing.Size(530, 77);
				m_settingsControl.TabIndex = 16;

				// Clearing before adding leaves exactly one settings control in the group box.
				m_settingsControlGroupBox.Controls.Clear();
				m_settingsControlGroupBox.Controls.Add(m_settingsControl);
				m_settingsControlGroupBox.Invalidate();
			}
		}

        /// <summary>
        /// Restore only replaces the candidate rules with the defaults; the grid is then reloaded
        /// from ValidatedRules, so only rules that pass validation are shown.
        /// </summary>
        private void OnRestoreButtonClick(object sender, EventArgs e)  
		{
            // The default button is No, so pressing Enter by mistake does not discard the user's
            // rules.
            if (MessageBox.Show(this, Resources.StringRulesResetConfirmation, Resources.StringConfirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
                // Use default rules as candidate rules
                m_downloadRules.CandidateRules = m_downloadRules.DefaultRules;
                // Validate and return applicable rules.
                RuleCollection rules = m_downloadRules.ValidatedRules;
                // Initialize grid with rules.
                SetRules(rules);
				// Flags a change even when the defaults match the rules that were already loaded.
				NotifySettingsChanged();
			}
		}

		private void NotifySettingsChanged()
		{
			// This flag is only ever raised and never cleared, so restoring the defaults or
			// returning an action to its old value still counts as a change.
			m_isSettingsChanged = true;
		}

		/// <summary>
		/// Eight activity types map to eight fixed lists, so reads and writes for one activity
		/// always reach the same list for the life of the dialog.
		/// </summary>
		private ArrayList GetParametersList(ActivityType activity)
		{
			switch(activity)
			{
				case ActivityType.EMail:
					return m_emailParameters;
				case ActivityType.ToDo:
					return m_toDoEntryParameters;
				case ActivityType.Calendar:
					return m_calendarParameters;
                case ActivityType.Note:
                    return m_noteParameters;
                case ActivityType.PostIt:
                    return m_postItNoteParameters;
                case ActivityType.None:
                    return m_noneParameters;
                case ActivityType.Drawing:
                    return m_drawingParameters;
                case ActivityType.Custom:
                    return m_otherParameters;
				// An unknown activity gets a fresh list each time, so anything written to it is
				// discarded and reads always come back empty.
				default:
					return new ArrayList();
			}
		}
	}
}
