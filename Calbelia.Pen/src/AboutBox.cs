/*
 * Shows the product name, the version formatted from Configuration.FullVersion and the form's
 * icon, all read once at construction. OK is both the accept and the cancel button, so Enter and
 * Esc both close it with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.Pen
{
	/// <summary>
	/// The Help/About dialog of the pen programs: the application icon, the product name and the
	/// installed version (Configuration.FullVersion), closed with OK. Shown with
	/// ShowDialog(owner).
	/// </summary>
	public class AboutBox : IoDialog
	{
		private System.Windows.Forms.PictureBox m_pictureBoxIcon;
		private System.Windows.Forms.Label m_labelProduct;
		private System.Windows.Forms.Label m_labelVersion;
		private System.Windows.Forms.Button m_buttonOk;

		/// <summary>
		/// Constructor.
		/// </summary>
		public AboutBox()
		{
			// The icon is copied to the picture box once here, so an Icon set later is not shown.
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			string productName = Resources.All.GetString("AboutBoxProductName");
			this.m_pictureBoxIcon = new System.Windows.Forms.PictureBox();
			this.m_labelProduct = new System.Windows.Forms.Label();
			this.m_labelVersion = new System.Windows.Forms.Label();
			this.m_buttonOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_pictureBoxIcon
			// 
			this.m_pictureBoxIcon.Location = new System.Drawing.Point(16, 16);
			this.m_pictureBoxIcon.Name = "m_pictureBoxIcon";
			this.m_pictureBoxIcon.Size = new System.Drawing.Size(32, 32);
			this.m_pictureBoxIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.m_pictureBoxIcon.TabIndex = 0;
			this.m_pictureBoxIcon.TabStop = false;
			if (this.Icon != null)
			{
				this.m_pictureBoxIcon.Image = this.Icon.ToBitmap();
			}
			// 
			// m_labelProduct
			// 
			this.m_labelProduct.Location = new System.Drawing.Point(64, 16);
			this.m_labelProduct.Name = "m_labelProduct";
			this.m_labelProduct.Size = new System.Drawing.Size(240, 20);
			this.m_labelProduct.TabIndex = 1;
			this.m_labelProduct.Text = productName;
			// 
			// m_labelVersion
			// 
			this.m_labelVersion.Location = new System.Drawing.Point(64, 40);
			this.m_labelVersion.Name = "m_labelVersion";
			this.m_labelVersion.Size = new System.Drawing.Size(240, 20);
			this.m_labelVersion.TabIndex = 2;
			this.m_labelVersion.Text = string.Format(Resources.All.GetString("AboutBoxVersionFormat"), Configuration.FullVersion);
			// 
			// m_buttonOk
			// 
			this.m_buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_buttonOk.Location = new System.Drawing.Point(229, 72);
			this.m_buttonOk.Name = "m_buttonOk";
			this.m_buttonOk.Size = new System.Drawing.Size(75, 23);
			this.m_buttonOk.TabIndex = 3;
			this.m_buttonOk.Text = Resources.All.GetString("AboutBoxOk");
			// 
			// AboutBox
			// 
			this.AcceptButton = this.m_buttonOk;
			this.CancelButton = this.m_buttonOk;
			this.ClientSize = new System.Drawing.Size(320, 108);
			this.Controls.Add(this.m_pictureBoxIcon);
			this.Controls.Add(this.m_labelProduct);
			this.Controls.Add(this.m_labelVersion);
			this.Controls.Add(this.m_buttonOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = string.Format(Resources.All.GetString("AboutBoxTitle"), productName);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
