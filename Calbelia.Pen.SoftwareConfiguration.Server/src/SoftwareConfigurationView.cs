/*
 * Builds a fixed-size dialog whose layout and text come from resources: a tab control above a row
 * of Ok, Cancel and Apply buttons. Callers add one tab page per module view with AddTab and remove
 * pages by name with RemoveTab. Clicking Apply forwards to Apply subscribers while the dialog
 * stays open. Ok and Cancel carry a DialogResult, so clicking either closes the form; the Closed
 * handler then reads that result and raises Ok or Cancel through the private Invoke helper.
 * Handlers live in private delegate fields that the event accessors change under a lock on the
 * instance.
 */
namespace Calbelia.Pen.SoftwareConfiguration
{
    using Calbelia;
    using Calbelia.UI;
    using Calbelia.UI.Controls;
    using Calbelia.UI.Extensions;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    /// <summary>
    /// Dialog hosting one tab per configuration module. The host listens to Ok, Apply and Cancel to
    /// save or discard settings.
    /// </summary>
    public class SoftwareConfigurationView : IoDialog, IConfigurationSoftware
    {
        private System.Windows.Forms.Button m_okButton;
        private System.Windows.Forms.Button m_cancelButton;
        private System.Windows.Forms.Button m_applyButton;
        private TabControl m_tabControl;
        private Panel m_panelTabControl;
        private Panel m_panelButton;

        /// <summary>
        /// Backing delegates for the custom event accessors; any may be null when nobody
        /// subscribed.
        /// </summary>
        private EventHandler m_okHandler, m_applyHandler, m_cancelHandler;

        /// <summary>
        /// InitializeComponent does not assign this container, so Dispose skips it unless something
        /// else sets it.
        /// </summary>
        private Container components = null;

        public SoftwareConfigurationView()
        {
            // InitializeUI sets a Site on m_tabControl, so it must run after InitializeComponent
            // has created that control.
            this.InitializeComponent();
            this.InitializeUI();
        }

