/*
 * Builds the main tool bar as a flat ToolBarEx docked inside the scrolling container, with seven
 * text buttons grouped by three separators. It hands the buttons out through IMainToolBar so the
 * view can bind commands to them, and handles no clicks itself. Each button gets an image index
 * into a list of seven 24x24 bitmaps. Every bitmap is cleared to fuchsia, the list's transparent
 * colour, so the images draw as blank space beside the right-aligned text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.UI.Extensions;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// The TextConverter's main tool bar: open and save; undo and redo; copy all to the clipboard,
	/// add all words to the lexicon and find. The view binds each button to its command; plug-in
	/// buttons are inserted after the third separator (TextConverterController.InitializeToolBar).
	/// </summary>
	public class MainToolBar : ScrollingToolBar, IMainToolBar
	{
		private System.Windows.Forms.ImageList m_toolBarImageList;
		private Calbelia.UI.Extensions.ToolBarEx m_toolBar;
		private System.Windows.Forms.ToolBarButton m_openToolBarButton;
		private System.Windows.Forms.ToolBarButton m_saveToolBarButton;
		private System.Windows.Forms.ToolBarButton separator1;
		private System.Windows.Forms.ToolBarButton m_undoToolBarButton;
		private System.Windows.Forms.ToolBarButton m_redoToolBarButton;
		private System.Windows.Forms.ToolBarButton separator2;
		private System.Windows.Forms.ToolBarButton m_copyToClipboardToolBarButton;
		private System.Windows.Forms.ToolBarButton m_addWordsToLexiconToolBarButton;
		private System.Windows.Forms.ToolBarButton m_searchToolBarButton;
		private System.Windows.Forms.ToolBarButton separator3;
		/// <summary>
		/// Owns the image list, which is created inside this container, so Dispose releases it
		/// along with the control.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public MainToolBar()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_toolBarImageList = new System.Windows.Forms.ImageList(this.components);
			this.m_toolBar = new Calbelia.UI.Extensions.ToolBarEx();
			this.m_openToolBarButton = NewButton(0, "Open", "Open a document");
			this.m_saveToolBarButton = NewButton(1, "Save", "Save the document");
			this.separator1 = NewSeparator();
			this.m_undoToolBarButton = NewButton(2, "Undo", "Undo");
			this.m_redoToolBarButton = NewButton(3, "Redo", "Redo");
			this.separator2 = NewSeparator();
			this.m_copyToClipboardToolBarButton = NewButton(4, "Copy All", "Copy all the text to the clipboard");
			this.m_addWordsToLexiconToolBarButton = NewButton(5, "Add Words", "Add all words to the lexicon");
			this.m_searchToolBarButton = NewButton(6, "Find", "Find a word in the text");
			this.separator3 = NewSeparator();
			this.m_toolBarContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_toolBarImageList: blank images, one a button
			// 
			this.m_toolBarImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.m_toolBarImageList.ImageSize = new System.Drawing.Size(24, 24);
			this.m_toolBarImageList.TransparentColor = System.Drawing.Color.Fuchsia;
			for (int i = 0; i < 7; ++i)
			{
				Bitmap blank = new Bitmap(24, 24);
				using (Graphics graphics = Graphics.FromImage(blank))
				{
					graphics.Clear(Color.Fuchsia);
				}
				this.m_toolBarImageList.Images.Add(blank);
			}
			// 
			// m_toolBar
			// 
			this.m_toolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.m_toolBar.AutoSize = false;
			this.m_toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
				this.m_openToolBarButton,
				this.m_saveToolBarButton,
				this.separator1,
				this.m_undoToolBarButton,
				this.m_redoToolBarButton,
				this.separator2,
				this.m_copyToClipboardToolBarButton,
				this.m_addWordsToLexiconToolBarButton,
				this.m_searchToolBarButton,
				this.separator3});
			this.m_toolBar.ButtonSize = new System.Drawing.Size(80, 30);
			this.m_toolBar.Divider = false;
			this.m_toolBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_toolBar.DropDownArrows = true;
			this.m_toolBar.ImageList = this.m_toolBarImageList;
			this.m_toolBar.Name = "m_toolBar";
			this.m_toolBar.ShowToolTips = true;
			this.m_toolBar.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.m_toolBar.UseCustomDisabledImages = true;
			this.m_toolBar.Wrappable = false;
			// 
			// m_toolBarContainer
			// 
			this.m_toolBarContainer.Controls.Add(this.m_toolBar);
			// 
			// MainToolBar
			// 
			this.Name = "MainToolBar";
			this.Size = new System.Drawing.Size(400, 38);
			this.m_toolBarContainer.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Image indices 0 to 6 line up with the seven blank images created in InitializeComponent,
		/// one per button.
		/// </summary>
		private static ToolBarButton NewButton(int imageIndex, string text, string toolTipText)
		{
			ToolBarButton button = new ToolBarButton();
			button.ImageIndex = imageIndex;
			button.Text = text;
			button.ToolTipText = toolTipText;
			return button;
		}

		private static ToolBarButton NewSeparator()
		{
			ToolBarButton button = new ToolBarButton();
			button.Style = ToolBarButtonStyle.Separator;
			return button;
		}

		#region IMainToolBar Members

		/// <summary>
		/// Exposes the whole ToolBarEx so plug-ins can insert buttons. The third separator sits at
		/// index 9, so inserting after it means index 10, the end of the current list.
		/// </summary>
		public ToolBar ParentToolBar
		{
			get { return m_toolBar; }
		}

		public ToolBarButton OpenButton
		{
			get { return m_openToolBarButton; }
		}

		public ToolBarButton SaveButton
		{
			get { return m_saveToolBarButton; }
		}

		public ToolBarButton UndoButton
		{
			get { return m_undoToolBarButton; }
		}

		public ToolBarButton RedoButton
		{
			get { return m_redoToolBarButton; }
		}

		public ToolBarButton CopyToClipboardButton
		{
			get { return m_copyToClipboardToolBarButton; }
		}

		public ToolBarButton AddWordsToLexiconButton
		{
			get { return m_addWordsToLexiconToolBarButton; }
		}

		public ToolBarButton SearchButton
		{
			get { return m_searchToolBarButton; }
		}

		#endregion
	}
}
