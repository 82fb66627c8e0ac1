/*
 * Drives a synchronizer client by hand for testing. Each button first copies the chosen sample pen
 * documents from the PenApp test folder into the documents folder, then calls one of the client's
 * notification methods with a DocumentSet. The new-document check box and the three exclusive
 * radio buttons pick which copies should exist: ManageFiles creates or deletes copies to match,
 * and GetDocumentSet then lists their target paths. The set-updated button clears all flags first,
 * the document-completed button marks each selected copy completed, and the set-completed button
 * deletes the new and updated-below copies that were not completed. A single DocumentSet instance
 * is rewritten and passed on every call, so anyone holding it, including readers of
 * LastDocumentSet, sees its lists change.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using Calbelia.Pen.Ink.Download;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Organizer
{
  /// <summary>
  /// Test window that copies sample pen documents into the documents folder and sends the
  /// synchronizer client batch-updated, document-completed and batch-completed notifications.
  /// </summary>
  public class SynchronizerMockForm : System.Windows.Forms.Form
  {
    private const string FOLDER = "f" ;
    /// <summary>
    /// Source sample paths under PenApp, set once in the constructor. They are only read; copies
    /// are written to the target paths.
    /// </summary>
    string m_newDoc ;
    string m_updated ;
    string m_updatedBelow ;

	private System.Windows.Forms.GroupBox groupBox1;
	private System.Windows.Forms.Button m_documentSetCompleteButton;
	private System.Windows.Forms.Button m_documentSetUpdatedButton;
	private System.Windows.Forms.Button m_documentCompletedButton;
	private System.Windows.Forms.CheckBox	m_new;
	private System.Windows.Forms.RadioButton m_updatedInRepository;
	private System.Windows.Forms.RadioButton m_updatedBelowRepository;
	private System.Windows.Forms.RadioButton m_updatedNone;
    private SynchronizerClient m_synchronizerClient;
    private DocumentSet m_documentSet;
    /// <summary>
    /// Target paths stay set after their copy is deleted and after Reset, so a later delete goes to
    /// the last copy made.
    /// </summary>
    private string m_newTargetPath;
    /// <summary>
    /// Created records whether a copy is believed to be on disk. Completed records a
    /// document-completed notification and is cleared only by Reset, so it outlives a set-completed
    /// click.
    /// </summary>
    private bool m_newDocumentCreated;
    private bool m_newDocumentStarted;
    private bool m_newDocumentCompleted;
    private string m_updatedTargetPath;
    private bool m_updatedDocumentCreated;
    private bool m_updatedDocumentStarted;
    private bool m_updatedDocumentCompleted;
    private string m_updatedBelowTargetPath;
    private bool m_updatedBelowDocumentCreated;
    private bool m_updatedBelowDocumentStarted;
    private bool m_updatedBelowDocumentCompleted;
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components = null;
    /// <summary>
    /// Leaves the sample paths, client and document set null, so Reset and the button handlers
    /// cannot run on an instance built this way.
    /// </summary>
    protected SynchronizerMockForm()
    {
    }
	public SynchronizerMockForm(SynchronizerClient synchroniserClient)
	{
      InitializeComponent();
      // Reading PenAppPath throws if the PenApp variable is unset, so the form cannot be
      // constructed without it.
      m_newDoc = PenAppPath + "\\Organizer\\Core\\Test\\etc\\NewFile.pen";
      m_updated = PenAppPath + "\\Organizer\\Core\\Test\\etc\\UpdatedFile.pen" ;
      m_updatedBelow = PenAppPath + "\\Organizer\\Core\\Test\\etc\\UpdatedBelowFile.pen";
      m_synchronizerClient = synchroniserClient;
      m_documentSet = new DocumentSet();
      // Reset gives the set empty lists before any button is clicked.
      Reset();
	}
    /// <summary>
    /// FailedDocuments is only ever set here, so every reported set has an empty failed list.
    /// </summary>
    protected void Reset()
    {
      m_documentSet.NewDocuments = new string[0];
      m_documentSet.FailedDocuments = new string[0];
      m_documentSet.UpdatedDocuments = new string[0];
      m_newDocumentCreated = m_newDocumentStarted = m_newDocumentCompleted = false;
      m_updatedDocumentCreated = m_updatedDocumentStarted = m_updatedDocumentCompleted = false;
      m_updatedBelowDocumentCreated = m_updatedBelowDocumentStarted = m_updatedBelowDocumentCompleted = false;
    }
	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SynchronizerMockForm));
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.m_updatedNone = new System.Windows.Forms.RadioButton();
      this.m_updatedBelowRepository = new System.Windows.Forms.RadioButton();
      this.m_updatedInRepository = new System.Windows.Forms.RadioButton();
      this.m_new = new System.Windows.Forms.CheckBox();
      this.m_documentSetCompleteButton = new System.Windows.Forms.Button();
      this.m_documentSetUpdatedButton = new System.Windows.Forms.Button();
      this.m_documentCompletedButton = new System.Windows.Forms.Button();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBox1
      // 
      this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
      this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
      this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
      this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
      this.groupBox1.Controls.Add(this.m_updatedNone);
      this.groupBox1.Controls.Add(this.m_updatedBelowRepository);
      this.groupBox1.Controls.Add(this.m_updatedInRepository);
      this.groupBox1.Controls.Add(this.m_new);
      this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
      this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
      this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
      this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
      this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
      this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
      this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = resources.GetString("groupBox1.Text");
      this.groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
      // 
      // m_updatedNone
      // 
      this.m_updatedNone.AccessibleDescription = resources.GetString("m_updatedNone.AccessibleDescription");
      this.m_updatedNone.AccessibleName = resources.GetString("m_updatedNone.AccessibleName");
      this.m_updatedNone.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_updatedNone.Anchor")));
      this.m_updatedNone.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_updatedNone.Appearance")));
      this.m_updatedNone.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_updatedNone.BackgroundImage")));
      this.m_updatedNone.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_updatedNone.CheckAlign")));
      this.m_updatedNone.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_updatedNone.Dock")));
      this.m_updatedNone.Enabled = ((bool)(resources.GetObject("m_updatedNone.Enabled")));
      this.m_updatedNone.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_updatedNone.FlatStyle")));
      this.m_updatedNone.Font = ((System.Drawing.Font)(resources.GetObject("m_updatedNone.Font")));
      this.m_updatedNone.Image = ((System.Drawing.Image)(resources.GetObject("m_updatedNone.Image")));
      this.m_updatedNone.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_updatedNone.ImageAlign")));
      this.m_updatedNone.ImageIndex = ((int)(resources.GetObject("m_updatedNone.ImageIndex")));
      this.m_updatedNone.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_updatedNone.ImeMode")));
      this.m_updatedNone.Location = ((System.Drawing.Point)(resources.GetObject("m_updatedNone.Location")));
      this.m_updatedNone.Name = "m_updatedNone";
      this.m_updatedNone.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_updatedNone.RightToLeft")));
      this.m_updatedNone.Size = ((System.Drawing.Size)(resources.GetObject("m_updatedNone.Size")));
      this.m_updatedNone.TabIndex = ((int)(resources.GetObject("m_updatedNone.TabIndex")));
      this.m_updatedNone.Text = resources.GetString("m_updatedNone.Text");
      this.m_updatedNone.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_updatedNone.TextAlign")));
      this.m_updatedNone.Visible = ((bool)(resources.GetObject("m_updatedNone.Visible")));
      // 
      // m_updatedBelowRepository
      // 
      this.m_updatedBelowRepository.AccessibleDescription = resources.GetString("m_updatedBelowRepository.AccessibleDescription");
      this.m_updatedBelowRepository.AccessibleName = resources.GetString("m_updatedBelowRepository.AccessibleName");
      this.m_updatedBelowRepository.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_updatedBelowRepository.Anchor")));
      this.m_updatedBelowRepository.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_updatedBelowRepository.Appearance")));
      this.m_updatedBelowRepository.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_updatedBelowRepository.BackgroundImage")));
      this.m_updatedBelowRepository.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_updatedBelowRepository.CheckAlign")));
      this.m_updatedBelowRepository.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_updatedBelowRepository.Dock")));
      this.m_updatedBelowRepository.Enabled = ((bool)(resources.GetObject("m_updatedBelowRepository.Enabled")));
      this.m_updatedBelowRepository.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_updatedBelowRepository.FlatStyle")));
      this.m_updatedBelowRepository.Font = ((System.Drawing.Font)(resources.GetObject("m_updatedBelowRepository.Font")));
      this.m_updatedBelowRepository.Image = ((System.Drawing.Image)(resources.GetObject("m_updatedBelowRepository.Image")));
      this.m_updatedBelowRepository.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_updatedBelowRepository.ImageAlign")));
      this.m_updatedBelowRepository.ImageIndex = ((int)(resources.GetObject("m_updatedBelowRepository.ImageIndex")));
      this.m_updatedBelowRepository.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_updatedBelowRepository.ImeMode")));
      this.m_updatedBelowRepository.Location = ((System.Drawing.Point)(resources.GetObject("m_updatedBelowRepository.Location")));
      this.m_updatedBelowRepository.Name = "m_updatedBelowRepository";
      this.m_updatedBelowRepository.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_updatedBelowRepository.RightToLeft")));
      this.m_updatedBelowRepository.Size = ((System.Drawing.Size)(resources.GetObject("m_updatedBelowRepository.Size")));
      this.m_updatedBelowRepository.TabIndex = ((int)(resources.GetObject("m_updatedBelowRepository.TabIndex")));
      this.m_updatedBelowRepository.Text = resources.GetString("m_updatedBelowRepository.Text");
      this.m_updatedBelowRepository.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_updatedBelowRepository.TextAlign")));
      this.m_updatedBelowRepository.Visible = ((bool)(resources.GetObject("m_updatedBelowRepository.Visible")));
      // 
      // m_updatedInRepository
      // 
      this.m_updatedInRepository.AccessibleDescription = resources.GetString("m_updatedInRepository.AccessibleDescription");
      this.m_updatedInRepository.AccessibleName = resources.GetString("m_updatedInRepository.AccessibleName");
      this.m_updatedInRepository.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_updatedInRepository.Anchor")));
      this.m_updatedInRepository.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_updatedInRepository.Appearance")));
      this.m_updatedInRepository.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_updatedInRepository.BackgroundImage")));
      this.m_updatedInRepository.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_updatedInRepository.CheckAlign")));
      this.m_updatedInRepository.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_updatedInRepository.Dock")));
      this.m_updatedInRepository.Enabled = ((bool)(resources.GetObject("m_updatedInRepository.Enabled")));
      this.m_updatedInRepository.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_updatedInRepository.FlatStyle")));
      this.m_updatedInRepository.Font = ((System.Drawing.Font)(resources.GetObject("m_updatedInRepository.Font")));
      this.m_updatedInRepository.Image = ((System.Drawing.Image)(resources.GetObject("m_updatedInRepository.Image")));
      this.m_updatedInRepository.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_updatedInRepository.ImageAlign")));
      this.m_updatedInRepository.ImageIndex = ((int)(resources.GetObject("m_updatedInRepository.ImageIndex")));
      this.m_updatedInRepository.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_updatedInRepository.ImeMode")));
      this.m_updatedInRepository.Location = ((System.Drawing.Point)(resources.GetObject("m_updatedInRepository.Location")));
      this.m_updatedInRepository.Name = "m_updatedInRepository";
      this.m_updatedInRepository.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_updatedInRepository.RightToLeft")));
      this.m_updatedInRepository.Size = ((System.Drawing.Size)(resources.GetObject("m_updatedInRepository.Size")));
      this.m_updatedInRepository.TabIndex = ((int)(resources.GetObject("m_updatedInRepository.TabIndex")));
      this.m_updatedInRepository.Text = resources.GetString("m_updatedInRepository.Text");
      this.m_updatedInRepository.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_updatedInRepository.TextAlign")));
      this.m_updatedInRepository.Visible = ((bool)(resources.GetObject("m_updatedInRepository.Visible")));
      // 
      // m_new
      // 
      this.m_new.AccessibleDescription = resources.GetString("m_new.AccessibleDescription");
      this.m_new.AccessibleName = resources.GetString("m_new.AccessibleName");
      this.m_new.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_new.Anchor")));
      this.m_new.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_new.Appearance")));
      this.m_new.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_new.BackgroundImage")));
      this.m_new.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_new.CheckAlign")));
      this.m_new.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_new.Dock")));
      this.m_new.Enabled = ((bool)(resources.GetObject("m_new.Enabled")));
      this.m_new.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_new.FlatStyle")));
      this.m_new.Font = ((System.Drawing.Font)(resources.GetObject("m_new.Font")));
      this.m_new.Image = ((System.Drawing.Image)(resources.GetObject("m_new.Image")));
      this.m_new.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_new.ImageAlign")));
      this.m_new.ImageIndex = ((int)(resources.GetObject("m_new.ImageIndex")));
      this.m_new.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_new.ImeMode")));
      this.m_new.Location = ((System.Drawing.Point)(resources.GetObject("m_new.Location")));
      this.m_new.Name = "m_new";
      this.m_new.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_new.RightToLeft")));
      this.m_new.Size = ((System.Drawing.Size)(resources.GetObject("m_new.Size")));
      this.m_new.TabIndex = ((int)(resources.GetObject("m_new.TabIndex")));
      this.m_new.Text = resources.GetString("m_new.Text");
      this.m_new.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_new.TextAlign")));
      this.m_new.Visible = ((bool)(resources.GetObject("m_new.Visible")));
      // 
      // m_documentSetCompleteButton
      // 
      this.m_documentSetCompleteButton.AccessibleDescription = resources.GetString("m_documentSetCompleteButton.AccessibleDescription");
      this.m_documentSetCompleteButton.AccessibleName = resources.GetString("m_documentSetCompleteButton.AccessibleName");
      this.m_documentSetCompleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_documentSetCompleteButton.Anchor")));
      this.m_documentSetCompleteButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_documentSetCompleteButton.BackgroundImage")));
      this.m_documentSetCompleteButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_documentSetCompleteButton.Dock")));
      this.m_documentSetCompleteButton.Enabled = ((bool)(resources.GetObject("m_documentSetCompleteButton.Enabled")));
      this.m_documentSetCompleteButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_documentSetCompleteButton.FlatStyle")));
      this.m_documentSetCompleteButton.Font = ((System.Drawing.Font)(resources.GetObject("m_documentSetCompleteButton.Font")));
      this.m_documentSetCompleteButton.Image = ((System.Drawing.Image)(resources.GetObject("m_documentSetCompleteButton.Image")));
      this.m_documentSetCompleteButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_documentSetCompleteButton.ImageAlign")));
      this.m_documentSetCompleteButton.ImageIndex = ((int)(resources.GetObject("m_documentSetCompleteButton.ImageIndex")));
      this.m_documentSetCompleteButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_documentSetCompleteButton.ImeMode")));
      this.m_documentSetCompleteButton.Location = ((System.Drawing.Point)(resources.GetObject("m_documentSetCompleteButton.Location")));
      this.m_documentSetCompleteButton.Name = "m_documentSetCompleteButton";
      this.m_documentSetCompleteButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_documentSetCompleteButton.RightToLeft")));
      this.m_documentSetCompleteButton.Size = ((System.Drawing.Size)(resources.GetObject("m_documentSetCompleteButton.Size")));
      this.m_documentSetCompleteButton.TabIndex = ((int)(resources.GetObject("m_documentSetCompleteButton.TabIndex")));
      this.m_documentSetCompleteButton.Text = resources.GetString("m_documentSetCompleteButton.Text");
      this.m_documentSetCompleteButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_documentSetCompleteButton.TextAlign")));
      this.m_documentSetCompleteButton.Visible = ((bool)(resources.GetObject("m_documentSetCompleteButton.Visible")));
      this.m_documentSetCompleteButton.Click += new System.EventHandler(this.m_documentSetCompleteButton_Click);
      // 
      // m_documentSetUpdatedButton
      // 
      this.m_documentSetUpdatedButton.AccessibleDescription = resources.GetString("m_documentSetUpdatedButton.AccessibleDescription");
      this.m_documentSetUpdatedButton.AccessibleName = resources.GetString("m_documentSetUpdatedButton.AccessibleName");
      this.m_documentSetUpdatedButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_documentSetUpdatedButton.Anchor")));
      this.m_documentSetUpdatedButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_documentSetUpdatedButton.BackgroundImage")));
      this.m_documentSetUpdatedButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_documentSetUpdatedButton.Dock")));
      this.m_documentSetUpdatedButton.Enabled = ((bool)(resources.GetObject("m_documentSetUpdatedButton.Enabled")));
      this.m_documentSetUpdatedButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_documentSetUpdatedButton.FlatStyle")));
      this.m_documentSetUpdatedButton.Font = ((System.Drawing.Font)(resources.GetObject("m_documentSetUpdatedButton.Font")));
      this.m_documentSetUpdatedButton.Image = ((System.Drawing.Image)(resources.GetObject("m_documentSetUpdatedButton.Image")));
      this.m_documentSetUpdatedButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_documentSetUpdatedButton.ImageAlign")));
      this.m_documentSetUpdatedButton.ImageIndex = ((int)(resources.GetObject("m_documentSetUpdatedButton.ImageIndex")));
      this.m_documentSetUpdatedButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_documentSetUpdatedButton.ImeMode")));
      this.m_documentSetUpdatedButton.Location = ((System.Drawing.Point)(resources.GetObject("m_documentSetUpdatedButton.Location")));
      this.m_documentSetUpdatedButton.Name = "m_documentSetUpdatedButton";
      this.m_documentSetUpdatedButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_documentSetUpdatedButton.RightToLeft")));
      this.m_documentSetUpdatedButton.Size = ((System.Drawing.Size)(resources.GetObject("m_documentSetUpdatedButton.Size")));
      this.m_documentSetUpdatedButton.TabIndex = ((int)(resources.GetObject("m_documentSetUpdatedButton.TabIndex")));
      this.m_documentSetUpdatedButton.Text = resources.GetString("m_documentSetUpdatedButton.Text");
      this.m_documentSetUpdatedButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_documentSetUpdatedButton.TextAlign")));
      this.m_documentSetUpdatedButton.Visible = ((bool)(resources.GetObject("m_documentSetUpdatedButton.Visible")));
      this.m_documentSetUpdatedButton.Click += new System.EventHandler(this.m_documentSetUpdatedButton_Click);
      // 
      // m_documentCompletedButton
      // 
      this.m_documentCompletedButton.AccessibleDescription = resources.GetString("m_documentCompletedButton.AccessibleDescription");
      this.m_documentCompletedButton.AccessibleName = resources.GetString("m_documentCompletedButton.AccessibleName");
      this.m_documentCompletedButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_documentCompletedButton.Anchor")));
      this.m_documentCompletedButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_documentCompletedButton.BackgroundImage")));
      this.m_documentCompletedButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_documentCompletedButton.Dock")));
      this.m_documentCompletedButton.Enabled = ((bool)(resources.GetObject("m_documentCompletedButton.Enabled")));
      this.m_documentCompletedButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_documentCompletedButton.FlatStyle")));
      this.m_documentCompletedButton.Font = ((System.Drawing.Font)(resources.GetObject("m_documentCompletedButton.Font")));
      this.m_documentCompletedButton.Image = ((System.Drawing.Image)(resources.GetObject("m_documentCompletedButton.Image")));
      this.m_documentCompletedButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_documentCompletedButton.ImageAlign")));
      this.m_documentCompletedButton.ImageIndex = ((int)(resources.GetObject("m_documentCompletedButton.ImageIndex")));
      this.m_documentCompletedButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_documentCompletedButton.ImeMode")));
      this.m_documentCompletedButton.Location = ((System.Drawing.Point)(resources.GetObject("m_documentCompletedButton.Location")));
      this.m_documentCompletedButton.Name = "m_documentCompletedButton";
      this.m_documentCompletedButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_documentCompletedButton.RightToLeft")));
      this.m_documentCompletedButton.Size = ((System.Drawing.Size)(resources.GetObject("m_documentCompletedButton.Size")));
      this.m_documentCompletedButton.TabIndex = ((int)(resources.GetObject("m_documentCompletedButton.TabIndex")));
      this.m_documentCompletedButton.Text = resources.GetString("m_documentCompletedButton.Text");
      this.m_documentCompletedButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_documentCompletedButton.TextAlign")));
      this.m_documentCompletedButton.Visible = ((bool)(resources.GetObject("m_documentCompletedButton.Visible")));
      this.m_documentCompletedButton.Click += new System.EventHandler(this.m_documentCompletedButton_Click);
      // 
      // SynchronizerMockForm
      // 
      this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
      this.AccessibleName = resources.GetString("$this.AccessibleName");
      this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
      this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
      this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
      this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
      this.Controls.Add(this.m_documentCompletedButton);
      this.Controls.Add(this.m_documentSetUpdatedButton);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.m_documentSetCompleteButton);
      this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
      this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
      this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
      this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
      this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
      this.Name = "SynchronizerMockForm";
      this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
      this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
      this.Text = resources.GetString("$this.Text");
      this.groupBox1.ResumeLayout(false);
      this.ResumeLayout(false);

    }
	#endregion
    /// <summary>
    /// Must run after ManageFiles, because the target paths are only assigned when a sample is
    /// copied. The radio buttons are exclusive, so UpdatedDocuments holds at most one path.
    /// </summary>
    private void GetDocumentSet()
    {
      // For example, with the box checked and the below radio button selected, NewDocuments is
      // {new target} and UpdatedDocuments is {below target}.
      m_documentSet.NewDocuments = m_new.Checked ? new string[] { m_newTargetPath } : new string[0];
      if (m_updatedInRepository.Checked)
        m_documentSet.UpdatedDocuments = new string[] { m_updatedTargetPath };
      else if (m_updatedBelowRepository.Checked)
        m_documentSet.UpdatedDocuments = new string [] {m_updatedBelowTargetPath};
      else 
        m_documentSet.UpdatedDocuments = new string[0];
    }
    private void ManageFiles()
    {
      // The created flags stop a second copy when a button is clicked again with the same
      // selection.
      if (m_new.Checked && !m_newDocumentCreated)
        CreateNewFile();
      if (m_updatedInRepository.Checked && !m_updatedDocumentCreated)
        CreateUpdatedFile();
      if (m_updatedBelowRepository.Checked && !m_updatedBelowDocumentCreated)
        CreateUpdatedBelowFile();

      // Only the new and updated-below copies are removed when unselected. The in-repository
      // updated copy stays on disk.
      if (!m_new.Checked)
        DeleteNewFile();
      if (!m_updatedBelowRepository.Checked)
        DeleteUpdatedBelowFile();
    }
    /// <summary>
    /// Completed documents are kept so that LastDocumentSet can still report their paths.
    /// </summary>
    private void CleanFiles()
    {
      if (!m_newDocumentCompleted)
        DeleteNewFile();
      if (!m_updatedBelowDocumentCompleted)
        DeleteUpdatedBelowFile();
    }

    private void CreateNewFile()
    {
      IDocumentSerialization serializer = DocumentSerializerFactory.Create();
      IDocument doc = serializer.Load(m_newDoc, ModelType.Physical);
      // The new copy is marked NOT_STARTED, while both updated copies are marked UPDATED.
      doc.DownloadStatus = DownloadStatusType.NOT_STARTED;
      // The new copy's name comes from FileNameBuilder.BuildNewFilePath, applied to the sample's
      // file name under DocumentsDir. Both updated copies keep the sample's file name unchanged.
      m_newTargetPath = FileNameBuilder.BuildNewFilePath(Path.Combine(Pen.Configuration.DocumentsDir, Path.GetFileName(m_newDoc)));
      serializer.Save(m_newTargetPath, doc);
      m_newDocumentCreated = true;
    }
    private void CreateUpdatedFile()
    {
      IDocumentSerialization serializer = DocumentSerializerFactory.Create();
      IDocument doc = serializer.Load (m_updated, ModelType.Physical);
      doc.DownloadStatus = DownloadStatusType.UPDATED ;
      m_updatedTargetPath = Path.Combine(Pen.Configuration.DocumentsDir, Path.GetFileName(m_updated));
      serializer.Save(m_updatedTargetPath, doc);
      m_updatedDocumentCreated = true;
    }
    private void CreateUpdatedBelowFile()
    {
      IDocumentSerialization serializer = DocumentSerializerFactory.Create();
      IDocument doc = serializer.Load(m_updatedBelow, ModelType.Physical);
      doc.DownloadStatus = DownloadStatusType.UPDATED ;
      // FOLDER is appended to the DocumentsDir string itself, not joined with Path.Combine. With
      // DocumentsDir "C:\Docs\" the copy goes to "C:\Docs\f\UpdatedBelowFile.pen".
      m_updatedBelowTargetPath = Path.Combine(Pen.Configuration.DocumentsDir + FOLDER, Path.GetFileName(m_updatedBelow));
      serializer.Save(m_updatedBelowTargetPath, doc);
      m_updatedBelowDocumentCreated = true;
    }

    private void DeleteNewFile()
    {
      // The flag is cleared even when no file existed, so the next ManageFiles with the box
      // checked copies again.
      DeleteFile(m_newTargetPath);
      m_newDocumentCreated = false ;
    }
    private void DeleteUpdatedFile()
    {
      DeleteFile(m_updatedTargetPath);
      m_updatedDocumentCreated = false ;
    }
    private void DeleteUpdatedBelowFile()
    {
      DeleteFile(m_updatedBelowTargetPath);
      m_updatedBelowDocumentCreated = false ;
    }
    /// <summary>
    /// File.Exists returns false for a null path, so deleting before anything was created does
    /// nothing.
    /// </summary>
    private void DeleteFile(string path)
    {
      if (File.Exists(path))
        File.Delete(path);
    }
    /// <summary>
    /// Reading this property overwrites the lists built by GetDocumentSet, so it lists only
    /// documents marked completed.
    /// </summary>
    public DocumentSet LastDocumentSet
    {
      get
      {
        GetLastDocumentSet();
        return m_documentSet;
      }
    }
    private void GetLastDocumentSet()
    {
      // For example, after completing the new copy and then the in-repository copy, NewDocuments
      // is {new target} and UpdatedDocuments is {updated target}. If both updated flags are set by
      // clicks with different radio buttons, the in-repository path wins.
      m_documentSet.NewDocuments = m_newDocumentCompleted ? new string[] { m_newTargetPath } : new string[0];
      if (m_updatedDocumentCompleted)
        m_documentSet.UpdatedDocuments = new string[] {m_updatedTargetPath};
      else if (m_updatedBelowDocumentCompleted)
        m_documentSet.UpdatedDocuments = new string[] {m_updatedBelowTargetPath};
      else
        m_documentSet.UpdatedDocuments = new string[0];
    }
    private void m_documentSetUpdatedButton_Click(object sender, System.EventArgs e)
    {
      // Reset clears the created flags, so ManageFiles copies every selected sample again, even if
      // a copy already exists.
      Reset();
      ManageFiles();
      GetDocumentSet();

      // The notification goes out with the freshly built set before the started and completed
      // flags are updated.
      m_synchronizerClient.OnDocumentSetUpdated(m_documentSet, new DocumentSetCompletedArgs(DocumentSetCompletionStatus.Success));

      m_newDocumentStarted = m_documentSet.NewDocuments.Length > 0;
      // UpdatedDocuments alone cannot tell which updated sample it holds, so the checked radio
      // button decides which flag is set.
      m_updatedDocumentStarted = m_documentSet.UpdatedDocuments.Length > 0 && m_updatedInRepository.Checked;
      m_updatedBelowDocumentStarted = m_documentSet.UpdatedDocuments.Length > 0 && m_updatedBelowRepository.Checked;
      m_newDocumentCompleted = false;
      m_updatedDocumentCompleted = false;
      m_updatedBelowDocumentCompleted = false;
    }
    /// <summary>
    /// There is no Reset here, so copies made by an earlier click are reused. Each selected
    /// document is reported separately, with the same set.
    /// </summary>
    private void m_documentCompletedButton_Click(object sender, System.EventArgs e)
    {
      ManageFiles();
      GetDocumentSet();

      // After GetDocumentSet both conditions hold together. With new and below selected, two
      // OnDocumentCompleted calls are made, the new copy first, each passing the same set.
      if (m_new.Checked && m_documentSet.NewDocuments.Length > 0)
      {
        m_synchronizerClient.OnDocumentCompleted(m_documentSet, new DocumentCompletedArgs(m_newTargetPath));
        m_newDocumentCompleted = true;
      }
      if (m_updatedInRepository.Checked && m_documentSet.UpdatedDocuments.Length > 0)
      {
        m_synchronizerClient.OnDocumentCompleted(m_documentSet, new DocumentCompletedArgs(m_updatedTargetPath));
        m_updatedDocumentCompleted = true;
      }
      if (m_updatedBelowRepository.Checked && m_documentSet.UpdatedDocuments.Length > 0)
      {
        m_synchronizerClient.OnDocumentCompleted(m_documentSet, new DocumentCompletedArgs(m_updatedBelowTargetPath));
        m_updatedBelowDocumentCompleted = true;
      }
    }
    private void m_documentSetCompleteButton_Click(object sender, System.EventArgs e)
    {
      // Without a set-updated click in between, completed flags from earlier clicks remain, so
      // CleanFiles keeps those copies.
      ManageFiles();
      GetDocumentSet();

      // Files are cleaned only after the notification, so the client can still open them during
      // the callback.
      m_synchronizerClient.OnDocumentSetCompleted(m_documentSet, new DocumentSetCompletedArgs(DocumentSetCompletionStatus.Success));

      // CleanFiles clears the created flags of the copies it deletes, so the next click copies
      // those samples again.
      CleanFiles();
      m_newDocumentStarted = false;
      m_updatedDocumentStarted = false;
      m_updatedBelowDocumentStarted = false;
    }
    private String PenAppPath
    {
      get
      {
        // Test assumes PenApp environment variable is defined.
        String penAppPath = Environment.GetEnvironmentVariable("PenApp");
		
        if (penAppPath == null)
        {	
          ApplicationException wrongEnvPath = new ApplicationException("The environment variable \"PenApp\" is not set, please set it to the PenApp folder");
          throw wrongEnvPath;
        }
		
        return penAppPath;
      }
    }
  }
}