        /// <summary>
        /// Components are released only on an explicit dispose, not from the finalizer path;
        /// base.Dispose always runs last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (null != components))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Most values are read from the resource set under keys of the form "control.Property". A
        /// missing key returns null, and casting null to a value type such as bool or Size throws.
        /// Layout is suspended while properties are set and resumed once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SoftwareConfigurationView));
            this.m_panelTabControl = new Panel();
            this.m_tabControl = new TabControl();
            this.m_panelButton = new Panel();
            this.m_applyButton = new System.Windows.Forms.Button();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_panelTabControl.SuspendLayout();
            this.m_panelButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_panelTabControl
            // 
            this.m_panelTabControl.AccessibleDescription = ((string)(resources.GetObject("m_panelTabControl.AccessibleDescription")));
            this.m_panelTabControl.AccessibleName = ((string)(resources.GetObject("m_panelTabControl.AccessibleName")));
            this.m_panelTabControl.Anchor = ((AnchorStyles)(resources.GetObject("m_panelTabControl.Anchor")));
            this.m_panelTabControl.AutoScroll = ((bool)(resources.GetObject("m_panelTabControl.AutoScroll")));
            this.m_panelTabControl.AutoScrollMargin = ((Size)(resources.GetObject("m_panelTabControl.AutoScrollMargin")));
            this.m_panelTabControl.AutoScrollMinSize = ((Size)(resources.GetObject("m_panelTabControl.AutoScrollMinSize")));
            this.m_panelTabControl.BackColor = System.Drawing.SystemColors.Info;
            this.m_panelTabControl.BackgroundImage = ((Image)(resources.GetObject("m_panelTabControl.BackgroundImage")));
            this.m_panelTabControl.Controls.Add(this.m_tabControl);
            this.m_panelTabControl.Dock = ((DockStyle)(resources.GetObject("m_panelTabControl.Dock")));
            this.m_panelTabControl.Enabled = ((bool)(resources.GetObject("m_panelTabControl.Enabled")));
            this.m_panelTabControl.Font = ((Font)(resources.GetObject("m_panelTabControl.Font")));
            this.m_panelTabControl.ImeMode = ((ImeMode)(resources.GetObject("m_panelTabControl.ImeMode")));
            this.m_panelTabControl.Location = ((Point)(resources.GetObject("m_panelTabControl.Location")));
            this.m_panelTabControl.Name = "m_panelTabControl";
            this.m_panelTabControl.RightToLeft = ((RightToLeft)(resources.GetObject("m_panelTabControl.RightToLeft")));
            this.m_panelTabControl.Size = ((Size)(resources.GetObject("m_panelTabControl.Size")));
            this.m_panelTabControl.TabIndex = ((int)(resources.GetObject("m_panelTabControl.TabIndex")));
            this.m_panelTabControl.Text = resources.GetString("m_panelTabControl.Text");
            this.m_panelTabControl.Visible = ((bool)(resources.GetObject("m_panelTabControl.Visible")));
            // 
            // m_tabControl
            // 
            this.m_tabControl.AccessibleDescription = ((string)(resources.GetObject("m_tabControl.AccessibleDescription")));
            this.m_tabControl.AccessibleName = ((string)(resources.GetObject("m_tabControl.AccessibleName")));
            this.m_tabControl.Alignment = ((TabAlignment)(resources.GetObject("m_tabControl.Alignment")));
            this.m_tabControl.Anchor = ((AnchorStyles)(resources.GetObject("m_tabControl.Anchor")));
            this.m_tabControl.Appearance = ((TabAppearance)(resources.GetObject("m_tabControl.Appearance")));
            this.m_tabControl.BackgroundImage = ((Image)(resources.GetObject("m_tabControl.BackgroundImage")));
            this.m_tabControl.CausesValidation = false;
            this.m_tabControl.Dock = ((DockStyle)(resources.GetObject("m_tabControl.Dock")));
            this.m_tabControl.Enabled = ((bool)(resources.GetObject("m_tabControl.Enabled")));
            this.m_tabControl.Font = ((Font)(resources.GetObject("m_tabControl.Font")));
            this.m_tabControl.ImeMode = ((ImeMode)(resources.GetObject("m_tabControl.ImeMode")));
            this.m_tabControl.ItemSize = ((Size)(resources.GetObject("m_tabControl.ItemSize")));
            this.m_tabControl.Location = ((Point)(resources.GetObject("m_tabControl.Location")));
            this.m_tabControl.Name = "m_tabControl";
            this.m_tabControl.Padding = ((Point)(resources.GetObject("m_tabControl.Padding")));
            this.m_tabControl.RightToLeft = ((RightToLeft)(resources.GetObject("m_tabControl.RightToLeft")));
            this.m_tabControl.SelectedIndex = 0;
            this.m_tabControl.ShowToolTips = ((bool)(resources.GetObject("m_tabControl.ShowToolTips")));
            this.m_tabControl.Size = ((Size)(resources.GetObject("m_tabControl.Size")));
            this.m_tabControl.TabIndex = ((int)(resources.GetObject("m_tabControl.TabIndex")));
            this.m_tabControl.Text = resources.GetString("m_tabControl.Text");
            this.m_tabControl.Visible = ((bool)(resources.GetObject("m_tabControl.Visible")));
            // 
            // m_panelButton
            // 
            this.m_panelButton.AccessibleDescription = ((string)(resources.GetObject("m_panelButton.AccessibleDescription")));
            this.m_panelButton.AccessibleName = ((string)(resources.GetObject("m_panelButton.AccessibleName")));
            this.m_panelButton.Anchor = ((AnchorStyles)(resources.GetObject("m_panelButton.Anchor")));
            this.m_panelButton.AutoScroll = ((bool)(resources.GetObject("m_panelButton.AutoScroll")));
            this.m_panelButton.AutoScrollMargin = ((Size)(resources.GetObject("m_panelButton.AutoScrollMargin")));
            this.m_panelButton.AutoScrollMinSize = ((Size)(resources.GetObject("m_panelButton.AutoScrollMinSize")));
            this.m_panelButton.BackgroundImage = ((Image)(resources.GetObject("m_panelButton.BackgroundImage")));
            this.m_panelButton.CausesValidation = false;
            this.m_panelButton.Controls.Add(this.m_applyButton);
            this.m_panelButton.Controls.Add(this.m_cancelButton);
            this.m_panelButton.Controls.Add(this.m_okButton);
            this.m_panelButton.Dock = ((DockStyle)(resources.GetObject("m_panelButton.Dock")));
            this.m_panelButton.Enabled = ((bool)(resources.GetObject("m_panelButton.Enabled")));
            this.m_panelButton.Font = ((Font)(resources.GetObject("m_panelButton.Font")));
            this.m_panelButton.ImeMode = ((ImeMode)(resources.GetObject("m_panelButton.ImeMode")));
            this.m_panelButton.Location = ((Point)(resources.GetObject("m_panelButton.Location")));
            this.m_panelButton.Name = "m_panelButton";
            this.m_panelButton.RightToLeft = ((RightToLeft)(resources.GetObject("m_panelButton.RightToLeft")));
            this.m_panelButton.Size = ((Size)(resources.GetObject("m_panelButton.Size")));
            this.m_panelButton.TabIndex = ((int)(resources.GetObject("m_panelButton.TabIndex")));
            this.m_panelButton.Text = resources.GetString("m_panelButton.Text");
            this.m_panelButton.Visible = ((bool)(resources.GetObject("m_panelButton.Visible")));
            // 
            // m_applyButton
            // 
            this.m_applyButton.AccessibleDescription = ((string)(resources.GetObject("m_applyButton.AccessibleDescription")));
            this.m_applyButton.AccessibleName = ((string)(resources.GetObject("m_applyButton.AccessibleName")));
            this.m_applyButton.Anchor = ((AnchorStyles)(resources.GetObject("m_applyButton.Anchor")));
            this.m_applyButton.BackgroundImage = ((Image)(resources.GetObject("m_applyButton.BackgroundImage")));
            this.m_applyButton.Dock = ((DockStyle)(resources.GetObject("m_applyButton.Dock")));
            this.m_applyButton.Enabled = ((bool)(resources.GetObject("m_applyButton.Enabled")));
            this.m_applyButton.FlatStyle = ((FlatStyle)(resources.GetObject("m_applyButton.FlatStyle")));
            this.m_applyButton.Font = ((Font)(resources.GetObject("m_applyButton.Font")));
            this.m_applyButton.Image = ((Image)(resources.GetObject("m_applyButton.Image")));
            this.m_applyButton.ImageAlign = ((ContentAlignment)(resources.GetObject("m_applyButton.ImageAlign")));
            this.m_applyButton.ImageIndex = ((int)(resources.GetObject("m_applyButton.ImageIndex")));
            this.m_applyButton.ImeMode = ((ImeMode)(resources.GetObject("m_applyButton.ImeMode")));
            this.m_applyButton.Location = ((Point)(resources.GetObject("m_applyButton.Location")));
            this.m_applyButton.Name = "m_applyButton";
            this.m_applyButton.RightToLeft = ((RightToLeft)(resources.GetObject("m_applyButton.RightToLeft")));
            this.m_applyButton.Size = ((Size)(resources.GetObject("m_applyButton.Size")));
            this.m_applyButton.TabIndex = ((int)(resources.GetObject("m_applyButton.TabIndex")));
            this.m_applyButton.Text = resources.GetString("m_applyButton.Text");
            this.m_applyButton.TextAlign = ((ContentAlignment)(resources.GetObject("m_applyButton.TextAlign")));
            this.m_applyButton.Visible = ((bool)(resources.GetObject("m_applyButton.Visible")));
            this.m_applyButton.Click += new EventHandler(this.OnApplyButtonClick);
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.AccessibleDescription = ((string)(resources.GetObject("m_cancelButton.AccessibleDescription")));
            this.m_cancelButton.AccessibleName = ((string)(resources.GetObject("m_cancelButton.AccessibleName")));
            this.m_cancelButton.Anchor = ((AnchorStyles)(resources.GetObject("m_cancelButton.Anchor")));
            this.m_cancelButton.BackgroundImage = ((Image)(resources.GetObject("m_cancelButton.BackgroundImage")));
            this.m_cancelButton.CausesValidation = false;
            this.m_cancelButton.DialogResult = DialogResult.Cancel;
            this.m_cancelButton.Dock = ((DockStyle)(resources.GetObject("m_cancelButton.Dock")));
            this.m_cancelButton.Enabled = ((bool)(resources.GetObject("m_cancelButton.Enabled")));
            this.m_cancelButton.FlatStyle = ((FlatStyle)(resources.GetObject("m_cancelButton.FlatStyle")));
            this.m_cancelButton.Font = ((Font)(resources.GetObject("m_cancelButton.Font")));
            this.m_cancelButton.Image = ((Image)(resources.GetObject("m_cancelButton.Image")));
            this.m_cancelButton.ImageAlign = ((ContentAlignment)(resources.GetObject("m_cancelButton.ImageAlign")));
            this.m_cancelButton.ImageIndex = ((int)(resources.GetObject("m_cancelButton.ImageIndex")));
            this.m_cancelButton.ImeMode = ((ImeMode)(resources.GetObject("m_cancelButton.ImeMode")));
            this.m_cancelButton.Location = ((Point)(resources.GetObject("m_cancelButton.Location")));
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.RightToLeft = ((RightToLeft)(resources.GetObject("m_cancelButton.RightToLeft")));
            this.m_cancelButton.Size = ((Size)(resources.GetObject("m_cancelButton.Size")));
            this.m_cancelButton.TabIndex = ((int)(resources.GetObject("m_cancelButton.TabIndex")));
            this.m_cancelButton.Text = resources.GetString("m_cancelButton.Text");
            this.m_cancelButton.TextAlign = ((ContentAlignment)(resources.GetObject("m_cancelButton.TextAlign")));
            this.m_cancelButton.Visible = ((bool)(resources.GetObject("m_cancelButton.Visible")));
            // 
            // m_okButton
            // 
            this.m_okButton.AccessibleDescription = ((string)(resources.GetObject("m_okButton.AccessibleDescription")));
            this.m_okButton.AccessibleName = ((string)(resources.GetObject("m_okButton.AccessibleName")));
            this.m_okButton.Anchor = ((AnchorStyles)(resources.GetObject("m_okButton.Anchor")));
            this.m_okButton.BackgroundImage = ((Image)(resources.GetObject("m_okButton.BackgroundImage")));
            this.m_okButton.DialogResult = DialogResult.OK;
            this.m_okButton.Dock = ((DockStyle)(resources.GetObject("m_okButton.Dock")));
            this.m_okButton.Enabled = ((bool)(resources.GetObject("m_okButton.Enabled")));
            this.m_okButton.FlatStyle = ((FlatStyle)(resources.GetObject("m_okButton.FlatStyle")));
            this.m_okButton.Font = ((Font)(resources.GetObject("m_okButton.Font")));
            this.m_okButton.Image = ((Image)(resources.GetObject("m_okButton.Image")));
            this.m_okButton.ImageAlign = ((ContentAlignment)(resources.GetObject("m_okButton.ImageAlign")));
            this.m_okButton.ImageIndex = ((int)(resources.GetObject("m_okButton.ImageIndex")));
            this.m_okButton.ImeMode = ((ImeMode)(resources.GetObject("m_okButton.ImeMode")));
            this.m_okButton.Location = ((Point)(resources.GetObject("m_okButton.Location")));
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.RightToLeft = ((RightToLeft)(resources.GetObject("m_okButton.RightToLeft")));
            this.m_okButton.Size = ((Size)(resources.GetObject("m_okButton.Size")));
            this.m_okButton.TabIndex = ((int)(resources.GetObject("m_okButton.TabIndex")));
            this.m_okButton.Text = resources.GetString("m_okButton.Text");
            this.m_okButton.TextAlign = ((ContentAlignment)(resources.GetObject("m_okButton.TextAlign")));
            this.m_okButton.Visible = ((bool)(resources.GetObject("m_okButton.Visible")));
            // 
            // SoftwareConfigurationView
            // 
            this.AcceptButton = this.m_okButton;
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.AutoScaleBaseSize = ((Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.m_cancelButton;
            this.CausesValidation = false;
            this.ClientSize = ((Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.m_panelTabControl);
            this.Controls.Add(this.m_panelButton);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "SoftwareConfigurationView";
            this.RightToLeft = ((RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.StartPosition = ((FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Closed += new EventHandler(this.OnConfigurationSoftwareViewClosed);
            this.m_panelTabControl.ResumeLayout(false);
            this.m_panelButton.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void InitializeUI()
        {
            this.Site = new ComponentInfo("MainForm", this);
            this.m_tabControl.Site = new ComponentInfo("TabControl", m_tabControl);
        }

        public event EventHandler Ok
        {
            // Synchronized locks on the instance, so concurrent add and remove calls do not lose a
            // handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_okHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_okHandler -= value;
            }
        }

        /// <summary>
        /// Apply and Cancel use the same locked add and remove as Ok.
        /// </summary>
        public event EventHandler Apply
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_applyHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_applyHandler -= value;
            }
        }

        public event EventHandler Cancel
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_cancelHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_cancelHandler -= value;
            }
        }

        /// <summary>
        /// Returns the live control, so callers can add or remove pages directly, bypassing the
        /// naming that AddTab applies.
        /// </summary>
        public TabControl TabControl
        {
            get
            {
                return m_tabControl;
            }
        }

        /// <summary>
        /// The module's control is docked to fill its new page; tab text comes from Title.
        /// </summary>
        public void AddTab(IConfigurationModuleView moduleView)
        {
            this.SuspendLayout();
            TabPage tabPageMainForm = new TabPage(moduleView.Title);
            // Using the title as the name lets RemoveTab find the page later; for example, a
            // module titled "Network" is removed with RemoveTab("Network").
            tabPageMainForm.Name = moduleView.Title;
            // Fill must be set before the control joins the page so that it sizes to the page when
            // layout resumes.
            moduleView.Control.Dock = DockStyle.Fill;
            tabPageMainForm.Controls.Add(moduleView.Control);
            m_tabControl.TabPages.Add(tabPageMainForm);
            // Passing true performs the layout that was held back while the page was built.
            this.ResumeLayout(true);
        }

        public void RemoveTab(string name)
        {
            this.SuspendLayout();
            // Removing a page while enumerating TabPages changes the collection under the loop;
            // with two or more matches this can skip a page or throw.
            foreach (TabPage tp in m_tabControl.TabPages)
            {
                // AddTab sets TabPage.Name to the module title, so pages added there match their
                // title.
                if (tp.Name.CompareTo(name) == 0)
                {
                    m_tabControl.TabPages.Remove(tp);
                }
            }
            this.ResumeLayout(true);

        }

        /// <summary>
        /// Apply is raised only when the button is enabled, so pages can switch this on after
        /// SettingsChanged.
        /// </summary>
        public bool EnableApply
        {
            get
            {
                return m_applyButton.Enabled;
            }
            set
            {
                m_applyButton.Enabled = value;
            }
        }

        /// <summary>
        /// The result must be set before Close, because the Closed handler reads it to choose
        /// between Ok and Cancel.
        /// </summary>
        public void CloseForm(DialogResult dr)
        {
            DialogResult = dr;
            Close();
        }

        private void OnApplyButtonClick(object sender, EventArgs e)
        {
            if (null != m_applyHandler)
            {
                // Apply leaves the dialog open; only the button's Click handler raises it.
                m_applyHandler(this, e);
            }
        }

        private void OnConfigurationSoftwareViewClosed(object sender, EventArgs e)
        {
            // Closed fires for every close path, including the title-bar button and CloseForm, so
            // exactly one of Ok or Cancel is raised per close. Any result other than OK counts as
            // cancel.
            Invoke(DialogResult == DialogResult.OK ? m_okHandler : m_cancelHandler);
        }

        /// <summary>
        /// Raises the given handler with this form as sender and empty arguments; a null delegate
        /// means there are no subscribers and nothing happens. Inside this class, an EventHandler
        /// argument selects this overload rather than Control.Invoke(Delegate).
        /// </summary>
        private void Invoke(EventHandler myEvent)
        {
            if (null != myEvent)
            {
                myEvent(this, EventArgs.Empty);
            }
        }
    }
}
