using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Calbelia.Pen
{
	/// <summary>
	/// Base form of the pen programs' dialogs and main windows. It starts with the suite's
	/// application icon; each derived form's InitializeComponent then lays out its own controls and
	/// may set its own icon.
	/// </summary>
	public class IoDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		public IoDialog()
		{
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
			this.components = new System.ComponentModel.Container();
			this.Icon = Resources.ApplicationIcon;
			this.Name = "IoDialog";
		}
		#endregion
	}
}
