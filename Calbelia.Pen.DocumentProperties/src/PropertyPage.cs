/*
 * Hosts a property grid in a fixed dialog and writes the edited property bag through the
 * controller passed to the constructor. Edits in the grid set the changed flag and enable Apply;
 * Apply and OK save only after the bag's ValidateOnSave passes. HasChanged stays true after a
 * save, so callers can tell that something was written while the dialog was open. Reload resets
 * the flags and buttons before the page is shown again.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using System.ComponentModel;
using System.Windows.Forms;
using Calbelia.Collections;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.Resources;

namespace Calbelia.Pen.DocumentProperties
{
	public class PropertyPage : IoDialog
	{
		private System.Windows.Forms.Button m_ok;
		private System.Windows.Forms.Button m_apply;
		private System.Windows.Forms.Button m_cancel;
		private PropertyGrid propertyGrid;

		/// <summary>
		/// Receives the bag on every successful save; set once in the constructor.
		/// </summary>
		private PropertyController m_controller = null;
		/// <summary>
		/// Set by any grid edit and left true after a save.
		/// </summary>
		private bool m_hasChanged = false;
		private bool m_editable = true;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PropertyPage(PropertyController controller)
		{
			m_controller = controller;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PropertyPage));
			this.m_ok = new System.Windows.Forms.Button();
			this.m_apply = new System.Windows.Forms.Button();
			this.m_cancel = new System.Windows.Forms.Button();
			this.propertyGrid = new System.Windows.Forms.PropertyGrid();
			this.SuspendLayout();
			// 
			// m_ok
			// 
			this.m_ok.AccessibleDescription = resources.GetString("m_ok.AccessibleDescription");
			this.m_ok.AccessibleName = resources.GetString("m_ok.AccessibleName");
			this.m_ok.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_ok.Anchor")));
			this.m_ok.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_ok.BackgroundImage")));
			this.m_ok.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_ok.Dock")));
			this.m_ok.Enabled = ((bool)(resources.GetObject("m_ok.Enabled")));
			this.m_ok.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_ok.FlatStyle")));
			this.m_ok.Font = ((System.Drawing.Font)(resources.GetObject("m_ok.Font")));
			this.m_ok.Image = ((System.Drawing.Image)(resources.GetObject("m_ok.Image")));
			this.m_ok.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_ok.ImageAlign")));
			this.m_ok.ImageIndex = ((int)(resources.GetObject("m_ok.ImageIndex")));
			this.m_ok.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_ok.ImeMode")));
			this.m_ok.Location = ((System.Drawing.Point)(resources.GetObject("m_ok.Location")));
			this.m_ok.Name = "m_ok";
			this.m_ok.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_ok.RightToLeft")));
			this.m_ok.Size = ((System.Drawing.Size)(resources.GetObject("m_ok.Size")));
			this.m_ok.TabIndex = ((int)(resources.GetObject("m_ok.TabIndex")));
			this.m_ok.Text = resources.GetString("m_ok.Text");
			this.m_ok.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_ok.TextAlign")));
			this.m_ok.Visible = ((bool)(resources.GetObject("m_ok.Visible")));
			this.m_ok.Click += new System.EventHandler(this.OnOkClick);
			// 
			// m_apply
			// 
			this.m_apply.AccessibleDescription = resources.GetString("m_apply.AccessibleDescription");
			this.m_apply.AccessibleName = resources.GetString("m_apply.AccessibleName");
			this.m_apply.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_apply.Anchor")));
			this.m_apply.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_apply.BackgroundImage")));
			this.m_apply.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_apply.Dock")));
			this.m_apply.Enabled = ((bool)(resources.GetObject("m_apply.Enabled")));
			this.m_apply.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_apply.FlatStyle")));
			this.m_apply.Font = ((System.Drawing.Font)(resources.GetObject("m_apply.Font")));
			this.m_apply.Image = ((System.Drawing.Image)(resources.GetObject("m_apply.Image")));
			this.m_apply.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_apply.ImageAlign")));
			this.m_apply.ImageIndex = ((int)(resources.GetObject("m_apply.ImageIndex")));
			this.m_apply.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_apply.ImeMode")));
			this.m_apply.Location = ((System.Drawing.Point)(resources.GetObject("m_apply.Location")));
			this.m_apply.Name = "m_apply";
			this.m_apply.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_apply.RightToLeft")));
			this.m_apply.Size = ((System.Drawing.Size)(resources.GetObject("m_apply.Size")));
			this.m_apply.TabIndex = ((int)(resources.GetObject("m_apply.TabIndex")));
			this.m_apply.Text = resources.GetString("m_apply.Text");
			this.m_apply.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_apply.TextAlign")));
			this.m_apply.Visible = ((bool)(resources.GetObject("m_apply.Visible")));
			this.m_apply.Click += new System.EventHandler(this.OnApplyClick);
			// 
			// m_cancel
			// 
			this.m_cancel.AccessibleDescription = resources.GetString("m_cancel.AccessibleDescription");
			this.m_cancel.AccessibleName = resources.GetString("m_cancel.AccessibleName");
			this.m_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_cancel.Anchor")));
			this.m_cancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_cancel.BackgroundImage")));
			this.m_cancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_cancel.Dock")));
			this.m_cancel.Enabled = ((bool)(resources.GetObject("m_cancel.Enabled")));
			this.m_cancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_cancel.FlatStyle")));
			this.m_cancel.Font = ((System.Drawing.Font)(resources.GetObject("m_cancel.Font")));
			this.m_cancel.Image = ((System.Drawing.Image)(resources.GetObject("m_cancel.Image")));
			this.m_cancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_cancel.ImageAlign")));
			this.m_cancel.ImageIndex = ((int)(resources.GetObject("m_cancel.ImageIndex")));
			this.m_cancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_cancel.ImeMode")));
			this.m_cancel.Location = ((System.Drawing.Point)(resources.GetObject("m_cancel.Location")));
			this.m_cancel.Name = "m_cancel";
			this.m_cancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_cancel.RightToLeft")));
			this.m_cancel.Size = ((System.Drawing.Size)(resources.GetObject("m_cancel.Size")));
			this.m_cancel.TabIndex = ((int)(resources.GetObject("m_cancel.TabIndex")));
			this.m_cancel.Text = resources.GetString("m_cancel.Text");
			this.m_cancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_cancel.TextAlign")));
			this.m_cancel.Visible = ((bool)(resources.GetObject("m_cancel.Visible")));
			this.m_cancel.Click += new System.EventHandler(this.OnCancelClick);
			// 
			// propertyGrid
			// 
			this.propertyGrid.AccessibleDescription = resources.GetString("propertyGrid.AccessibleDescription");
			this.propertyGrid.AccessibleName = resources.GetString("propertyGrid.AccessibleName");
			this.propertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("propertyGrid.Anchor")));
			this.propertyGrid.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("propertyGrid.BackgroundImage")));
			this.propertyGrid.CommandsVisibleIfAvailable = true;
			this.propertyGrid.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("propertyGrid.Dock")));
			this.propertyGrid.Enabled = ((bool)(resources.GetObject("propertyGrid.Enabled")));
			this.propertyGrid.Font = ((System.Drawing.Font)(resources.GetObject("propertyGrid.Font")));
			this.propertyGrid.HelpBackColor = System.Drawing.SystemColors.Info;
			this.propertyGrid.HelpVisible = ((bool)(resources.GetObject("propertyGrid.HelpVisible")));
			this.propertyGrid.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("propertyGrid.ImeMode")));
			this.propertyGrid.LargeButtons = false;
			this.propertyGrid.LineColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.propertyGrid.Location = ((System.Drawing.Point)(resources.GetObject("propertyGrid.Location")));
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("propertyGrid.RightToLeft")));
			this.propertyGrid.Size = ((System.Drawing.Size)(resources.GetObject("propertyGrid.Size")));
			this.propertyGrid.TabIndex = ((int)(resources.GetObject("propertyGrid.TabIndex")));
			this.propertyGrid.Text = resources.GetString("propertyGrid.Text");
			this.propertyGrid.ToolbarVisible = false;
			this.propertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.propertyGrid.Visible = ((bool)(resources.GetObject("propertyGrid.Visible")));
			this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.OnPropertyValueChanged);
			// 
			// PropertyPage
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.propertyGrid);
			this.Controls.Add(this.m_cancel);
			this.Controls.Add(this.m_apply);
			this.Controls.Add(this.m_ok);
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
			this.Name = "PropertyPage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Clears the change state and re-enables editing; Apply stays disabled until the next grid
		/// edit.
		/// </summary>
		public void Reload()
		{
			m_hasChanged = false;
			m_editable = true;
			propertyGrid.Enabled = true;
			m_apply.Enabled = false;
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
		public PropertyGrid PropertyGrid
		{
			get { return propertyGrid; }
			// Replacing the grid also moves the selection back to the first item of the top level.
			set { propertyGrid = value; ResetPropertySelection(); }
		}
        
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
		public IPropertyBag PropertyBag
		{
			// Reads the grid's SelectedObject; anything selected that is not an IPropertyBag makes
			// this cast throw.
			get { return (IPropertyBag) PropertyGrid.SelectedObject; }
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
		public bool Editable
		{
			set { propertyGrid.Enabled = value; m_editable = value; }
			get { return m_editable; }
		}

		public bool HasChanged
		{
			get { return m_hasChanged; }
		}

		private void OnOkClick(object sender, EventArgs e)
		{
			if(m_hasChanged)
			{
				// When validation fails the dialog stays open, so the user can correct the values.
				if(Save())
				{
					m_hasChanged = true;
					DialogResult = DialogResult.OK;
					Close();
				}
			}
			else
			{
				DialogResult = DialogResult.OK;
				Close();
			}				
		}

		private void OnCancelClick(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
		
		private void OnApplyClick(object sender, EventArgs e)
		{
			if(Save())
			{
				m_hasChanged = true;
				m_apply.Enabled = false;
			}
		}
        
		private bool Save()
		{
			// Validation runs before the controller is called; a false result skips the save
			// entirely.
			if(this.PropertyBag.ValidateOnSave())
			{
				m_controller.Save(this.PropertyBag);
				return true;
			}
			return false;
		}

		private void OnLoad(object sender, EventArgs e)
		{
			Icon = Calbelia.Pen.Resources.PenDocFileIcon;
		}

		private void OnPropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
		{
			// A true result from the bag's check means related values may have changed, so the
			// grid is redrawn to show them.
			if(this.PropertyBag.Validate(e))
			{
				PropertyGrid.Refresh();
			}

			m_hasChanged = true;
			m_apply.Enabled = m_hasChanged;
		}

		/// <summary>
		/// Selects the first item under the grandparent of the current selection, and only when the
		/// selection has both a parent and a grandparent.
		/// </summary>
		public void ResetPropertySelection()
		{
			if (propertyGrid.SelectedGridItem != null &&
				propertyGrid.SelectedGridItem.Parent != null &&
				propertyGrid.SelectedGridItem.Parent.Parent != null)
			{
				propertyGrid.SelectedGridItem.Parent.Parent.GridItems[0].Select();
			}
		}
	}
}
