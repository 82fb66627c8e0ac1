/*
 * A framed text editor. The frame has its title buttons hidden and holds a white panel. That panel
 * contains a zero-width caret marker panel and an OptimizerTextBox that fills the rest of it.
 * TextEditor exposes the box and the marker, and passes Text and ContextMenu through to the box
 * and Title to the frame. OptimizerTextBox raises SelectionChanged again after a length change
 * when running on Mono. It also turns a Tab key-down into a KeyDown event in place of the default
 * Tab handling.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Calbelia.Pen.TextConverter
{
	public class TextEditor : System.Windows.Forms.UserControl, ITextEditor
	{
		private Calbelia.UI.Extensions.FramedControl m_framedControl;
		private OptimizerTextBox m_richTextBox;
		private System.Windows.Forms.Panel caretControl;
		private System.Windows.Forms.Panel textPanel;
		private System.Windows.Forms.ImageList m_imageList;
        private System.ComponentModel.IContainer components;

		public TextEditor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// m_imageList only exists once InitializeComponent has run, so this assignment must
			// stay after that call.
			m_framedControl.Button22.ImageList = m_imageList;
		}

		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if( components != null )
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
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TextEditor));
            this.m_framedControl = new Calbelia.UI.Extensions.FramedControl();
            this.textPanel = new System.Windows.Forms.Panel();
            this.caretControl = new System.Windows.Forms.Panel();
            this.m_richTextBox = new Calbelia.Pen.TextConverter.OptimizerTextBox();
            this.m_imageList = new System.Windows.Forms.ImageList(this.components);
            this.m_framedControl.SuspendLayout();
            this.textPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_framedControl
            // 
            this.m_framedControl.BackColor = System.Drawing.Color.Transparent;
            this.m_framedControl.Button11Visible = false;
            this.m_framedControl.Button12Visible = false;
            this.m_framedControl.Button13Visible = false;
            this.m_framedControl.Button21Visible = false;
            this.m_framedControl.Button22Visible = false;
            this.m_framedControl.Controls.Add(this.textPanel);
            this.m_framedControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_framedControl.DockPadding.Bottom = 7;
            this.m_framedControl.DockPadding.Left = 7;
            this.m_framedControl.DockPadding.Right = 7;
            this.m_framedControl.DockPadding.Top = 30;
            this.m_framedControl.GroupButton1Visible = false;
            this.m_framedControl.Icon = null;
            this.m_framedControl.Location = new System.Drawing.Point(0, 0);
            this.m_framedControl.Name = "m_framedControl";
            this.m_framedControl.Size = new System.Drawing.Size(696, 424);
            this.m_framedControl.TabIndex = 0;
            this.m_framedControl.Title = null;
            this.m_framedControl.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            // 
            // textPanel
            // 
            this.textPanel.BackColor = System.Drawing.Color.White;
            this.textPanel.Controls.Add(this.caretControl);
            this.textPanel.Controls.Add(this.m_richTextBox);
            this.textPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textPanel.DockPadding.Left = 10;
            this.textPanel.Location = new System.Drawing.Point(7, 30);
            this.textPanel.Name = "textPanel";
            this.textPanel.Size = new System.Drawing.Size(682, 387);
            this.textPanel.TabIndex = 11;
            // 
            // caretControl
            // 
            this.caretControl.Location = new System.Drawing.Point(0, 0);
            this.caretControl.Name = "caretControl";
            this.caretControl.Size = new System.Drawing.Size(0, 1);
            this.caretControl.TabIndex = 10;
            // 
            // m_richTextBox
            // 
            this.m_richTextBox.AllowDrop = true;
            this.m_richTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_richTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_richTextBox.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_richTextBox.Location = new System.Drawing.Point(10, 0);
            this.m_richTextBox.Name = "m_richTextBox";
            this.m_richTextBox.Size = new System.Drawing.Size(672, 387);
            this.m_richTextBox.TabIndex = 9;
            this.m_richTextBox.Text = "";
            // 
            // m_imageList
            // 
            this.m_imageList.ImageSize = new System.Drawing.Size(27, 26);
            this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
            this.m_imageList.TransparentColor = System.Drawing.Color.Fuchsia;
            // 
            // TextEditor
            // 
            this.Controls.Add(this.m_framedControl);
            this.Name = "TextEditor";
            this.Size = new System.Drawing.Size(696, 424);
            this.m_framedControl.ResumeLayout(false);
            this.textPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion

		public System.Windows.Forms.TextBoxBase TextBox
		{
			get
			{
				return m_richTextBox;
			}
		}

		public System.Windows.Forms.Control CaretControl
		{
			get
			{
				return caretControl;
			}
		}

		/// <summary>
		/// Reads and writes go to the inner box, so a menu set on the editor appears over the text,
		/// and the UserControl's own menu stays unused.
		/// </summary>
		public override ContextMenu ContextMenu
		{
			get
			{
				return TextBox.ContextMenu;
			}
			set
			{
				TextBox.ContextMenu = value;
			}
		}

		/// <summary>
		/// Text is kept only in the rich text box, not in the control's own text.
		/// </summary>
		public override string Text
		{
			get
			{
				return m_richTextBox.Text;
			}
			set
			{
				m_richTextBox.Text = value;
			}
		}

		public string Title
		{
			get
			{
				return m_framedControl.Title;
			}
			set
			{
				m_framedControl.Title = value;
			}
		}
	}

    public class OptimizerTextBox : RichTextBox
    {
        /// <summary>
        /// Win32 message id for a key press.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;

        /// <summary>
        /// Mono raises SelectionChanged when the start of the selection is set, with the length
        /// it had before, and not when the length is set: Select(start, length) would report a
        /// wrong selection (Find next then finds the same word again).
        /// </summary>
        public override int SelectionLength
        {
            get { return base.SelectionLength; }
            set
            {
                base.SelectionLength = value;
                // Mono is detected by whether the Mono.Runtime type exists; without it, no extra
                // event is raised.
                if (Type.GetType("Mono.Runtime") != null)
                    OnSelectionChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Overridden from Control
        /// </summary>
        public override bool PreProcessMessage(ref Message msg) 
        {
            // Check for keydown messages
			if (msg.Msg == WM_KEYDOWN) 
			{
				// Parse the low order word of the message for virtual key code
                System.IntPtr ip = msg.WParam;
                // The WParam of a key-down holds only the virtual key code, with no modifier bits,
                // so Shift+Tab also compares equal to Keys.Tab.
                Keys keyData = (Keys)ip.ToInt32();

				if (keyData == Keys.Tab) 
				{
					// Returning true marks the message as handled, so the default Tab processing
					// does not run. Listeners see only this KeyDown, which carries no modifiers.
					OnKeyDown(new KeyEventArgs(Keys.Tab));
					
					return true;					
				}
				else
					return base.PreProcessMessage(ref msg); 
			}
			else		// Pass on to base implementation
				return base.PreProcessMessage(ref msg); 
        }
    }
}
