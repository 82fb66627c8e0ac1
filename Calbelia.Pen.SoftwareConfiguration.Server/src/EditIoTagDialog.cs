/*
 * A dialog for entering an IO tag and choosing the IO action it triggers. While it is built, it
 * lists each enabled automation point whose action has no category, filling the combo box and a
 * parallel list of action ids and IoTags metadata in the same order. The text box forces typed
 * letters to upper case, and its Validating handler accepts only non-empty text made of 'A' to 'Z'
 * that the configuration does not already hold, unless the text equals the tag being edited.
 * Callers read IoTagId, IoActionId, IoActionDescription and IoTag, and the last three resolve the
 * current selection through SelectedIndex.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Calbelia.Pen;
using Calbelia.Pen.Ink.IoTags;
using Calbelia.PlugIns.Core.Runtime;
using Calbelia.Pen.Ink.PlugIns.Metadata;

namespace Calbelia.Pen.SoftwareConfiguration
{
	public class EditIoTagDialog : Calbelia.Pen.IoDialog
	{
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
		/// <summary>
		/// Pairs an action id with that action's IoTags metadata, which is null when the action's
		/// child is not an IoTags.
		/// </summary>
		private class ActionInformation
		{
			public ActionInformation(string actionId, IoTags ioTags)
			{
				m_actionId = actionId;
				m_ioTags = ioTags;
			}
			public string ActionId
			{
				get{ return m_actionId; }
			}
			public IoTags IoTags
			{
				get{ return m_ioTags; }
			}
			private string m_actionId;
			private IoTags m_ioTags;
		}
		/// <summary>
		/// The authorized set is exactly 'A' through 'Z'. Lower-case letters, digits and accented
		/// letters fail IsValidTag.
		/// </summary>
		static EditIoTagDialog()
		{
			m_authorizedCharacters = new ArrayList();
			for ( char c = 'A'; c <= 'Z'; c++ )
			{
				m_authorizedCharacters.Add( c );
			}
		}
		#region Properties
		/// <summary>
		/// Returns the text exactly as shown in the box, so it holds whatever passed or is pending
		/// validation.
		/// </summary>
		public string IoTagId
		{
			get{ return m_textBoxTag.Text;	}
		}
		public string IoActionId
		{
			get
			{
				// If no item is selected, SelectedIndex is -1 and the ArrayList indexer throws.
				ActionInformation actionInformation = (ActionInformation)m_actionsInformation[m_comboBoxAction.SelectedIndex];
				return actionInformation.ActionId;
			}
		}
		public string IoActionDescription
		{
			// With DropDownList style this is the selected item's description, the same string
			// that InitializeActions added from ActionDescription.
			get{ return m_comboBoxAction.Text; }
		}
		public Calbelia.Pen.Ink.PlugIns.Metadata.IoTag IoTag
		{
			get
			{
				ActionInformation actionInformation = (ActionInformation)m_actionsInformation[m_comboBoxAction.SelectedIndex];
				IoTags ioTags = actionInformation.IoTags;
				// Actions whose metadata child is not an IoTags carry null here; an IoTags without
				// IoTag elements has no tag to give either.
				if (ioTags == null || ioTags.IoTag == null)
				{
					return null;
				}
				foreach (IoTag ioTag in ioTags.IoTag)
				{
					// Plain string equality, so the comparison is case-sensitive and a tag matches
					// only if its LocalizedTag is spelled identically.
					if (ioTag.LocalizedTag == m_textBoxTag.Text)
					{
						return ioTag;
					}
				}
				// If no tag's localized text equals the entered tag, the action's first tag is
				// returned.
				return ioTags.IoTag[0];
			}
		}
		#endregion
		#region Public Constructor
		/// <summary>
		/// Used for a new tag: m_originalTag keeps its empty default, so every tag already in the
		/// configuration is rejected during validation.
		/// </summary>
		public EditIoTagDialog(TagConfiguration configuration)
		{
			m_configuration = configuration;
			InitializeActions();
			// If no enabled IO action exists, setting index 0 on an empty combo box throws
			// ArgumentOutOfRangeException.
			m_comboBoxAction.SelectedIndex = 0;
		}

		/// <summary>
		/// Used for editing: storing originalTag lets validation accept the unchanged tag even
		/// though the configuration already contains it.
		/// </summary>
		public EditIoTagDialog(TagConfiguration configuration, string originalTag, string originalAction)
		{
			m_configuration = configuration;
			m_originalTag = originalTag;
			InitializeActions();
			m_textBoxTag.Text = originalTag;
			// With DropDownList style, setting Text selects the item whose text matches. The
			// original action is therefore found by its description, not by its id.
			m_comboBoxAction.Text = originalAction;
		}
		#endregion

		#region Public helpers
		/// <summary>
		/// InitializeComponent must run before the combo box is filled, since the controls do not
		/// exist until then. Both constructors call this before touching any control.
		/// </summary>
		private void InitializeActions()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Fill action combobox with actions information
			Calbelia.PlugIns.Core.Runtime.AutomationPointCollection automationPoints
				= Platform.Instance.PlugInRepository.EnabledAutomationPoints(true);

			// Skipping an automation point here also skips its ActionInformation entry, which
			// keeps the two lists in step.
			foreach (AutomationPoint ap in automationPoints)
			{
				if (ap.Action.Category == null) // this means that the action is an IO action
				{
					m_comboBoxAction.Items.Add(ap.ActionDescription);
					Calbelia.PlugIns.Core.Runtime.Metadata.Action action = ap.Action;
					IoTags metadataIoTags = action.AnyChild as IoTags;
					// This list stays index-aligned with the combo box items, because both are
					// filled only here and in the same order. IoActionId and IoTag look up entries
					// by SelectedIndex and depend on that alignment.
					m_actionsInformation.Add(new ActionInformation(ap.ActionId, metadataIoTags));
				}
			}
		}
		#endregion Public helpers

		/// <summary>
		/// Holds boxed char values, so Contains compares each entry with Equals, a linear scan of
		/// 26 items for every character checked.
		/// </summary>
		private static ArrayList m_authorizedCharacters;
		private System.Windows.Forms.TextBox m_textBoxTag;
		private System.Windows.Forms.ComboBox m_comboBoxAction;
		private System.Windows.Forms.Label m_labelTag;
		private System.Windows.Forms.Label m_labelAction;
		private System.Windows.Forms.Button m_buttonOk;
		private System.Windows.Forms.Button m_buttonCancel;
		private System.Windows.Forms.ErrorProvider m_errorProvider;
		private System.Windows.Forms.LinkLabel m_linkLabelIoTagsHelp;

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EditIoTagDialog));
			this.m_buttonOk = new System.Windows.Forms.Button();
			this.m_buttonCancel = new System.Windows.Forms.Button();
			this.m_textBoxTag = new System.Windows.Forms.TextBox();
			this.m_comboBoxAction = new System.Windows.Forms.ComboBox();
			this.m_labelTag = new System.Windows.Forms.Label();
			this.m_labelAction = new System.Windows.Forms.Label();
			this.m_errorProvider = new System.Windows.Forms.ErrorProvider();
			this.m_linkLabelIoTagsHelp = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// m_buttonOk
			// 
			this.m_buttonOk.AccessibleDescription = ((string)(resources.GetObject("m_buttonOk.AccessibleDescription")));
			this.m_buttonOk.AccessibleName = ((string)(resources.GetObject("m_buttonOk.AccessibleName")));
			this.m_buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonOk.Anchor")));
			this.m_buttonOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonOk.BackgroundImage")));
			this.m_buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_buttonOk.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonOk.Dock")));
			this.m_buttonOk.Enabled = ((bool)(resources.GetObject("m_buttonOk.Enabled")));
			this.m_errorProvider.SetError(this.m_buttonOk, resources.GetString("m_buttonOk.Error"));
			this.m_buttonOk.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonOk.FlatStyle")));
			this.m_buttonOk.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonOk.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_buttonOk, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_buttonOk.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_buttonOk, ((int)(resources.GetObject("m_buttonOk.IconPadding"))));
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
			this.m_buttonCancel.AccessibleDescription = ((string)(resources.GetObject("m_buttonCancel.AccessibleDescription")));
			this.m_buttonCancel.AccessibleName = ((string)(resources.GetObject("m_buttonCancel.AccessibleName")));
			this.m_buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonCancel.Anchor")));
			this.m_buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonCancel.BackgroundImage")));
			this.m_buttonCancel.CausesValidation = false;
			this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_buttonCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonCancel.Dock")));
			this.m_buttonCancel.Enabled = ((bool)(resources.GetObject("m_buttonCancel.Enabled")));
			this.m_errorProvider.SetError(this.m_buttonCancel, resources.GetString("m_buttonCancel.Error"));
			this.m_buttonCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonCancel.FlatStyle")));
			this.m_buttonCancel.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonCancel.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_buttonCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_buttonCancel.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_buttonCancel, ((int)(resources.GetObject("m_buttonCancel.IconPadding"))));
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
			// m_textBoxTag
			// 
			this.m_textBoxTag.AccessibleDescription = ((string)(resources.GetObject("m_textBoxTag.AccessibleDescription")));
			this.m_textBoxTag.AccessibleName = ((string)(resources.GetObject("m_textBoxTag.AccessibleName")));
			this.m_textBoxTag.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxTag.Anchor")));
			this.m_textBoxTag.AutoSize = ((bool)(resources.GetObject("m_textBoxTag.AutoSize")));
			this.m_textBoxTag.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxTag.BackgroundImage")));
			this.m_textBoxTag.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.m_textBoxTag.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxTag.Dock")));
			this.m_textBoxTag.Enabled = ((bool)(resources.GetObject("m_textBoxTag.Enabled")));
			this.m_errorProvider.SetError(this.m_textBoxTag, resources.GetString("m_textBoxTag.Error"));
			this.m_textBoxTag.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxTag.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_textBoxTag, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_textBoxTag.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_textBoxTag, ((int)(resources.GetObject("m_textBoxTag.IconPadding"))));
			this.m_textBoxTag.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxTag.ImeMode")));
			this.m_textBoxTag.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxTag.Location")));
			this.m_textBoxTag.MaxLength = ((int)(resources.GetObject("m_textBoxTag.MaxLength")));
			this.m_textBoxTag.Multiline = ((bool)(resources.GetObject("m_textBoxTag.Multiline")));
			this.m_textBoxTag.Name = "m_textBoxTag";
			this.m_textBoxTag.PasswordChar = ((char)(resources.GetObject("m_textBoxTag.PasswordChar")));
			this.m_textBoxTag.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxTag.RightToLeft")));
			this.m_textBoxTag.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxTag.ScrollBars")));
			this.m_textBoxTag.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxTag.Size")));
			this.m_textBoxTag.TabIndex = ((int)(resources.GetObject("m_textBoxTag.TabIndex")));
			this.m_textBoxTag.Text = resources.GetString("m_textBoxTag.Text");
			this.m_textBoxTag.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxTag.TextAlign")));
			this.m_textBoxTag.Visible = ((bool)(resources.GetObject("m_textBoxTag.Visible")));
			this.m_textBoxTag.WordWrap = ((bool)(resources.GetObject("m_textBoxTag.WordWrap")));
			this.m_textBoxTag.Validating += new System.ComponentModel.CancelEventHandler(this.OnTextBoxTagValidating);
			// 
			// m_comboBoxAction
			// 
			this.m_comboBoxAction.AccessibleDescription = ((string)(resources.GetObject("m_comboBoxAction.AccessibleDescription")));
			this.m_comboBoxAction.AccessibleName = ((string)(resources.GetObject("m_comboBoxAction.AccessibleName")));
			this.m_comboBoxAction.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_comboBoxAction.Anchor")));
			this.m_comboBoxAction.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_comboBoxAction.BackgroundImage")));
			this.m_comboBoxAction.CausesValidation = false;
			this.m_comboBoxAction.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_comboBoxAction.Dock")));
			this.m_comboBoxAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBoxAction.Enabled = ((bool)(resources.GetObject("m_comboBoxAction.Enabled")));
			this.m_errorProvider.SetError(this.m_comboBoxAction, resources.GetString("m_comboBoxAction.Error"));
			this.m_comboBoxAction.Font = ((System.Drawing.Font)(resources.GetObject("m_comboBoxAction.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_comboBoxAction, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_comboBoxAction.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_comboBoxAction, ((int)(resources.GetObject("m_comboBoxAction.IconPadding"))));
			this.m_comboBoxAction.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_comboBoxAction.ImeMode")));
			this.m_comboBoxAction.IntegralHeight = ((bool)(resources.GetObject("m_comboBoxAction.IntegralHeight")));
			this.m_comboBoxAction.ItemHeight = ((int)(resources.GetObject("m_comboBoxAction.ItemHeight")));
			this.m_comboBoxAction.Location = ((System.Drawing.Point)(resources.GetObject("m_comboBoxAction.Location")));
			this.m_comboBoxAction.MaxDropDownItems = ((int)(resources.GetObject("m_comboBoxAction.MaxDropDownItems")));
			this.m_comboBoxAction.MaxLength = ((int)(resources.GetObject("m_comboBoxAction.MaxLength")));
			this.m_comboBoxAction.Name = "m_comboBoxAction";
			this.m_comboBoxAction.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_comboBoxAction.RightToLeft")));
			this.m_comboBoxAction.Size = ((System.Drawing.Size)(resources.GetObject("m_comboBoxAction.Size")));
			this.m_comboBoxAction.TabIndex = ((int)(resources.GetObject("m_comboBoxAction.TabIndex")));
			this.m_comboBoxAction.Text = resources.GetString("m_comboBoxAction.Text");
			this.m_comboBoxAction.Visible = ((bool)(resources.GetObject("m_comboBoxAction.Visible")));
			// 
			// m_labelTag
			// 
			this.m_labelTag.AccessibleDescription = ((string)(resources.GetObject("m_labelTag.AccessibleDescription")));
			this.m_labelTag.AccessibleName = ((string)(resources.GetObject("m_labelTag.AccessibleName")));
			this.m_labelTag.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelTag.Anchor")));
			this.m_labelTag.AutoSize = ((bool)(resources.GetObject("m_labelTag.AutoSize")));
			this.m_labelTag.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelTag.Dock")));
			this.m_labelTag.Enabled = ((bool)(resources.GetObject("m_labelTag.Enabled")));
			this.m_errorProvider.SetError(this.m_labelTag, resources.GetString("m_labelTag.Error"));
			this.m_labelTag.Font = ((System.Drawing.Font)(resources.GetObject("m_labelTag.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_labelTag, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelTag.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_labelTag, ((int)(resources.GetObject("m_labelTag.IconPadding"))));
			this.m_labelTag.Image = ((System.Drawing.Image)(resources.GetObject("m_labelTag.Image")));
			this.m_labelTag.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelTag.ImageAlign")));
			this.m_labelTag.ImageIndex = ((int)(resources.GetObject("m_labelTag.ImageIndex")));
			this.m_labelTag.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelTag.ImeMode")));
			this.m_labelTag.Location = ((System.Drawing.Point)(resources.GetObject("m_labelTag.Location")));
			this.m_labelTag.Name = "m_labelTag";
			this.m_labelTag.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelTag.RightToLeft")));
			this.m_labelTag.Size = ((System.Drawing.Size)(resources.GetObject("m_labelTag.Size")));
			this.m_labelTag.TabIndex = ((int)(resources.GetObject("m_labelTag.TabIndex")));
			this.m_labelTag.Text = resources.GetString("m_labelTag.Text");
			this.m_labelTag.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelTag.TextAlign")));
			this.m_labelTag.Visible = ((bool)(resources.GetObject("m_labelTag.Visible")));
			// 
			// m_labelAction
			// 
			this.m_labelAction.AccessibleDescription = ((string)(resources.GetObject("m_labelAction.AccessibleDescription")));
			this.m_labelAction.AccessibleName = ((string)(resources.GetObject("m_labelAction.AccessibleName")));
			this.m_labelAction.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelAction.Anchor")));
			this.m_labelAction.AutoSize = ((bool)(resources.GetObject("m_labelAction.AutoSize")));
			this.m_labelAction.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelAction.Dock")));
			this.m_labelAction.Enabled = ((bool)(resources.GetObject("m_labelAction.Enabled")));
			this.m_errorProvider.SetError(this.m_labelAction, resources.GetString("m_labelAction.Error"));
			this.m_labelAction.Font = ((System.Drawing.Font)(resources.GetObject("m_labelAction.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_labelAction, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelAction.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_labelAction, ((int)(resources.GetObject("m_labelAction.IconPadding"))));
			this.m_labelAction.Image = ((System.Drawing.Image)(resources.GetObject("m_labelAction.Image")));
			this.m_labelAction.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelAction.ImageAlign")));
			this.m_labelAction.ImageIndex = ((int)(resources.GetObject("m_labelAction.ImageIndex")));
			this.m_labelAction.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelAction.ImeMode")));
			this.m_labelAction.Location = ((System.Drawing.Point)(resources.GetObject("m_labelAction.Location")));
			this.m_labelAction.Name = "m_labelAction";
			this.m_labelAction.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelAction.RightToLeft")));
			this.m_labelAction.Size = ((System.Drawing.Size)(resources.GetObject("m_labelAction.Size")));
			this.m_labelAction.TabIndex = ((int)(resources.GetObject("m_labelAction.TabIndex")));
			this.m_labelAction.Text = resources.GetString("m_labelAction.Text");
			this.m_labelAction.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelAction.TextAlign")));
			this.m_labelAction.Visible = ((bool)(resources.GetObject("m_labelAction.Visible")));
			// 
			// m_errorProvider
			// 
			this.m_errorProvider.ContainerControl = this;
			this.m_errorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("m_errorProvider.Icon")));
			// 
			// m_linkLabelIoTagsHelp
			// 
			this.m_linkLabelIoTagsHelp.AccessibleDescription = ((string)(resources.GetObject("m_linkLabelIoTagsHelp.AccessibleDescription")));
			this.m_linkLabelIoTagsHelp.AccessibleName = ((string)(resources.GetObject("m_linkLabelIoTagsHelp.AccessibleName")));
			this.m_linkLabelIoTagsHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_linkLabelIoTagsHelp.Anchor")));
			this.m_linkLabelIoTagsHelp.AutoSize = ((bool)(resources.GetObject("m_linkLabelIoTagsHelp.AutoSize")));
			this.m_linkLabelIoTagsHelp.CausesValidation = false;
			this.m_linkLabelIoTagsHelp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_linkLabelIoTagsHelp.Dock")));
			this.m_linkLabelIoTagsHelp.Enabled = ((bool)(resources.GetObject("m_linkLabelIoTagsHelp.Enabled")));
			this.m_errorProvider.SetError(this.m_linkLabelIoTagsHelp, resources.GetString("m_linkLabelIoTagsHelp.Error"));
			this.m_linkLabelIoTagsHelp.Font = ((System.Drawing.Font)(resources.GetObject("m_linkLabelIoTagsHelp.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_linkLabelIoTagsHelp, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_linkLabelIoTagsHelp.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_linkLabelIoTagsHelp, ((int)(resources.GetObject("m_linkLabelIoTagsHelp.IconPadding"))));
			this.m_linkLabelIoTagsHelp.Image = ((System.Drawing.Image)(resources.GetObject("m_linkLabelIoTagsHelp.Image")));
			this.m_linkLabelIoTagsHelp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_linkLabelIoTagsHelp.ImageAlign")));
			this.m_linkLabelIoTagsHelp.ImageIndex = ((int)(resources.GetObject("m_linkLabelIoTagsHelp.ImageIndex")));
			this.m_linkLabelIoTagsHelp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_linkLabelIoTagsHelp.ImeMode")));
			this.m_linkLabelIoTagsHelp.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("m_linkLabelIoTagsHelp.LinkArea")));
			this.m_linkLabelIoTagsHelp.Location = ((System.Drawing.Point)(resources.GetObject("m_linkLabelIoTagsHelp.Location")));
			this.m_linkLabelIoTagsHelp.Name = "m_linkLabelIoTagsHelp";
			this.m_linkLabelIoTagsHelp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_linkLabelIoTagsHelp.RightToLeft")));
			this.m_linkLabelIoTagsHelp.Size = ((System.Drawing.Size)(resources.GetObject("m_linkLabelIoTagsHelp.Size")));
			this.m_linkLabelIoTagsHelp.TabIndex = ((int)(resources.GetObject("m_linkLabelIoTagsHelp.TabIndex")));
			this.m_linkLabelIoTagsHelp.TabStop = true;
			this.m_linkLabelIoTagsHelp.Text = resources.GetString("m_linkLabelIoTagsHelp.Text");
			this.m_linkLabelIoTagsHelp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_linkLabelIoTagsHelp.TextAlign")));
			this.m_linkLabelIoTagsHelp.Visible = ((bool)(resources.GetObject("m_linkLabelIoTagsHelp.Visible")));
			this.m_linkLabelIoTagsHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkLabelIoTagsHelpLinkClicked);
			// 
			// EditIoTagDialog
			// 
			this.AcceptButton = this.m_buttonOk;
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.m_buttonCancel;
			this.CausesValidation = false;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.m_linkLabelIoTagsHelp);
			this.Controls.Add(this.m_labelAction);
			this.Controls.Add(this.m_labelTag);
			this.Controls.Add(this.m_comboBoxAction);
			this.Controls.Add(this.m_textBoxTag);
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
			this.Name = "EditIoTagDialog";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);

		}
		#endregion

		#region Windows Form Events Manage
		/// <summary>
		/// Validates the tag entered by the user: it must not be empty,
		/// must contain only authorized characters and must not be used yet.
		/// </summary>
		/// <param name="sender">
		/// The object that raised the event.
		/// </param>
		/// <param name="e">
		/// A CancelEventArgs that contains event data.
		/// </param>
		private void OnTextBoxTagValidating(object sender, CancelEventArgs e)
		{
			// Empty text gets its own message, which is why it is checked before IsValidTag, even
			// though IsValidTag also rejects it.
			if (m_textBoxTag.Text.Length == 0)
			{
				e.Cancel = true;
				m_errorProvider.SetError(m_textBoxTag, Calbelia.Pen.SoftwareConfiguration.Resources.StringTagEmpty);
				return;
			}
			// Reached only with non-empty text, so IsValidTag's own empty check never triggers
			// from here.
			if (!IsValidTag(m_textBoxTag.Text))
			{
				e.Cancel = true;
				// The invalid text is selected so that the user's next keystroke replaces it.
				m_textBoxTag.Select(0, m_textBoxTag.Text.Length);
				m_errorProvider.SetError(m_textBoxTag, Calbelia.Pen.SoftwareConfiguration.Resources.StringTagInvalidCharacterFound);
				return;
			}
			// When editing, the tag may keep its original value even though the configuration
			// already holds it. For a new tag, m_originalTag is never an accepted value, because
			// empty text is rejected above.
			if (m_configuration[m_textBoxTag.Text] != null && m_textBoxTag.Text != m_originalTag)
			{
				e.Cancel = true;
				m_textBoxTag.Select(0, m_textBoxTag.Text.Length);
				m_errorProvider.SetError(m_textBoxTag, Calbelia.Pen.SoftwareConfiguration.Resources.StringTagAlreadyUsed);
				return;
			}
			// Setting an empty error string removes the icon left by an earlier failed validation.
			m_errorProvider.SetError(m_textBoxTag, string.Empty);
		}
		private void OnLinkLabelIoTagsHelpLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Opens the configured help file at the IO tags overview page, with this dialog as the
			// parent window.
			Help.ShowHelp(this, Calbelia.Pen.Configuration.HelpFilePath, "/html/iotags_overview.htm");
		}
		#endregion Windows Form Events Manage
		#region Static tools
		/// <summary>
		/// Rejects any character outside 'A' to 'Z'. For example, "ABC" passes and "AB1" fails at
		/// '1'. Spaces, lower-case letters and letters with accents fail in the same way.
		/// </summary>
		static bool IsValidTag(string text)
		{
			if (text.Length == 0)
				return false;
			foreach(char c in text)
			{
				if (!m_authorizedCharacters.Contains(c))
					return false;
			}
			return true;
		}
		#endregion
		#region members
		/// <summary>
		/// Starts as the empty string, so for a new tag the comparison in the duplicate check never
		/// matches any accepted text.
		/// </summary>
		private string m_originalTag = string.Empty;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The set of tags already in use, which the duplicate check searches by tag text.
		/// </summary>
		private TagConfiguration m_configuration;
		/// <summary>
		/// One ActionInformation per combo box item, at the same index.
		/// </summary>
		ArrayList m_actionsInformation = new ArrayList();
		#endregion
	}
}
