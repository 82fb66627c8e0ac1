/*
 * Combines a check box and a link label so that clicking the label's plain text toggles the check
 * box, while clicking a link area raises only LinkClicked. The nested label holds back its own
 * Click event and raises it from OnMouseUp only when no link was hit; the outer control handles
 * that Click by flipping Checked. Text, TextAlign, LinkArea, Checked and both events are forwarded
 * to the inner controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Calbelia.Diagnostics.Log;

namespace Calbelia.UI.Extensions
{
	public class CheckBoxWithLink : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// OnClick here only records its arguments, so Click is raised solely from OnMouseUp, after
		/// the base class has decided whether the release landed on a link.
		/// </summary>
		private class LinkLabel : System.Windows.Forms.LinkLabel
		{
			/// <summary>
			/// Set by OnLinkClicked and cleared at the start of every mouse-up; true means the
			/// current release hit a link.
			/// </summary>
			private bool m_cancelClick = false;
			/// <summary>
			/// Arguments from the most recent OnClick call, or EventArgs.Empty if it has not run
			/// yet, passed on when Click is finally raised.
			/// </summary>
			private EventArgs m_clickArgs = EventArgs.Empty;

			public LinkLabel() : base()
			{
			}

			protected override void OnMouseUp(MouseEventArgs e)
			{
				m_cancelClick = false; // Reset
				
				base.OnMouseUp(e);
				
				// If a link was clicked, OnLinkClicked has set m_cancelClick during base.OnMouseUp.
				if (!m_cancelClick)
				{
					base.OnClick(m_clickArgs);
				}
			}

			//
			// Summary:
			//     Raises the System.Windows.Forms.LinkLabel.LinkClicked event.
			//
			// Parameters:
			//   e:
			//     An System.Windows.Forms.LinkLabelLinkClickedEventArg that contains the event
			//     data.
			protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
			{
				// Setting the flag before the base call marks this mouse-up as a link click, so
				// OnMouseUp skips raising Click and the check box is not toggled.
				m_cancelClick = true;
				
				base.OnLinkClicked (e);
			}

			protected override void OnClick(EventArgs e)
			{
				m_clickArgs = e;
			}
		}

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private CheckBoxWithLink.LinkLabel m_linkLabel;
		private System.Windows.Forms.CheckBox m_checkBox;

		public CheckBoxWithLink()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CheckBoxWithLink));
			this.m_checkBox = new System.Windows.Forms.CheckBox();
			this.m_linkLabel = new CheckBoxWithLink.LinkLabel();
			this.SuspendLayout();
			// 
			// m_checkBox
			// 
			this.m_checkBox.AccessibleDescription = resources.GetString("m_checkBox.AccessibleDescription");
			this.m_checkBox.AccessibleName = resources.GetString("m_checkBox.AccessibleName");
			this.m_checkBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_checkBox.Anchor")));
			this.m_checkBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_checkBox.Appearance")));
			this.m_checkBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_checkBox.BackgroundImage")));
			this.m_checkBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBox.CheckAlign")));
			this.m_checkBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_checkBox.Dock")));
			this.m_checkBox.Enabled = ((bool)(resources.GetObject("m_checkBox.Enabled")));
			this.m_checkBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_checkBox.FlatStyle")));
			this.m_checkBox.Font = ((System.Drawing.Font)(resources.GetObject("m_checkBox.Font")));
			this.m_checkBox.Image = ((System.Drawing.Image)(resources.GetObject("m_checkBox.Image")));
			this.m_checkBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBox.ImageAlign")));
			this.m_checkBox.ImageIndex = ((int)(resources.GetObject("m_checkBox.ImageIndex")));
			this.m_checkBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_checkBox.ImeMode")));
			this.m_checkBox.Location = ((System.Drawing.Point)(resources.GetObject("m_checkBox.Location")));
			this.m_checkBox.Name = "m_checkBox";
			this.m_checkBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_checkBox.RightToLeft")));
			this.m_checkBox.Size = ((System.Drawing.Size)(resources.GetObject("m_checkBox.Size")));
			this.m_checkBox.TabIndex = ((int)(resources.GetObject("m_checkBox.TabIndex")));
			this.m_checkBox.Text = resources.GetString("m_checkBox.Text");
			this.m_checkBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBox.TextAlign")));
			this.m_checkBox.Visible = ((bool)(resources.GetObject("m_checkBox.Visible")));
			// 
			// m_linkLabel
			// 
			this.m_linkLabel.AccessibleDescription = resources.GetString("m_linkLabel.AccessibleDescription");
			this.m_linkLabel.AccessibleName = resources.GetString("m_linkLabel.AccessibleName");
			this.m_linkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_linkLabel.Anchor")));
			this.m_linkLabel.AutoSize = ((bool)(resources.GetObject("m_linkLabel.AutoSize")));
			this.m_linkLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_linkLabel.Dock")));
			this.m_linkLabel.Enabled = ((bool)(resources.GetObject("m_linkLabel.Enabled")));
			this.m_linkLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_linkLabel.Font")));
			this.m_linkLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_linkLabel.Image")));
			this.m_linkLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_linkLabel.ImageAlign")));
			this.m_linkLabel.ImageIndex = ((int)(resources.GetObject("m_linkLabel.ImageIndex")));
			this.m_linkLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_linkLabel.ImeMode")));
			this.m_linkLabel.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("m_linkLabel.LinkArea")));
			this.m_linkLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_linkLabel.Location")));
			this.m_linkLabel.Name = "m_linkLabel";
			this.m_linkLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_linkLabel.RightToLeft")));
			this.m_linkLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_linkLabel.Size")));
			this.m_linkLabel.TabIndex = ((int)(resources.GetObject("m_linkLabel.TabIndex")));
			this.m_linkLabel.TabStop = true;
			this.m_linkLabel.Text = resources.GetString("m_linkLabel.Text");
			this.m_linkLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_linkLabel.TextAlign")));
			this.m_linkLabel.Visible = ((bool)(resources.GetObject("m_linkLabel.Visible")));
			this.m_linkLabel.Click += new System.EventHandler(this.OnLinkLabelClicked);
			// 
			// CheckBoxWithLink
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.m_linkLabel);
			this.Controls.Add(this.m_checkBox);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "CheckBoxWithLink";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);
		}
		#endregion

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				m_linkLabel.Click -= new System.EventHandler(this.OnLinkLabelClicked);

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		//
		// Summary:
		//     Raises the System.Windows.Forms.Control.TextChanged event.
		//
		// Parameters:
		//   e:
		//     An System.EventArgs that contains the event data.
		protected override void OnTextChanged(EventArgs e)
		{
			// Copies the new text to the inner label, which is what displays it.
			m_linkLabel.Text = base.Text;

			base.OnTextChanged(e);
		}

		#region LinkLabel Label properties
		/// <summary>
		/// The text associated with this control.
		/// </summary>
		[Localizable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Bindable(true)]
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
			}
		}

		/// <summary>
		/// Gets or sets the alignment of text in the label.
		/// </summary>
		[Localizable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Bindable(true)]
		public virtual ContentAlignment TextAlign
		{
			get
			{
				return m_linkLabel.TextAlign;
			}
			set
			{
				// Both children share one alignment; the getter reads only the label's value.
				m_checkBox.TextAlign = value;
				m_linkLabel.TextAlign = value;
			}
		}

		[Localizable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Bindable(true)]
		public LinkArea LinkArea
		{
			get
			{
				return m_linkLabel.LinkArea;
			}
			set
			{
				m_linkLabel.LinkArea = value;
			}
		}
		#endregion

		#region CheckBox properties
		[Localizable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Bindable(true)]
		public bool Checked
		{
			get
			{
				return m_checkBox.Checked;
			}
			set
			{
				m_checkBox.Checked = value;
			}
		}
		#endregion

		#region Events
		public event LinkLabelLinkClickedEventHandler LinkClicked
		{
			add
			{
				m_linkLabel.LinkClicked += value;
			}
			remove
			{
				m_linkLabel.LinkClicked -= value;
			}
		}

		public event EventHandler CheckedChanged
		{
			add
			{
				m_checkBox.CheckedChanged += value;
			}
			remove
			{
				m_checkBox.CheckedChanged -= value;
			}
		}

		/// <summary>
		/// Reached only for releases outside any link, so plain label text acts like the check box
		/// caption; changing Checked raises CheckedChanged on the inner check box.
		/// </summary>
		private void OnLinkLabelClicked(object sender, EventArgs e)
		{
			m_checkBox.Checked = !m_checkBox.Checked;
		}
		#endregion
	}
}
