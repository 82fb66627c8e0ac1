namespace Calbelia.SplashScreen
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Simple splash view for display.
	/// It display a picture with a small text.
	/// </summary>
	public class StandardSplashView : System.Windows.Forms.Form, ISplashView
	{
		#region UI Fields
		private System.Windows.Forms.Panel m_mainPanel;
		private System.Windows.Forms.PictureBox m_pictureBox;
		private System.Windows.Forms.Label m_lText;
		#endregion

		private DisplayText m_displayTextHandler;
		private DisplayPicture m_displayPictureHandler;
		private Kill m_killHandler;

		private System.ComponentModel.Container components = null;

		public StandardSplashView()
		{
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(StandardSplashView));
			this.m_mainPanel = new System.Windows.Forms.Panel();
			this.m_pictureBox = new System.Windows.Forms.PictureBox();
			this.m_lText = new System.Windows.Forms.Label();
			this.m_mainPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_mainPanel
			// 
			this.m_mainPanel.AccessibleDescription = resources.GetString("m_mainPanel.AccessibleDescription");
			this.m_mainPanel.AccessibleName = resources.GetString("m_mainPanel.AccessibleName");
			this.m_mainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_mainPanel.Anchor")));
			this.m_mainPanel.AutoScroll = ((bool)(resources.GetObject("m_mainPanel.AutoScroll")));
			this.m_mainPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_mainPanel.AutoScrollMargin")));
			this.m_mainPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_mainPanel.AutoScrollMinSize")));
			this.m_mainPanel.BackColor = System.Drawing.Color.Black;
			this.m_mainPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_mainPanel.BackgroundImage")));
			this.m_mainPanel.Controls.Add(this.m_pictureBox);
			this.m_mainPanel.Controls.Add(this.m_lText);
			this.m_mainPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_mainPanel.Dock")));
			this.m_mainPanel.DockPadding.All = 1;
			this.m_mainPanel.Enabled = ((bool)(resources.GetObject("m_mainPanel.Enabled")));
			this.m_mainPanel.Font = ((System.Drawing.Font)(resources.GetObject("m_mainPanel.Font")));
			this.m_mainPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_mainPanel.ImeMode")));
			this.m_mainPanel.Location = ((System.Drawing.Point)(resources.GetObject("m_mainPanel.Location")));
			this.m_mainPanel.Name = "m_mainPanel";
			this.m_mainPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_mainPanel.RightToLeft")));
			this.m_mainPanel.Size = ((System.Drawing.Size)(resources.GetObject("m_mainPanel.Size")));
			this.m_mainPanel.TabIndex = ((int)(resources.GetObject("m_mainPanel.TabIndex")));
			this.m_mainPanel.Text = resources.GetString("m_mainPanel.Text");
			this.m_mainPanel.Visible = ((bool)(resources.GetObject("m_mainPanel.Visible")));
			// 
			// m_pictureBox
			// 
			this.m_pictureBox.AccessibleDescription = resources.GetString("m_pictureBox.AccessibleDescription");
			this.m_pictureBox.AccessibleName = resources.GetString("m_pictureBox.AccessibleName");
			this.m_pictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_pictureBox.Anchor")));
			this.m_pictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_pictureBox.BackgroundImage")));
			this.m_pictureBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_pictureBox.Dock")));
			this.m_pictureBox.Enabled = ((bool)(resources.GetObject("m_pictureBox.Enabled")));
			this.m_pictureBox.Font = ((System.Drawing.Font)(resources.GetObject("m_pictureBox.Font")));
			this.m_pictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_pictureBox.Image")));
			this.m_pictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_pictureBox.ImeMode")));
			this.m_pictureBox.Location = ((System.Drawing.Point)(resources.GetObject("m_pictureBox.Location")));
			this.m_pictureBox.Name = "m_pictureBox";
			this.m_pictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_pictureBox.RightToLeft")));
			this.m_pictureBox.Size = ((System.Drawing.Size)(resources.GetObject("m_pictureBox.Size")));
			this.m_pictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("m_pictureBox.SizeMode")));
			this.m_pictureBox.TabIndex = ((int)(resources.GetObject("m_pictureBox.TabIndex")));
			this.m_pictureBox.TabStop = false;
			this.m_pictureBox.Text = resources.GetString("m_pictureBox.Text");
			this.m_pictureBox.Visible = ((bool)(resources.GetObject("m_pictureBox.Visible")));
			// 
			// m_lText
			// 
			this.m_lText.AccessibleDescription = resources.GetString("m_lText.AccessibleDescription");
			this.m_lText.AccessibleName = resources.GetString("m_lText.AccessibleName");
			this.m_lText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lText.Anchor")));
			this.m_lText.AutoSize = ((bool)(resources.GetObject("m_lText.AutoSize")));
			this.m_lText.BackColor = System.Drawing.SystemColors.Window;
			this.m_lText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lText.Dock")));
			this.m_lText.Enabled = ((bool)(resources.GetObject("m_lText.Enabled")));
			this.m_lText.Font = ((System.Drawing.Font)(resources.GetObject("m_lText.Font")));
			this.m_lText.ForeColor = System.Drawing.SystemColors.WindowText;
			this.m_lText.Image = ((System.Drawing.Image)(resources.GetObject("m_lText.Image")));
			this.m_lText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lText.ImageAlign")));
			this.m_lText.ImageIndex = ((int)(resources.GetObject("m_lText.ImageIndex")));
			this.m_lText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lText.ImeMode")));
			this.m_lText.Location = ((System.Drawing.Point)(resources.GetObject("m_lText.Location")));
			this.m_lText.Name = "m_lText";
			this.m_lText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lText.RightToLeft")));
			this.m_lText.Size = ((System.Drawing.Size)(resources.GetObject("m_lText.Size")));
			this.m_lText.TabIndex = ((int)(resources.GetObject("m_lText.TabIndex")));
			this.m_lText.Text = resources.GetString("m_lText.Text");
			this.m_lText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lText.TextAlign")));
			this.m_lText.Visible = ((bool)(resources.GetObject("m_lText.Visible")));
			// 
			// StandardSplashView
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.Add(this.m_mainPanel);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "StandardSplashView";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.TopMost = true;
			this.m_mainPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Display the splash screen as a modal dialog.
		/// </summary>
		///<exclude/>
		public new void Show()
		{
			this.ShowDialog();
		}

		///<exclude/>
		public void DisplayText(string text)
		{
			m_displayTextHandler = new DisplayText(this.DoDisplayText);

			if(m_lText.InvokeRequired == true)
			{
				this.Invoke(m_displayTextHandler, new object[]{text});
			}
			else
			{
				this.DoDisplayText(text);
			}
		}

		private void DoDisplayText(string text)
		{
			m_lText.Text = text;
		}

		///<exclude/>
		public void DisplayPicture(System.Drawing.Image picture)
		{
			m_displayPictureHandler = new DisplayPicture(this.DoDisplayPicture);

			if(m_pictureBox.InvokeRequired == true)
			{
				this.Invoke(m_displayPictureHandler, new object[]{picture});

			}
			else
			{
				this.DoDisplayPicture(picture);
			}
		}

		private void DoDisplayPicture(System.Drawing.Image picture)
		{			
			m_pictureBox.Image = picture;
		}

		///<exclude/>
		public void Kill()
		{
			m_killHandler = new Kill(this.DoKill);


			if(this.InvokeRequired == true)
			{
				this.Invoke(m_killHandler, new object[]{});
			}
			else
			{
				this.DoKill();
			}
		}

		private void DoKill()
		{
			this.Close();
			this.Dispose();
		}

		bool ISplashView.TopMost
		{
			get
			{
				return this.TopMost;
			}

			set
			{
				this.TopMost = value;
			}
		}
	}
}
