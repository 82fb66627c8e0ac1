using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Base class for page preview controls.
	/// </summary>
	public abstract class PreviewControl : System.Windows.Forms.UserControl, IPreviewControl
	{
        private System.ComponentModel.Container components = null;

		/// <summary>
		/// Initializes a new instance of the PreviewControl class.
		/// </summary>
		public PreviewControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not when the finalizer
			// calls with disposing false.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base call runs in both cases, so the control's own resources are released even
			// when disposing is false.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

        /// <summary>
        /// Retrieves or sets the display scale.
        /// </summary>
        /// <value>Current value of the display scale</value>
        public abstract float PreviewScale
        {
            // Concrete controls decide how the display scale is stored and applied; this class
            // only fixes the contract.
            get;
            set;
        }
        /// <summary>
        /// Retrieves the preview drawing scale.
        /// </summary>
        /// <value>Current value of the preview drawing scale</value>
        public abstract float PreviewRatio
		{
            // Read-only here, unlike PreviewScale: derived classes supply the drawing scale and
            // callers cannot set it.
            get;
		}
        /// <summary>
        /// Gets or sets a value indicating whether the preview is in a read-only mode. 
        /// </summary>
        /// <value><c>true</c> if the preview control is read-only / <c>false</c> if it is edited.</value>
		public abstract bool IsReadOnly 
		{
			// Concrete controls decide what read-only mode blocks.
			get;
			set;
		}
	}
}
