/*
 * A settings panel for the invoice postal address of the selected pen, driven by the same shared
 * settings event as the other pen-settings panels. Six private properties map the address fields
 * to text boxes. A load copies the pen's InvoiceAddress into them and disables the boxes when the
 * pen locks that address, and an apply writes them back through the pen's UserData. A SameAddress
 * event copies an address supplied by the event into the boxes as an edit. Every box change goes
 * through OnPenValuesUpdated, where m_isInitializing and m_dataDirty tell user edits apart from
 * loads.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Calbelia.Pen.Device;
using Calbelia.Pen.Lpls.DockingEngine;
using IPen = Calbelia.Pen.Device.IPen;

namespace Calbelia.Pen.PenSettings
{
	/// <summary>
	/// This class contains all of the info entry fields
	/// related to the address on an invoice.
	/// It also defaults to the same values if requested.
	/// </summary>
	public class InvoiceAddress : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label m_labelStreet;
		private System.Windows.Forms.GroupBox m_groupBoxAddress;
		private System.Windows.Forms.Label m_labelState;
		private System.Windows.Forms.Label m_labelCountry;
		private System.Windows.Forms.Label m_labelCity;
		private System.Windows.Forms.TextBox m_textBoxStreetLine1;
		private System.Windows.Forms.TextBox m_textBoxStreetLine2;
		private System.Windows.Forms.TextBox m_textBoxPostalCode;
		private System.Windows.Forms.TextBox m_textBoxCity;
		private System.Windows.Forms.Label m_labelPostalCode;
		private System.Windows.Forms.TextBox m_textBoxState;
		private System.Windows.Forms.TextBox m_textBoxCountry;
		
		/// <summary>
		/// These properties read and write the boxes directly. Setting one raises TextChanged, so
		/// whether it counts as an edit depends on m_isInitializing at that moment.
		/// </summary>
		private string StreetLine1
		{
			get { return m_textBoxStreetLine1.Text; }
			set { m_textBoxStreetLine1.Text = value; }
		}

		private string StreetLine2
		{	
			get { return m_textBoxStreetLine2.Text; }
			set { m_textBoxStreetLine2.Text = value; }
		}

		private string PostalCode
		{
			get { return m_textBoxPostalCode.Text; }
			set { m_textBoxPostalCode.Text = value; }
		}

		private string City
		{
			get { return m_textBoxCity.Text; }
			set { m_textBoxCity.Text = value; }
		}

		private string State
		{
			get { return m_textBoxState.Text; }
			set { m_textBoxState.Text = value; }
		}

		private string Country
		{
			get { return m_textBoxCountry.Text; }
			set { m_textBoxCountry.Text = value; }
		}

		/// <summary>
		/// Locks only the six text boxes. The labels and the group box keep their state.
		/// </summary>
		private bool AddressLocked
		{
			// Uses Enabled rather than ReadOnly, so locked boxes are greyed out and cannot take
			// focus.
			set
			{
				m_textBoxStreetLine1.Enabled = !value;
				m_textBoxStreetLine2.Enabled = !value;
				m_textBoxPostalCode.Enabled = !value;
				m_textBoxCity.Enabled = !value;
				m_textBoxState.Enabled = !value;
				m_textBoxCountry.Enabled = !value;
			}
		}
		
		/// <summary>
		/// Handlers are attached only to a non-null value.
		/// </summary>
		public PenSettingsEvent ActivePenSettingsEvent
		{
			set
			{
				// Setting null stores null, and edits are no longer recorded after that. Handlers
				// attached to a previous event object stay attached to it.
				m_penSettingsEvent = value;

				if (m_penSettingsEvent != null)
				{
					m_penSettingsEvent.LoadPenSelection += new LoadPenHandler(OnLoadPenSelection);
					m_penSettingsEvent.ApplyPenSelection += new PenHandler(OnApplyPenSelection);
					m_penSettingsEvent.EnableControls += new PenHandler(OnEnableControls);
					m_penSettingsEvent.DisableControls += new PenHandler(OnDisableControls);
					m_penSettingsEvent.ClearSelection += new Calbelia.Delegates.Void(OnClearSelection);
					// Unlike the contact panel, this one also subscribes to SameAddress, which
					// supplies all six address strings.
					m_penSettingsEvent.SameAddress += new AddressHandler(OnSameAddress);
				}
			}
		}
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		PenSettingsEvent m_penSettingsEvent = null;
		/// <summary>
		/// Set by any user edit; cleared by a completed load, by an apply that writes, or by a
		/// clear.
		/// </summary>
		bool m_dataDirty = false;
		bool m_isInitializing = false;  // we need to know if we are initilizing values from the pen, so that the textbox changes don't mark the data as changed
		public InvoiceAddress()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(InvoiceAddress));
			this.m_groupBoxAddress = new System.Windows.Forms.GroupBox();
			this.m_textBoxStreetLine1 = new System.Windows.Forms.TextBox();
			this.m_labelPostalCode = new System.Windows.Forms.Label();
			this.m_labelState = new System.Windows.Forms.Label();
			this.m_labelCountry = new System.Windows.Forms.Label();
			this.m_labelStreet = new System.Windows.Forms.Label();
			this.m_labelCity = new System.Windows.Forms.Label();
			this.m_textBoxStreetLine2 = new System.Windows.Forms.TextBox();
			this.m_textBoxPostalCode = new System.Windows.Forms.TextBox();
			this.m_textBoxCity = new System.Windows.Forms.TextBox();
			this.m_textBoxState = new System.Windows.Forms.TextBox();
			this.m_textBoxCountry = new System.Windows.Forms.TextBox();
			this.m_groupBoxAddress.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_groupBoxAddress
			// 
			this.m_groupBoxAddress.AccessibleDescription = resources.GetString("m_groupBoxAddress.AccessibleDescription");
			this.m_groupBoxAddress.AccessibleName = resources.GetString("m_groupBoxAddress.AccessibleName");
			this.m_groupBoxAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_groupBoxAddress.Anchor")));
			this.m_groupBoxAddress.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_groupBoxAddress.BackgroundImage")));
			this.m_groupBoxAddress.Controls.Add(this.m_textBoxStreetLine1);
			this.m_groupBoxAddress.Controls.Add(this.m_labelPostalCode);
			this.m_groupBoxAddress.Controls.Add(this.m_labelState);
			this.m_groupBoxAddress.Controls.Add(this.m_labelCountry);
			this.m_groupBoxAddress.Controls.Add(this.m_labelStreet);
			this.m_groupBoxAddress.Controls.Add(this.m_labelCity);
			this.m_groupBoxAddress.Controls.Add(this.m_textBoxStreetLine2);
			this.m_groupBoxAddress.Controls.Add(this.m_textBoxPostalCode);
			this.m_groupBoxAddress.Controls.Add(this.m_textBoxCity);
			this.m_groupBoxAddress.Controls.Add(this.m_textBoxState);
			this.m_groupBoxAddress.Controls.Add(this.m_textBoxCountry);
			this.m_groupBoxAddress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_groupBoxAddress.Dock")));
			this.m_groupBoxAddress.Enabled = ((bool)(resources.GetObject("m_groupBoxAddress.Enabled")));
			this.m_groupBoxAddress.Font = ((System.Drawing.Font)(resources.GetObject("m_groupBoxAddress.Font")));
			this.m_groupBoxAddress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_groupBoxAddress.ImeMode")));
			this.m_groupBoxAddress.Location = ((System.Drawing.Point)(resources.GetObject("m_groupBoxAddress.Location")));
			this.m_groupBoxAddress.Name = "m_groupBoxAddress";
			this.m_groupBoxAddress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_groupBoxAddress.RightToLeft")));
			this.m_groupBoxAddress.Size = ((System.Drawing.Size)(resources.GetObject("m_groupBoxAddress.Size")));
			this.m_groupBoxAddress.TabIndex = ((int)(resources.GetObject("m_groupBoxAddress.TabIndex")));
			this.m_groupBoxAddress.TabStop = false;
			this.m_groupBoxAddress.Text = resources.GetString("m_groupBoxAddress.Text");
			this.m_groupBoxAddress.Visible = ((bool)(resources.GetObject("m_groupBoxAddress.Visible")));
			// 
			// m_textBoxStreetLine1
			// 
			this.m_textBoxStreetLine1.AccessibleDescription = resources.GetString("m_textBoxStreetLine1.AccessibleDescription");
			this.m_textBoxStreetLine1.AccessibleName = resources.GetString("m_textBoxStreetLine1.AccessibleName");
			this.m_textBoxStreetLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxStreetLine1.Anchor")));
			this.m_textBoxStreetLine1.AutoSize = ((bool)(resources.GetObject("m_textBoxStreetLine1.AutoSize")));
			this.m_textBoxStreetLine1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxStreetLine1.BackgroundImage")));
			this.m_textBoxStreetLine1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxStreetLine1.Dock")));
			this.m_textBoxStreetLine1.Enabled = ((bool)(resources.GetObject("m_textBoxStreetLine1.Enabled")));
			this.m_textBoxStreetLine1.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxStreetLine1.Font")));
			this.m_textBoxStreetLine1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxStreetLine1.ImeMode")));
			this.m_textBoxStreetLine1.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxStreetLine1.Location")));
			this.m_textBoxStreetLine1.MaxLength = ((int)(resources.GetObject("m_textBoxStreetLine1.MaxLength")));
			this.m_textBoxStreetLine1.Multiline = ((bool)(resources.GetObject("m_textBoxStreetLine1.Multiline")));
			this.m_textBoxStreetLine1.Name = "m_textBoxStreetLine1";
			this.m_textBoxStreetLine1.PasswordChar = ((char)(resources.GetObject("m_textBoxStreetLine1.PasswordChar")));
			this.m_textBoxStreetLine1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxStreetLine1.RightToLeft")));
			this.m_textBoxStreetLine1.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxStreetLine1.ScrollBars")));
			this.m_textBoxStreetLine1.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxStreetLine1.Size")));
			this.m_textBoxStreetLine1.TabIndex = ((int)(resources.GetObject("m_textBoxStreetLine1.TabIndex")));
			this.m_textBoxStreetLine1.Text = resources.GetString("m_textBoxStreetLine1.Text");
			this.m_textBoxStreetLine1.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxStreetLine1.TextAlign")));
			this.m_textBoxStreetLine1.Visible = ((bool)(resources.GetObject("m_textBoxStreetLine1.Visible")));
			this.m_textBoxStreetLine1.WordWrap = ((bool)(resources.GetObject("m_textBoxStreetLine1.WordWrap")));
			this.m_textBoxStreetLine1.TextChanged += new System.EventHandler(this.OnStreetLine1TextChanged);
			// 
			// m_labelPostalCode
			// 
			this.m_labelPostalCode.AccessibleDescription = resources.GetString("m_labelPostalCode.AccessibleDescription");
			this.m_labelPostalCode.AccessibleName = resources.GetString("m_labelPostalCode.AccessibleName");
			this.m_labelPostalCode.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelPostalCode.Anchor")));
			this.m_labelPostalCode.AutoSize = ((bool)(resources.GetObject("m_labelPostalCode.AutoSize")));
			this.m_labelPostalCode.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelPostalCode.Dock")));
			this.m_labelPostalCode.Enabled = ((bool)(resources.GetObject("m_labelPostalCode.Enabled")));
			this.m_labelPostalCode.Font = ((System.Drawing.Font)(resources.GetObject("m_labelPostalCode.Font")));
			this.m_labelPostalCode.Image = ((System.Drawing.Image)(resources.GetObject("m_labelPostalCode.Image")));
			this.m_labelPostalCode.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelPostalCode.ImageAlign")));
			this.m_labelPostalCode.ImageIndex = ((int)(resources.GetObject("m_labelPostalCode.ImageIndex")));
			this.m_labelPostalCode.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelPostalCode.ImeMode")));
			this.m_labelPostalCode.Location = ((System.Drawing.Point)(resources.GetObject("m_labelPostalCode.Location")));
			this.m_labelPostalCode.Name = "m_labelPostalCode";
			this.m_labelPostalCode.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelPostalCode.RightToLeft")));
			this.m_labelPostalCode.Size = ((System.Drawing.Size)(resources.GetObject("m_labelPostalCode.Size")));
			this.m_labelPostalCode.TabIndex = ((int)(resources.GetObject("m_labelPostalCode.TabIndex")));
			this.m_labelPostalCode.Text = resources.GetString("m_labelPostalCode.Text");
			this.m_labelPostalCode.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelPostalCode.TextAlign")));
			this.m_labelPostalCode.Visible = ((bool)(resources.GetObject("m_labelPostalCode.Visible")));
			// 
			// m_labelState
			// 
			this.m_labelState.AccessibleDescription = resources.GetString("m_labelState.AccessibleDescription");
			this.m_labelState.AccessibleName = resources.GetString("m_labelState.AccessibleName");
			this.m_labelState.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelState.Anchor")));
			this.m_labelState.AutoSize = ((bool)(resources.GetObject("m_labelState.AutoSize")));
			this.m_labelState.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelState.Dock")));
			this.m_labelState.Enabled = ((bool)(resources.GetObject("m_labelState.Enabled")));
			this.m_labelState.Font = ((System.Drawing.Font)(resources.GetObject("m_labelState.Font")));
			this.m_labelState.Image = ((System.Drawing.Image)(resources.GetObject("m_labelState.Image")));
			this.m_labelState.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelState.ImageAlign")));
			this.m_labelState.ImageIndex = ((int)(resources.GetObject("m_labelState.ImageIndex")));
			this.m_labelState.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelState.ImeMode")));
			this.m_labelState.Location = ((System.Drawing.Point)(resources.GetObject("m_labelState.Location")));
			this.m_labelState.Name = "m_labelState";
			this.m_labelState.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelState.RightToLeft")));
			this.m_labelState.Size = ((System.Drawing.Size)(resources.GetObject("m_labelState.Size")));
			this.m_labelState.TabIndex = ((int)(resources.GetObject("m_labelState.TabIndex")));
			this.m_labelState.Text = resources.GetString("m_labelState.Text");
			this.m_labelState.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelState.TextAlign")));
			this.m_labelState.Visible = ((bool)(resources.GetObject("m_labelState.Visible")));
			// 
			// m_labelCountry
			// 
			this.m_labelCountry.AccessibleDescription = resources.GetString("m_labelCountry.AccessibleDescription");
			this.m_labelCountry.AccessibleName = resources.GetString("m_labelCountry.AccessibleName");
			this.m_labelCountry.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelCountry.Anchor")));
			this.m_labelCountry.AutoSize = ((bool)(resources.GetObject("m_labelCountry.AutoSize")));
			this.m_labelCountry.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelCountry.Dock")));
			this.m_labelCountry.Enabled = ((bool)(resources.GetObject("m_labelCountry.Enabled")));
			this.m_labelCountry.Font = ((System.Drawing.Font)(resources.GetObject("m_labelCountry.Font")));
			this.m_labelCountry.Image = ((System.Drawing.Image)(resources.GetObject("m_labelCountry.Image")));
			this.m_labelCountry.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelCountry.ImageAlign")));
			this.m_labelCountry.ImageIndex = ((int)(resources.GetObject("m_labelCountry.ImageIndex")));
			this.m_labelCountry.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelCountry.ImeMode")));
			this.m_labelCountry.Location = ((System.Drawing.Point)(resources.GetObject("m_labelCountry.Location")));
			this.m_labelCountry.Name = "m_labelCountry";
			this.m_labelCountry.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelCountry.RightToLeft")));
			this.m_labelCountry.Size = ((System.Drawing.Size)(resources.GetObject("m_labelCountry.Size")));
			this.m_labelCountry.TabIndex = ((int)(resources.GetObject("m_labelCountry.TabIndex")));
			this.m_labelCountry.Text = resources.GetString("m_labelCountry.Text");
			this.m_labelCountry.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelCountry.TextAlign")));
			this.m_labelCountry.Visible = ((bool)(resources.GetObject("m_labelCountry.Visible")));
			// 
			// m_labelStreet
			// 
			this.m_labelStreet.AccessibleDescription = resources.GetString("m_labelStreet.AccessibleDescription");
			this.m_labelStreet.AccessibleName = resources.GetString("m_labelStreet.AccessibleName");
			this.m_labelStreet.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelStreet.Anchor")));
			this.m_labelStreet.AutoSize = ((bool)(resources.GetObject("m_labelStreet.AutoSize")));
			this.m_labelStreet.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelStreet.Dock")));
			this.m_labelStreet.Enabled = ((bool)(resources.GetObject("m_labelStreet.Enabled")));
			this.m_labelStreet.Font = ((System.Drawing.Font)(resources.GetObject("m_labelStreet.Font")));
			this.m_labelStreet.Image = ((System.Drawing.Image)(resources.GetObject("m_labelStreet.Image")));
			this.m_labelStreet.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelStreet.ImageAlign")));
			this.m_labelStreet.ImageIndex = ((int)(resources.GetObject("m_labelStreet.ImageIndex")));
			this.m_labelStreet.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelStreet.ImeMode")));
			this.m_labelStreet.Location = ((System.Drawing.Point)(resources.GetObject("m_labelStreet.Location")));
			this.m_labelStreet.Name = "m_labelStreet";
			this.m_labelStreet.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelStreet.RightToLeft")));
			this.m_labelStreet.Size = ((System.Drawing.Size)(resources.GetObject("m_labelStreet.Size")));
			this.m_labelStreet.TabIndex = ((int)(resources.GetObject("m_labelStreet.TabIndex")));
			this.m_labelStreet.Text = resources.GetString("m_labelStreet.Text");
			this.m_labelStreet.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelStreet.TextAlign")));
			this.m_labelStreet.Visible = ((bool)(resources.GetObject("m_labelStreet.Visible")));
			// 
			// m_labelCity
			// 
			this.m_labelCity.AccessibleDescription = resources.GetString("m_labelCity.AccessibleDescription");
			this.m_labelCity.AccessibleName = resources.GetString("m_labelCity.AccessibleName");
			this.m_labelCity.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelCity.Anchor")));
			this.m_labelCity.AutoSize = ((bool)(resources.GetObject("m_labelCity.AutoSize")));
			this.m_labelCity.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelCity.Dock")));
			this.m_labelCity.Enabled = ((bool)(resources.GetObject("m_labelCity.Enabled")));
			this.m_labelCity.Font = ((System.Drawing.Font)(resources.GetObject("m_labelCity.Font")));
			this.m_labelCity.Image = ((System.Drawing.Image)(resources.GetObject("m_labelCity.Image")));
			this.m_labelCity.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelCity.ImageAlign")));
			this.m_labelCity.ImageIndex = ((int)(resources.GetObject("m_labelCity.ImageIndex")));
			this.m_labelCity.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelCity.ImeMode")));
			this.m_labelCity.Location = ((System.Drawing.Point)(resources.GetObject("m_labelCity.Location")));
			this.m_labelCity.Name = "m_labelCity";
			this.m_labelCity.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelCity.RightToLeft")));
			this.m_labelCity.Size = ((System.Drawing.Size)(resources.GetObject("m_labelCity.Size")));
			this.m_labelCity.TabIndex = ((int)(resources.GetObject("m_labelCity.TabIndex")));
			this.m_labelCity.Text = resources.GetString("m_labelCity.Text");
			this.m_labelCity.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelCity.TextAlign")));
			this.m_labelCity.Visible = ((bool)(resources.GetObject("m_labelCity.Visible")));
			// 
			// m_textBoxStreetLine2
			// 
			this.m_textBoxStreetLine2.AccessibleDescription = resources.GetString("m_textBoxStreetLine2.AccessibleDescription");
			this.m_textBoxStreetLine2.AccessibleName = resources.GetString("m_textBoxStreetLine2.AccessibleName");
			this.m_textBoxStreetLine2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxStreetLine2.Anchor")));
			this.m_textBoxStreetLine2.AutoSize = ((bool)(resources.GetObject("m_textBoxStreetLine2.AutoSize")));
			this.m_textBoxStreetLine2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxStreetLine2.BackgroundImage")));
			this.m_textBoxStreetLine2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxStreetLine2.Dock")));
			this.m_textBoxStreetLine2.Enabled = ((bool)(resources.GetObject("m_textBoxStreetLine2.Enabled")));
			this.m_textBoxStreetLine2.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxStreetLine2.Font")));
			this.m_textBoxStreetLine2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxStreetLine2.ImeMode")));
			this.m_textBoxStreetLine2.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxStreetLine2.Location")));
			this.m_textBoxStreetLine2.MaxLength = ((int)(resources.GetObject("m_textBoxStreetLine2.MaxLength")));
			this.m_textBoxStreetLine2.Multiline = ((bool)(resources.GetObject("m_textBoxStreetLine2.Multiline")));
			this.m_textBoxStreetLine2.Name = "m_textBoxStreetLine2";
			this.m_textBoxStreetLine2.PasswordChar = ((char)(resources.GetObject("m_textBoxStreetLine2.PasswordChar")));
			this.m_textBoxStreetLine2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxStreetLine2.RightToLeft")));
			this.m_textBoxStreetLine2.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxStreetLine2.ScrollBars")));
			this.m_textBoxStreetLine2.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxStreetLine2.Size")));
			this.m_textBoxStreetLine2.TabIndex = ((int)(resources.GetObject("m_textBoxStreetLine2.TabIndex")));
			this.m_textBoxStreetLine2.Text = resources.GetString("m_textBoxStreetLine2.Text");
			this.m_textBoxStreetLine2.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxStreetLine2.TextAlign")));
			this.m_textBoxStreetLine2.Visible = ((bool)(resources.GetObject("m_textBoxStreetLine2.Visible")));
			this.m_textBoxStreetLine2.WordWrap = ((bool)(resources.GetObject("m_textBoxStreetLine2.WordWrap")));
			this.m_textBoxStreetLine2.TextChanged += new System.EventHandler(this.OnStreetLine2TextChanged);
			// 
			// m_textBoxPostalCode
			// 
			this.m_textBoxPostalCode.AccessibleDescription = resources.GetString("m_textBoxPostalCode.AccessibleDescription");
			this.m_textBoxPostalCode.AccessibleName = resources.GetString("m_textBoxPostalCode.AccessibleName");
			this.m_textBoxPostalCode.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxPostalCode.Anchor")));
			this.m_textBoxPostalCode.AutoSize = ((bool)(resources.GetObject("m_textBoxPostalCode.AutoSize")));
			this.m_textBoxPostalCode.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxPostalCode.BackgroundImage")));
			this.m_textBoxPostalCode.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxPostalCode.Dock")));
			this.m_textBoxPostalCode.Enabled = ((bool)(resources.GetObject("m_textBoxPostalCode.Enabled")));
			this.m_textBoxPostalCode.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxPostalCode.Font")));
			this.m_textBoxPostalCode.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxPostalCode.ImeMode")));
			this.m_textBoxPostalCode.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxPostalCode.Location")));
			this.m_textBoxPostalCode.MaxLength = ((int)(resources.GetObject("m_textBoxPostalCode.MaxLength")));
			this.m_textBoxPostalCode.Multiline = ((bool)(resources.GetObject("m_textBoxPostalCode.Multiline")));
			this.m_textBoxPostalCode.Name = "m_textBoxPostalCode";
			this.m_textBoxPostalCode.PasswordChar = ((char)(resources.GetObject("m_textBoxPostalCode.PasswordChar")));
			this.m_textBoxPostalCode.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxPostalCode.RightToLeft")));
			this.m_textBoxPostalCode.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxPostalCode.ScrollBars")));
			this.m_textBoxPostalCode.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxPostalCode.Size")));
			this.m_textBoxPostalCode.TabIndex = ((int)(resources.GetObject("m_textBoxPostalCode.TabIndex")));
			this.m_textBoxPostalCode.Text = resources.GetString("m_textBoxPostalCode.Text");
			this.m_textBoxPostalCode.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxPostalCode.TextAlign")));
			this.m_textBoxPostalCode.Visible = ((bool)(resources.GetObject("m_textBoxPostalCode.Visible")));
			this.m_textBoxPostalCode.WordWrap = ((bool)(resources.GetObject("m_textBoxPostalCode.WordWrap")));
			this.m_textBoxPostalCode.TextChanged += new System.EventHandler(this.OnPostalCodeTextChanged);
			// 
			// m_textBoxCity
			// 
			this.m_textBoxCity.AccessibleDescription = resources.GetString("m_textBoxCity.AccessibleDescription");
			this.m_textBoxCity.AccessibleName = resources.GetString("m_textBoxCity.AccessibleName");
			this.m_textBoxCity.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxCity.Anchor")));
			this.m_textBoxCity.AutoSize = ((bool)(resources.GetObject("m_textBoxCity.AutoSize")));
			this.m_textBoxCity.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxCity.BackgroundImage")));
			this.m_textBoxCity.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxCity.Dock")));
			this.m_textBoxCity.Enabled = ((bool)(resources.GetObject("m_textBoxCity.Enabled")));
			this.m_textBoxCity.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxCity.Font")));
			this.m_textBoxCity.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxCity.ImeMode")));
			this.m_textBoxCity.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxCity.Location")));
			this.m_textBoxCity.MaxLength = ((int)(resources.GetObject("m_textBoxCity.MaxLength")));
			this.m_textBoxCity.Multiline = ((bool)(resources.GetObject("m_textBoxCity.Multiline")));
			this.m_textBoxCity.Name = "m_textBoxCity";
			this.m_textBoxCity.PasswordChar = ((char)(resources.GetObject("m_textBoxCity.PasswordChar")));
			this.m_textBoxCity.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxCity.RightToLeft")));
			this.m_textBoxCity.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxCity.ScrollBars")));
			this.m_textBoxCity.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxCity.Size")));
			this.m_textBoxCity.TabIndex = ((int)(resources.GetObject("m_textBoxCity.TabIndex")));
			this.m_textBoxCity.Text = resources.GetString("m_textBoxCity.Text");
			this.m_textBoxCity.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxCity.TextAlign")));
			this.m_textBoxCity.Visible = ((bool)(resources.GetObject("m_textBoxCity.Visible")));
			this.m_textBoxCity.WordWrap = ((bool)(resources.GetObject("m_textBoxCity.WordWrap")));
			this.m_textBoxCity.TextChanged += new System.EventHandler(this.OnCityTextChanged);
			// 
			// m_textBoxState
			// 
			this.m_textBoxState.AccessibleDescription = resources.GetString("m_textBoxState.AccessibleDescription");
			this.m_textBoxState.AccessibleName = resources.GetString("m_textBoxState.AccessibleName");
			this.m_textBoxState.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxState.Anchor")));
			this.m_textBoxState.AutoSize = ((bool)(resources.GetObject("m_textBoxState.AutoSize")));
			this.m_textBoxState.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxState.BackgroundImage")));
			this.m_textBoxState.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxState.Dock")));
			this.m_textBoxState.Enabled = ((bool)(resources.GetObject("m_textBoxState.Enabled")));
			this.m_textBoxState.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxState.Font")));
			this.m_textBoxState.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxState.ImeMode")));
			this.m_textBoxState.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxState.Location")));
			this.m_textBoxState.MaxLength = ((int)(resources.GetObject("m_textBoxState.MaxLength")));
			this.m_textBoxState.Multiline = ((bool)(resources.GetObject("m_textBoxState.Multiline")));
			this.m_textBoxState.Name = "m_textBoxState";
			this.m_textBoxState.PasswordChar = ((char)(resources.GetObject("m_textBoxState.PasswordChar")));
			this.m_textBoxState.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxState.RightToLeft")));
			this.m_textBoxState.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxState.ScrollBars")));
			this.m_textBoxState.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxState.Size")));
			this.m_textBoxState.TabIndex = ((int)(resources.GetObject("m_textBoxState.TabIndex")));
			this.m_textBoxState.Text = resources.GetString("m_textBoxState.Text");
			this.m_textBoxState.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxState.TextAlign")));
			this.m_textBoxState.Visible = ((bool)(resources.GetObject("m_textBoxState.Visible")));
			this.m_textBoxState.WordWrap = ((bool)(resources.GetObject("m_textBoxState.WordWrap")));
			this.m_textBoxState.TextChanged += new System.EventHandler(this.OnStateTextChanged);
			// 
			// m_textBoxCountry
			// 
			this.m_textBoxCountry.AccessibleDescription = resources.GetString("m_textBoxCountry.AccessibleDescription");
			this.m_textBoxCountry.AccessibleName = resources.GetString("m_textBoxCountry.AccessibleName");
			this.m_textBoxCountry.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxCountry.Anchor")));
			this.m_textBoxCountry.AutoSize = ((bool)(resources.GetObject("m_textBoxCountry.AutoSize")));
			this.m_textBoxCountry.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxCountry.BackgroundImage")));
			this.m_textBoxCountry.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxCountry.Dock")));
			this.m_textBoxCountry.Enabled = ((bool)(resources.GetObject("m_textBoxCountry.Enabled")));
			this.m_textBoxCountry.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxCountry.Font")));
			this.m_textBoxCountry.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxCountry.ImeMode")));
			this.m_textBoxCountry.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxCountry.Location")));
			this.m_textBoxCountry.MaxLength = ((int)(resources.GetObject("m_textBoxCountry.MaxLength")));
			this.m_textBoxCountry.Multiline = ((bool)(resources.GetObject("m_textBoxCountry.Multiline")));
			this.m_textBoxCountry.Name = "m_textBoxCountry";
			this.m_textBoxCountry.PasswordChar = ((char)(resources.GetObject("m_textBoxCountry.PasswordChar")));
			this.m_textBoxCountry.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxCountry.RightToLeft")));
			this.m_textBoxCountry.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxCountry.ScrollBars")));
			this.m_textBoxCountry.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxCountry.Size")));
			this.m_textBoxCountry.TabIndex = ((int)(resources.GetObject("m_textBoxCountry.TabIndex")));
			this.m_textBoxCountry.Text = resources.GetString("m_textBoxCountry.Text");
			this.m_textBoxCountry.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxCountry.TextAlign")));
			this.m_textBoxCountry.Visible = ((bool)(resources.GetObject("m_textBoxCountry.Visible")));
			this.m_textBoxCountry.WordWrap = ((bool)(resources.GetObject("m_textBoxCountry.WordWrap")));
			this.m_textBoxCountry.TextChanged += new System.EventHandler(this.OnCountryTextChanged);
			// 
			// InvoiceAddress
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.m_groupBoxAddress);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "InvoiceAddress";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.m_groupBoxAddress.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// All six TextChanged handlers feed OnPenValuesUpdated.
		/// </summary>
		private void OnStreetLine1TextChanged(object sender, System.EventArgs e)
		{
			OnPenValuesUpdated();
		}

		private void OnStreetLine2TextChanged(object sender, System.EventArgs e)
		{
			OnPenValuesUpdated();
		}

		private void OnPostalCodeTextChanged(object sender, System.EventArgs e)
		{
			OnPenValuesUpdated();
		}

		private void OnCityTextChanged(object sender, System.EventArgs e)
		{
			OnPenValuesUpdated();
		}

		private void OnStateTextChanged(object sender, System.EventArgs e)
		{
			OnPenValuesUpdated();
		}

		private void OnCountryTextChanged(object sender, System.EventArgs e)
		{
			OnPenValuesUpdated();
		}

		private void OnLoadPenSelection(IPen pen, bool overloadPenEditedData)
		{
			try
			{
				// Set before any text box is written, and reset in the finally block, so values
				// loaded from the pen never mark the settings as changed, even when loading
				// throws.
				m_isInitializing = true;		// must set this so the textbox changes don't trigger OnPenValuesUpdated()
				// Skip the reload when there are unsaved edits, unless the caller forces it, so
				// user edits are not silently replaced by the pen's values.
				if (overloadPenEditedData || !m_dataDirty)
				{
					// If PenNotAvailableException is raised partway through, boxes already written
					// keep the pen's values, and m_dataDirty stays as it was.
					IUserData userData = pen.UserData;
					// The address is a sub-object of the user data and is copied field by field
					// into the boxes below.
					IPostalAddress invoiceAddress = userData.InvoiceAddress;
					StreetLine1 = invoiceAddress.Street;
					StreetLine2 = invoiceAddress.Street2;
					PostalCode = invoiceAddress.PostalCode;
					City = invoiceAddress.City;
					State = invoiceAddress.StateProvince;
					Country = invoiceAddress.Country;
					// Runs on every completed load, so a lock removed on the pen re-enables the
					// boxes at the next load.
					AddressLocked = userData.InvoiceAddressLocked;
					m_dataDirty = false;
				}
			}
			catch (PenNotAvailableException)
			{
				// Let's just do nothing.
			}
			finally
			{
				m_isInitializing = false;
			}
			// Runs even when the pen was not available.
			Refresh();
		}

		private void OnApplyPenSelection(IPen pen)
		{
			// Nothing is written unless a field changed since the last load or apply.
			if (m_dataDirty)
			{
				IUserData userData = pen.UserData;
				IPostalAddress invoiceAddress = userData.InvoiceAddress;
				// Changes only the address object taken from userData; nothing reaches the pen
				// until UserData is assigned back.
				invoiceAddress.Street = StreetLine1;
				invoiceAddress.Street2 = StreetLine2;
				invoiceAddress.PostalCode = PostalCode;
				invoiceAddress.City = City;
				invoiceAddress.StateProvince = State;
				invoiceAddress.Country = Country;
				//
				// set the user data
				//
				pen.UserData = userData;
				// Cleared only after the write, so a second apply without new edits writes
				// nothing.
				m_dataDirty = false;
			}
		}

		/// <summary>
		/// Leaves m_isInitializing false on purpose, so the copied address counts as an edit and is
		/// written on the next apply.
		/// </summary>
		private void OnSameAddress(string streetLine1, string streetLine2, string postalCode, string city, string state, string country)
		{
			// notice: no need to set m_isInitializing, because we trigger a change, and have no problems with it firing OnPenValuesUpdated()
			StreetLine1 = streetLine1;
			// Each assignment raises TextChanged, so the copy is recorded as dirty once an event
			// object is set.
			StreetLine2 = streetLine2;
			PostalCode = postalCode;
			City = city;
			State = state;
			Country = country;
		}

		private void OnEnableControls(IPen pen)
		{
			// Enables the panel as a whole. Boxes disabled by AddressLocked stay disabled, because
			// a child's own Enabled stays false.
			Enabled = true;
		}

		/// <summary>
		/// Disables the whole control, including text boxes that are not locked.
		/// </summary>
		private void OnDisableControls(IPen pen)
		{
			Enabled = false;
		}

		private void OnClearSelection()
		{
			try
			{
				// Clearing the fields is not an edit, so it does not mark the data as changed.
				m_isInitializing = true;		// prevent intializing changes in the text boxes from firing OnPenValuesUpdated()
				m_dataDirty = false;
				// Null leaves the box empty. The lock state from the last load is left as it was.
				StreetLine1 = null;
				StreetLine2 = null;
				PostalCode = null;
				City = null;
				State = null;
				Country = null;
			}
			finally
			{
				m_isInitializing = false;
			}
		}

		/// <summary>
		/// The single point where edits mark the data as changed. It sets both the local flag,
		/// which gates the write in OnApplyPenSelection, and the shared IsPenDataDirty flag.
		/// </summary>
		private void OnPenValuesUpdated()
		{
			// With no event object set, nothing is recorded. This is the only place where
			// m_dataDirty becomes true.
			if (!m_isInitializing && m_penSettingsEvent != null)
			{
				m_dataDirty = true;
				m_penSettingsEvent.IsPenDataDirty = true;
			}
		}
	}
}
