/*
 * Implements a modal dialog for editing a set of words. The caller picks a title through the enum,
 * then assigns a string set; the form edits a clone of it and shows its words in a sorted list
 * box. Selecting an entry copies it into the word box, and releasing a key in that box decides
 * whether Add and Replace are enabled. Add, Replace and Delete change the clone and the list box
 * together, so both hold the same words. The private constructor builds the controls before it
 * sets the word filter and the first button state, and the public constructor sets the title after
 * that.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;


using Calbelia.Collections;
using Calbelia.CR240.Common;
using Calbelia.Diagnostics;
using Calbelia.UI.Extensions;


namespace Calbelia.Pen.Lexicons
{
	/// <summary>
	/// Backed by uint; only KeywordList (0) and Io2Dictionary (1) are distinct values, and every
	/// other name is an alias of Io2Dictionary.
	/// </summary>
	public enum DictionaryType : uint
	{
		KeywordList,
		Io2Dictionary,

		// Names the Editor, Organizer, TextConverter and settings use for the pen software's lexicon.
		Io = Io2Dictionary,
		IO = Io2Dictionary,
		Custom = Io2Dictionary,
		PenSoftware = Io2Dictionary
	};


	public class DictionaryEditorForm : IoDialog
	{
		#region construction - destruction

		/// <summary>
		/// Chains to the private constructor so the controls exist before the title is set; a uint
		/// value outside the two distinct members keeps the title from the resources.
		/// </summary>
		public DictionaryEditorForm(
			DictionaryType type
			) : this() // didn't want to use base(), just this().
		{
			InitializeFormTitle(type);
		}

		#region windows form designer generated code
		/// <summary>
		/// Private so the designer can build the form; callers go through the type constructor,
		/// which also sets the localised title.
		/// </summary>
		private DictionaryEditorForm()
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			// Runs after InitializeComponent because it overwrites the designer tooltip on the
			// word box and needs the box to exist.
			InitializeWordFilter();

			// Set the UI
			OnDictionaryListSelectedIndexChanged(m_dictionaryList, new EventArgs());
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DictionaryEditorForm));


			this.m_ok = new System.Windows.Forms.Button();

			this.m_cancel = new System.Windows.Forms.Button();

			this.m_dictionaryList = new System.Windows.Forms.ListBox();

			this.m_delete = new System.Windows.Forms.Button();

			this.m_replace = new System.Windows.Forms.Button();

			this.m_word = new System.Windows.Forms.TextBox();

			this.m_add = new System.Windows.Forms.Button();

			this.m_toolTip = new System.Windows.Forms.ToolTip( this.components );

			this.SuspendLayout();
			// 
			// m_ok
			// 
			this.m_ok.AccessibleDescription = ( (string)( resources.GetObject( "m_ok.AccessibleDescription" ) ) );
			this.m_ok.AccessibleName = ( (string)( resources.GetObject( "m_ok.AccessibleName" ) ) );
			this.m_ok.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "m_ok.Anchor" ) ) );
			this.m_ok.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "m_ok.BackgroundImage" ) ) );
			this.m_ok.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "m_ok.Dock" ) ) );
			this.m_ok.Enabled = ( (bool)( resources.GetObject( "m_ok.Enabled" ) ) );
			this.m_ok.FlatStyle = ( (System.Windows.Forms.FlatStyle)( resources.GetObject( "m_ok.FlatStyle" ) ) );
			this.m_ok.Font = ( (System.Drawing.Font)( resources.GetObject( "m_ok.Font" ) ) );
			this.m_ok.Image = ( (System.Drawing.Image)( resources.GetObject( "m_ok.Image" ) ) );
			this.m_ok.ImageAlign = ( (System.Drawing.ContentAlignment)( resources.GetObject( "m_ok.ImageAlign" ) ) );
			this.m_ok.ImageIndex = ( (int)( resources.GetObject( "m_ok.ImageIndex" ) ) );
			this.m_ok.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "m_ok.ImeMode" ) ) );
			this.m_ok.Location = ( (System.Drawing.Point)( resources.GetObject( "m_ok.Location" ) ) );
			this.m_ok.Name = "m_ok";
			this.m_ok.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "m_ok.RightToLeft" ) ) );
			this.m_ok.Size = ( (System.Drawing.Size)( resources.GetObject( "m_ok.Size" ) ) );
			this.m_ok.TabIndex = ( (int)( resources.GetObject( "m_ok.TabIndex" ) ) );
			this.m_ok.Text = resources.GetString( "m_ok.Text" );
			this.m_ok.TextAlign = ( (System.Drawing.ContentAlignment)( resources.GetObject( "m_ok.TextAlign" ) ) );
			this.m_toolTip.SetToolTip( this.m_ok, resources.GetString( "m_ok.ToolTip" ) );
			this.m_ok.Visible = ( (bool)( resources.GetObject( "m_ok.Visible" ) ) );
			this.m_ok.Click += new System.EventHandler( this.OnOkClick );
			// 
			// m_cancel
			// 
			this.m_cancel.AccessibleDescription = ( (string)( resources.GetObject( "m_cancel.AccessibleDescription" ) ) );
			this.m_cancel.AccessibleName = ( (string)( resources.GetObject( "m_cancel.AccessibleName" ) ) );
			this.m_cancel.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "m_cancel.Anchor" ) ) );
			this.m_cancel.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "m_cancel.BackgroundImage" ) ) );
			this.m_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancel.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "m_cancel.Dock" ) ) );
			this.m_cancel.Enabled = ( (bool)( resources.GetObject( "m_cancel.Enabled" ) ) );
			this.m_cancel.FlatStyle = ( (System.Windows.Forms.FlatStyle)( resources.GetObject( "m_cancel.FlatStyle" ) ) );
			this.m_cancel.Font = ( (System.Drawing.Font)( resources.GetObject( "m_cancel.Font" ) ) );
			this.m_cancel.Image = ( (System.Drawing.Image)( resources.GetObject( "m_cancel.Image" ) ) );
			this.m_cancel.ImageAlign = ( (System.Drawing.ContentAlignment)( resources.GetObject( "m_cancel.ImageAlign" ) ) );
			this.m_cancel.ImageIndex = ( (int)( resources.GetObject( "m_cancel.ImageIndex" ) ) );
			this.m_cancel.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "m_cancel.ImeMode" ) ) );
			this.m_cancel.Location = ( (System.Drawing.Point)( resources.GetObject( "m_cancel.Location" ) ) );
			this.m_cancel.Name = "m_cancel";
			this.m_cancel.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "m_cancel.RightToLeft" ) ) );
			this.m_cancel.Size = ( (System.Drawing.Size)( resources.GetObject( "m_cancel.Size" ) ) );
			this.m_cancel.TabIndex = ( (int)( resources.GetObject( "m_cancel.TabIndex" ) ) );
			this.m_cancel.Text = resources.GetString( "m_cancel.Text" );
			this.m_cancel.TextAlign = ( (System.Drawing.ContentAlignment)( resources.GetObject( "m_cancel.TextAlign" ) ) );
			this.m_toolTip.SetToolTip( this.m_cancel, resources.GetString( "m_cancel.ToolTip" ) );
			this.m_cancel.Visible = ( (bool)( resources.GetObject( "m_cancel.Visible" ) ) );
			this.m_cancel.Click += new System.EventHandler( this.OnCancelClick );
			// 
			// m_dictionaryList
			// 
			this.m_dictionaryList.AccessibleDescription = ( (string)( resources.GetObject( "m_dictionaryList.AccessibleDescription" ) ) );
			this.m_dictionaryList.AccessibleName = ( (string)( resources.GetObject( "m_dictionaryList.AccessibleName" ) ) );
			this.m_dictionaryList.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "m_dictionaryList.Anchor" ) ) );
			this.m_dictionaryList.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "m_dictionaryList.BackgroundImage" ) ) );
			this.m_dictionaryList.ColumnWidth = ( (int)( resources.GetObject( "m_dictionaryList.ColumnWidth" ) ) );
			this.m_dictionaryList.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "m_dictionaryList.Dock" ) ) );
			this.m_dictionaryList.Enabled = ( (bool)( resources.GetObject( "m_dictionaryList.Enabled" ) ) );
			this.m_dictionaryList.Font = ( (System.Drawing.Font)( resources.GetObject( "m_dictionaryList.Font" ) ) );
			this.m_dictionaryList.HorizontalExtent = ( (int)( resources.GetObject( "m_dictionaryList.HorizontalExtent" ) ) );
			this.m_dictionaryList.HorizontalScrollbar = ( (bool)( resources.GetObject( "m_dictionaryList.HorizontalScrollbar" ) ) );
			this.m_dictionaryList.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "m_dictionaryList.ImeMode" ) ) );
			this.m_dictionaryList.IntegralHeight = ( (bool)( resources.GetObject( "m_dictionaryList.IntegralHeight" ) ) );
			this.m_dictionaryList.ItemHeight = ( (int)( resources.GetObject( "m_dictionaryList.ItemHeight" ) ) );
			this.m_dictionaryList.Location = ( (System.Drawing.Point)( resources.GetObject( "m_dictionaryList.Location" ) ) );
			this.m_dictionaryList.Name = "m_dictionaryList";
			this.m_dictionaryList.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "m_dictionaryList.RightToLeft" ) ) );
			this.m_dictionaryList.ScrollAlwaysVisible = ( (bool)( resources.GetObject( "m_dictionaryList.ScrollAlwaysVisible" ) ) );
			this.m_dictionaryList.Size = ( (System.Drawing.Size)( resources.GetObject( "m_dictionaryList.Size" ) ) );
			this.m_dictionaryList.Sorted = true;
			this.m_dictionaryList.TabIndex = ( (int)( resources.GetObject( "m_dictionaryList.TabIndex" ) ) );
			this.m_toolTip.SetToolTip( this.m_dictionaryList, resources.GetString( "m_dictionaryList.ToolTip" ) );
			this.m_dictionaryList.Visible = ( (bool)( resources.GetObject( "m_dictionaryList.Visible" ) ) );
			this.m_dictionaryList.SelectedIndexChanged += new System.EventHandler( this.OnDictionaryListSelectedIndexChanged );
			// 
			// m_delete
			// 
			this.m_delete.AccessibleDescription = ( (string)( resources.GetObject( "m_delete.AccessibleDescription" ) ) );
			this.m_delete.AccessibleName = ( (string)( resources.GetObject( "m_delete.AccessibleName" ) ) );
			this.m_delete.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "m_delete.Anchor" ) ) );
			this.m_delete.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "m_delete.BackgroundImage" ) ) );
			this.m_delete.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "m_delete.Dock" ) ) );
			this.m_delete.Enabled = ( (bool)( resources.GetObject( "m_delete.Enabled" ) ) );
			this.m_delete.FlatStyle = ( (System.Windows.Forms.FlatStyle)( resources.GetObject( "m_delete.FlatStyle" ) ) );
			this.m_delete.Font = ( (System.Drawing.Font)( resources.GetObject( "m_delete.Font" ) ) );
			this.m_delete.Image = ( (System.Drawing.Image)( resources.GetObject( "m_delete.Image" ) ) );
			this.m_delete.ImageAlign = ( (System.Drawing.ContentAlignment)( resources.GetObject( "m_delete.ImageAlign" ) ) );
			this.m_delete.ImageIndex = ( (int)( resources.GetObject( "m_delete.ImageIndex" ) ) );
			this.m_delete.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "m_delete.ImeMode" ) ) );
			this.m_delete.Location = ( (System.Drawing.Point)( resources.GetObject( "m_delete.Location" ) ) );
			this.m_delete.Name = "m_delete";
			this.m_delete.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "m_delete.RightToLeft" ) ) );
			this.m_delete.Size = ( (System.Drawing.Size)( resources.GetObject( "m_delete.Size" ) ) );
			this.m_delete.TabIndex = ( (int)( resources.GetObject( "m_delete.TabIndex" ) ) );
			this.m_delete.Text = resources.GetString( "m_delete.Text" );
			this.m_delete.TextAlign = ( (System.Drawing.ContentAlignment)( resources.GetObject( "m_delete.TextAlign" ) ) );
			this.m_toolTip.SetToolTip( this.m_delete, resources.GetString( "m_delete.ToolTip" ) );
			this.m_delete.Visible = ( (bool)( resources.GetObject( "m_delete.Visible" ) ) );
			this.m_delete.Click += new System.EventHandler( this.OnDeleteClick );
			// 
			// m_replace
			// 
			this.m_replace.AccessibleDescription = ( (string)( resources.GetObject( "m_replace.AccessibleDescription" ) ) );
			this.m_replace.AccessibleName = ( (string)( resources.GetObject( "m_replace.AccessibleName" ) ) );
			this.m_replace.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "m_replace.Anchor" ) ) );
			this.m_replace.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "m_replace.BackgroundImage" ) ) );
			this.m_replace.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "m_replace.Dock" ) ) );
			this.m_replace.Enabled = ( (bool)( resources.GetObject( "m_replace.Enabled" ) ) );
			this.m_replace.FlatStyle = ( (System.Windows.Forms.FlatStyle)( resources.GetObject( "m_replace.FlatStyle" ) ) );
			this.m_replace.Font = ( (System.Drawing.Font)( resources.GetObject( "m_replace.Font" ) ) );
			this.m_replace.Image = ( (System.Drawing.Image)( resources.GetObject( "m_replace.Image" ) ) );
			this.m_replace.ImageAlign = ( (System.Drawing.ContentAlignment)( resources.GetObject( "m_replace.ImageAlign" ) ) );
			this.m_replace.ImageIndex = ( (int)( resources.GetObject( "m_replace.ImageIndex" ) ) );
			this.m_replace.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "m_replace.ImeMode" ) ) );
			this.m_replace.Location = ( (System.Drawing.Point)( resources.GetObject( "m_replace.Location" ) ) );
			this.m_replace.Name = "m_replace";
			this.m_replace.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "m_replace.RightToLeft" ) ) );
			this.m_replace.Size = ( (System.Drawing.Size)( resources.GetObject( "m_replace.Size" ) ) );
			this.m_replace.TabIndex = ( (int)( resources.GetObject( "m_replace.TabIndex" ) ) );
			this.m_replace.Text = resources.GetString( "m_replace.Text" );
			this.m_replace.TextAlign = ( (System.Drawing.ContentAlignment)( resources.GetObject( "m_replace.TextAlign" ) ) );
			this.m_toolTip.SetToolTip( this.m_replace, resources.GetString( "m_replace.ToolTip" ) );
			this.m_replace.Visible = ( (bool)( resources.GetObject( "m_replace.Visible" ) ) );
			this.m_replace.Click += new System.EventHandler( this.OnReplaceClick );
			// 
			// m_word
			// 
			this.m_word.AccessibleDescription = ( (string)( resources.GetObject( "m_word.AccessibleDescription" ) ) );
			this.m_word.AccessibleName = ( (string)( resources.GetObject( "m_word.AccessibleName" ) ) );
			this.m_word.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "m_word.Anchor" ) ) );
			this.m_word.AutoSize = ( (bool)( resources.GetObject( "m_word.AutoSize" ) ) );
			this.m_word.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "m_word.BackgroundImage" ) ) );
			this.m_word.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "m_word.Dock" ) ) );
			this.m_word.Enabled = ( (bool)( resources.GetObject( "m_word.Enabled" ) ) );
			this.m_word.Font = ( (System.Drawing.Font)( resources.GetObject( "m_word.Font" ) ) );
			this.m_word.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "m_word.ImeMode" ) ) );
			this.m_word.Location = ( (System.Drawing.Point)( resources.GetObject( "m_word.Location" ) ) );
			this.m_word.MaxLength = ( (int)( resources.GetObject( "m_word.MaxLength" ) ) );
			this.m_word.Multiline = ( (bool)( resources.GetObject( "m_word.Multiline" ) ) );
			this.m_word.Name = "m_word";
			this.m_word.PasswordChar = ( (char)( resources.GetObject( "m_word.PasswordChar" ) ) );
			this.m_word.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "m_word.RightToLeft" ) ) );
			this.m_word.ScrollBars = ( (System.Windows.Forms.ScrollBars)( resources.GetObject( "m_word.ScrollBars" ) ) );
			this.m_word.Size = ( (System.Drawing.Size)( resources.GetObject( "m_word.Size" ) ) );
			this.m_word.TabIndex = ( (int)( resources.GetObject( "m_word.TabIndex" ) ) );
			this.m_word.Text = resources.GetString( "m_word.Text" );
			this.m_word.TextAlign = ( (System.Windows.Forms.HorizontalAlignment)( resources.GetObject( "m_word.TextAlign" ) ) );
			this.m_toolTip.SetToolTip( this.m_word, resources.GetString( "m_word.ToolTip" ) );
			this.m_word.Visible = ( (bool)( resources.GetObject( "m_word.Visible" ) ) );
			this.m_word.WordWrap = ( (bool)( resources.GetObject( "m_word.WordWrap" ) ) );
			this.m_word.KeyUp += new System.Windows.Forms.KeyEventHandler( this.OnWordKeyUp );
			// 
			// m_add
			// 
			this.m_add.AccessibleDescription = ( (string)( resources.GetObject( "m_add.AccessibleDescription" ) ) );
			this.m_add.AccessibleName = ( (string)( resources.GetObject( "m_add.AccessibleName" ) ) );
			this.m_add.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "m_add.Anchor" ) ) );
			this.m_add.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "m_add.BackgroundImage" ) ) );
			this.m_add.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "m_add.Dock" ) ) );
			this.m_add.Enabled = ( (bool)( resources.GetObject( "m_add.Enabled" ) ) );
			this.m_add.FlatStyle = ( (System.Windows.Forms.FlatStyle)( resources.GetObject( "m_add.FlatStyle" ) ) );
			this.m_add.Font = ( (System.Drawing.Font)( resources.GetObject( "m_add.Font" ) ) );
			this.m_add.Image = ( (System.Drawing.Image)( resources.GetObject( "m_add.Image" ) ) );
			this.m_add.ImageAlign = ( (System.Drawing.ContentAlignment)( resources.GetObject( "m_add.ImageAlign" ) ) );
			this.m_add.ImageIndex = ( (int)( resources.GetObject( "m_add.ImageIndex" ) ) );
			this.m_add.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "m_add.ImeMode" ) ) );
			this.m_add.Location = ( (System.Drawing.Point)( resources.GetObject( "m_add.Location" ) ) );
			this.m_add.Name = "m_add";
			this.m_add.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "m_add.RightToLeft" ) ) );
			this.m_add.Size = ( (System.Drawing.Size)( resources.GetObject( "m_add.Size" ) ) );
			this.m_add.TabIndex = ( (int)( resources.GetObject( "m_add.TabIndex" ) ) );
			this.m_add.Text = resources.GetString( "m_add.Text" );
			this.m_add.TextAlign = ( (System.Drawing.ContentAlignment)( resources.GetObject( "m_add.TextAlign" ) ) );
			this.m_toolTip.SetToolTip( this.m_add, resources.GetString( "m_add.ToolTip" ) );
			this.m_add.Visible = ( (bool)( resources.GetObject( "m_add.Visible" ) ) );
			this.m_add.Click += new System.EventHandler( this.OnAddClick );
			// 
			// DictionaryEditorForm
			// 
			this.AccessibleDescription = ( (string)( resources.GetObject( "$this.AccessibleDescription" ) ) );
			this.AccessibleName = ( (string)( resources.GetObject( "$this.AccessibleName" ) ) );
			this.AutoScaleBaseSize = ( (System.Drawing.Size)( resources.GetObject( "$this.AutoScaleBaseSize" ) ) );
			this.AutoScroll = ( (bool)( resources.GetObject( "$this.AutoScroll" ) ) );
			this.AutoScrollMargin = ( (System.Drawing.Size)( resources.GetObject( "$this.AutoScrollMargin" ) ) );
			this.AutoScrollMinSize = ( (System.Drawing.Size)( resources.GetObject( "$this.AutoScrollMinSize" ) ) );
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "$this.BackgroundImage" ) ) );
			this.ClientSize = ( (System.Drawing.Size)( resources.GetObject( "$this.ClientSize" ) ) );
			this.ControlBox = false;
			this.Controls.Add( this.m_add );
			this.Controls.Add( this.m_word );
			this.Controls.Add( this.m_replace );
			this.Controls.Add( this.m_delete );
			this.Controls.Add( this.m_dictionaryList );
			this.Controls.Add( this.m_cancel );
			this.Controls.Add( this.m_ok );
			this.Enabled = ( (bool)( resources.GetObject( "$this.Enabled" ) ) );
			this.Font = ( (System.Drawing.Font)( resources.GetObject( "$this.Font" ) ) );
			this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
			this.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "$this.ImeMode" ) ) );
			this.Location = ( (System.Drawing.Point)( resources.GetObject( "$this.Location" ) ) );
			this.MaximizeBox = false;
			this.MaximumSize = ( (System.Drawing.Size)( resources.GetObject( "$this.MaximumSize" ) ) );
			this.MinimizeBox = false;
			this.MinimumSize = ( (System.Drawing.Size)( resources.GetObject( "$this.MinimumSize" ) ) );
			this.Name = "DictionaryEditorForm";
			this.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "$this.RightToLeft" ) ) );
			this.ShowInTaskbar = false;
			this.StartPosition = ( (System.Windows.Forms.FormStartPosition)( resources.GetObject( "$this.StartPosition" ) ) );
			this.Text = resources.GetString( "$this.Text" );
			this.m_toolTip.SetToolTip( this, resources.GetString( "$this.ToolTip" ) );
			this.ResumeLayout( false );
		}
		#endregion

		/// <summary>
		/// The container owns the tooltip created in InitializeComponent.
		/// </summary>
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

		private void InitializeFormTitle(
			DictionaryType type
			)
		{
			switch( type )
			{
				case DictionaryType.KeywordList:
					Text = Resources.Manager.GetString( "KeywordListTitle" );
					break;

				case DictionaryType.Io2Dictionary:
					Text = Resources.Manager.GetString( "Io2DictionaryTitle" );
					break;
			}
		}

		#endregion


		#region properties

		/// <summary>
		/// The getter returns the edited clone, so a caller should read it only after OK. It is
		/// null until the setter runs, and the key handler calls Contains on it, so assign it
		/// before the dialog is shown.
		/// </summary>
		public StringSet Dictionary
		{
			get
			{
				return m_dictionary;
			}
			set
			{
				Calbelia.Diagnostics.DesignByContract.Require.IsNotNull( value, "value" );

				// The clone lets Cancel leave the caller's set unchanged; the list box gets the
				// words but is not cleared first, so a second assignment adds them again.
				m_dictionary = value.Clone();
				foreach( string word in Dictionary )
				{
					m_dictionaryList.Items.Add( word );
				}
			}
		}

		#endregion


		#region event handlers

		private void OnOkClick(
			object		sender,
			EventArgs	e
			)
		{
			// Sets the result before closing, so ShowDialog returns OK.
			DialogResult = DialogResult.OK;
			Close();
		}

		private void OnCancelClick(
			object		sender,
			EventArgs	e
			)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void OnDictionaryListSelectedIndexChanged(
			object		sender,
			EventArgs	e
			)
		{
			// With no selection (index -1), the word box is emptied. Add and Replace stay disabled
			// until a key is released in the box, and Delete is enabled only while an entry is
			// selected.
			string word = ( m_dictionaryList.SelectedIndex >= 0 ) ?
					(string)m_dictionaryList.Items[ m_dictionaryList.SelectedIndex ] :
					String.Empty;
			m_word.Text = word;
			m_add.Enabled = false;
			m_delete.Enabled = m_dictionaryList.SelectedIndex >= 0;
			m_replace.Enabled = false;
		}

		private void OnAddClick(
			object		sender,
			EventArgs	e
			)
		{
			AddWord(m_word.Text);
		}

		private void OnDeleteClick(
			object		sender,
			EventArgs	e
			)
		{
			// Reads the word from the selected entry while that entry still exists, then removes
			// the same entry from both the set and the list.
			m_dictionary.Remove( (string)m_dictionaryList.Items[ m_dictionaryList.SelectedIndex ] );
			int deletedIndex = m_dictionaryList.SelectedIndex;
			m_dictionaryList.Items.RemoveAt( deletedIndex );

			// Keeps the selection in place after a delete: with 5 items, deleting index 1 leaves 4
			// and reselects index 1; deleting the last selects the new last one.
			if( deletedIndex < ( m_dictionaryList.Items.Count - 1 ) )
			{
				m_dictionaryList.SelectedIndex = deletedIndex;
			}
			else if( m_dictionaryList.Items.Count > 0 )
			{
				m_dictionaryList.SelectedIndex = m_dictionaryList.Items.Count - 1;
			}
			// Called directly because setting SelectedIndex may not fire the event when the index
			// stays the same, and the buttons must be refreshed anyway.
			OnDictionaryListSelectedIndexChanged( sender, e );
		}

		private void OnReplaceClick(
			object		sender,
			EventArgs	e
			)
		{
			ReplaceWord(m_word.Text);
		}

		private void OnWordKeyUp(
			object					sender,
			System.Windows.Forms.KeyEventArgs	e
			)
		{
			// After AddWord empties the box, the checks below see an empty word and disable both
			// buttons. For example, with {"dog"}, typing "cat" enables Add, and typing "dog"
			// disables it.
			if( e.KeyCode == Keys.Return )
			{
				if( CanAddWord(m_word.Text) )
				{
					AddWord(m_word.Text);
				}
			}
			// Re-evaluated on every key so Add and Replace are only enabled for a non-empty word
			// that is not already in the set.
			m_add.Enabled = CanAddWord(m_word.Text);
			m_replace.Enabled = CanReplaceWord(m_word.Text);
		}

		#endregion


		#region helper functions

		private void InitializeWordFilter()
		{
			// Each filtered character is appended as a space followed by the character, so two
			// characters add four characters to the tooltip.
			string toolTip = Resources.Manager.GetString( "AllowedCharactersInWordField" );
			foreach( char c in FilteredCharacters )
			{
				toolTip += " " + c;
			}
			m_toolTip.SetToolTip( m_word, toolTip );
			m_wordCharacterFilter = new TextFieldCharacterFilter( m_word, FilteredCharacters );
		}

		private void AddWord(
			string	newWord
			)
		{
			m_dictionary.Add(newWord);
			// In a sorted list box, Add returns the index where the word was inserted. For
			// example, adding "b" to "a","c" returns 1.
			int index = m_dictionaryList.Items.Add(newWord);
			// Each SetSelected call below fires the selection handler, so the form ends with an
			// empty box and Add, Replace and Delete disabled.
			m_word.Text = string.Empty;
			// Selecting then deselecting scrolls the sorted list to the new word and leaves
			// nothing selected.
			m_dictionaryList.SetSelected(index, true);
			m_dictionaryList.SetSelected(index, false);
		}

		private void ReplaceWord(
			string newWord
			)
		{
			// Requires a selected item; Replace is only enabled while the list has a selection.
			m_dictionary.Remove( (string)m_dictionaryList.Items[ m_dictionaryList.SelectedIndex ] );
			// Removing the entry clears the selection; AddWord then inserts the new word at its
			// sorted place.
			m_dictionaryList.Items.RemoveAt( m_dictionaryList.SelectedIndex );
			AddWord( newWord );
		}

		private bool CanAddWord(
			string word
			)
		{
			// Duplicates are refused here, so the set and the list box keep the same words.
			return ( !m_dictionary.Contains(word) ) && ( word != string.Empty );
		}

		/// <summary>
		/// Like CanAddWord, but it also needs a selected entry, because ReplaceWord removes that
		/// entry.
		/// </summary>
		private bool CanReplaceWord(
			string word
			)
		{
			return ( !m_dictionary.Contains(m_word.Text) )				&& 
				  ( m_word.Text != string.Empty )						&&
				  ( m_dictionaryList.SelectedIndex >= 0 );
		}

		#endregion


		private ToolTip				m_toolTip;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// These characters cannot be typed in the word box and are listed after the tooltip text.
		/// </summary>
		private static readonly char[]		FilteredCharacters				= new char[] { ',', '"' };

		private TextFieldCharacterFilter	m_wordCharacterFilter;

		/// <summary>
		/// Set by the Dictionary setter and changed only together with m_dictionaryList.
		/// </summary>
		private StringSet			m_dictionary;
		private System.Windows.Forms.Button m_ok;
		private System.Windows.Forms.Button m_cancel;
		private System.Windows.Forms.TextBox m_word;
		/// <summary>
		/// Its indices locate the words that Delete and Replace remove from m_dictionary.
		/// </summary>
		private System.Windows.Forms.ListBox m_dictionaryList;
		private System.Windows.Forms.Button m_replace;
		private System.Windows.Forms.Button m_delete;
		private System.Windows.Forms.Button m_add;
	}
}
