/*
 * Shows the tag configuration as a two-column list, and each row carries its TagConfigurationItem
 * in Tag. Setting Config clears the list and copies in only the valid items. Getting Config
 * collects the items back in list order with the saved header separator. Add and Edit open
 * EditIoTagDialog with the current Config, store an upper-cased tag id and a header built from the
 * separator, and raise SettingsChanged; Remove deletes the selected row. LoadConfig is raised when
 * the control loads, so the host can fill it then.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Calbelia.Pen.Ink.IoTags;

namespace Calbelia.Pen.SoftwareConfiguration
{
	/// <summary>
	/// IO Tags tab: the list of handwritten tags with the action each one runs. Add, Edit and
	/// Remove change a working copy; Config hands back a new configuration built from the list.
	/// </summary>
	public class IoTagsView : System.Windows.Forms.UserControl, IIoTagsSoftwareConfiguration, IConfigurationModuleView
	{
		private System.Windows.Forms.Label m_labelTags;
		private System.Windows.Forms.ListView m_listViewTags;
		private System.Windows.Forms.ColumnHeader m_columnTag;
		private System.Windows.Forms.ColumnHeader m_columnAction;
		private System.Windows.Forms.Button m_buttonAdd;
		private System.Windows.Forms.Button m_buttonEdit;
		private System.Windows.Forms.Button m_buttonRemove;

		private string m_title = null;
		/// <summary>
		/// Separator kept from the last Config that was set and reused for every header built by
		/// Add and Edit; it is ";" until a configuration is loaded.
		/// </summary>
		private string m_headerFieldSeparator = ";";

		private System.ComponentModel.Container components = null;

		public IoTagsView()
		{
			InitializeComponent();
			// Nothing is selected yet, so Edit and Remove start disabled.
			UpdateButtons();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The host fills the view in reply to this event; with no handler the list stays
			// empty.
			if (LoadConfig != null)
			{
				LoadConfig(this, EventArgs.Empty);
			}
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IoTagsView));
			this.m_labelTags = new System.Windows.Forms.Label();
			this.m_listViewTags = new System.Windows.Forms.ListView();
			this.m_columnTag = new System.Windows.Forms.ColumnHeader();
			this.m_columnAction = new System.Windows.Forms.ColumnHeader();
			this.m_buttonAdd = new System.Windows.Forms.Button();
			this.m_buttonEdit = new System.Windows.Forms.Button();
			this.m_buttonRemove = new System.Windows.Forms.Button();
			this.SuspendLayout();
			resources.ApplyResources(this.m_labelTags, "m_labelTags");
			this.m_labelTags.Name = "m_labelTags";
			resources.ApplyResources(this.m_listViewTags, "m_listViewTags");
			this.m_listViewTags.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.m_columnTag, this.m_columnAction });
			this.m_listViewTags.FullRowSelect = true;
			this.m_listViewTags.HideSelection = false;
			this.m_listViewTags.MultiSelect = false;
			this.m_listViewTags.View = System.Windows.Forms.View.Details;
			this.m_listViewTags.Name = "m_listViewTags";
			this.m_listViewTags.SelectedIndexChanged += new System.EventHandler(this.OnListViewTagsSelectedIndexChanged);
			this.m_listViewTags.DoubleClick += new System.EventHandler(this.OnButtonEditClick);
			resources.ApplyResources(this.m_columnTag, "m_columnTag");
			resources.ApplyResources(this.m_columnAction, "m_columnAction");
			resources.ApplyResources(this.m_buttonAdd, "m_buttonAdd");
			this.m_buttonAdd.Name = "m_buttonAdd";
			this.m_buttonAdd.Click += new System.EventHandler(this.OnButtonAddClick);
			resources.ApplyResources(this.m_buttonEdit, "m_buttonEdit");
			this.m_buttonEdit.Name = "m_buttonEdit";
			this.m_buttonEdit.Click += new System.EventHandler(this.OnButtonEditClick);
			resources.ApplyResources(this.m_buttonRemove, "m_buttonRemove");
			this.m_buttonRemove.Name = "m_buttonRemove";
			this.m_buttonRemove.Click += new System.EventHandler(this.OnButtonRemoveClick);
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.m_labelTags);
			this.Controls.Add(this.m_listViewTags);
			this.Controls.Add(this.m_buttonAdd);
			this.Controls.Add(this.m_buttonEdit);
			this.Controls.Add(this.m_buttonRemove);
			this.Name = "IoTagsView";
			this.ResumeLayout(false);
		}
		#endregion

		#region IConfigurationModuleView Members

		public string Title
		{
			get { return m_title; }
			set { m_title = value; }
		}

		public UserControl Control
		{
			get { return this; }
		}

		public event EventHandler SettingsChanged;

		public event EventHandler LoadConfig;

		#endregion

		#region IIoTagsSoftwareConfiguration Members

		public TagConfiguration Config
		{
			get
			{
				// The array is filled from the rows' Tag objects in display order, so list order
				// becomes configuration order; with no rows the configuration has zero items.
				TagConfigurationItem[] items = new TagConfigurationItem[m_listViewTags.Items.Count];
				for (int i = 0; i < items.Length; i++)
				{
					items[i] = (TagConfigurationItem)m_listViewTags.Items[i].Tag;
				}
				return new TagConfiguration(m_headerFieldSeparator, items);
			}
			set
			{
				m_headerFieldSeparator = value.HeaderFieldSeparator;
				m_listViewTags.Items.Clear();
				foreach (TagConfigurationItem item in value.Items)
				{
					// Invalid items are dropped, so a configuration read back can have fewer items
					// than the one that was set.
					if (item.IsValid)
					{
						// Each kept item is copied, so Edit's in-place changes touch only this
						// view's copies and not the caller's item objects.
						AddItem(new TagConfigurationItem(item.Id, item.ActionId, item.ActionDescription, item.Header));
					}
				}
				UpdateButtons();
			}
		}

		#endregion

		private void AddItem(TagConfigurationItem item)
		{
			ListViewItem listItem = new ListViewItem(new string[] { item.Id, item.ActionDescription });
			// Config and Edit read the item back from Tag, so the row and its item must stay
			// paired.
			listItem.Tag = item;
			m_listViewTags.Items.Add(listItem);
		}

		private void UpdateButtons()
		{
			bool selected = m_listViewTags.SelectedItems.Count > 0;
			m_buttonEdit.Enabled = selected;
			m_buttonRemove.Enabled = selected;
		}

		#region Events Handling

		private void OnListViewTagsSelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateButtons();
		}

		private void OnButtonAddClick(object sender, EventArgs e)
		{
			// The dialog receives a configuration built fresh from the current rows.
			using (EditIoTagDialog dialog = new EditIoTagDialog(Config))
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					HeaderConfiguration header = new HeaderConfiguration(m_headerFieldSeparator, dialog.IoTag);
					// Ids are stored upper-cased, so a tag typed as "ab" is listed and saved as
					// "AB".
					AddItem(new TagConfigurationItem(dialog.IoTagId.ToUpper(), dialog.IoActionId, dialog.IoActionDescription, header));
					NotifySettingsChanged();
				}
			}
		}

		private void OnButtonEditClick(object sender, EventArgs e)
		{
			if (m_listViewTags.SelectedItems.Count == 0)
			{
				return;
			}
			ListViewItem listItem = m_listViewTags.SelectedItems[0];
			TagConfigurationItem item = (TagConfigurationItem)listItem.Tag;
			using (EditIoTagDialog dialog = new EditIoTagDialog(Config, item.Id, item.ActionDescription))
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					// The item object is changed in place, so the new values reach Config through
					// the row's Tag, and only the two visible cells need updating.
					item.Id = dialog.IoTagId.ToUpper();
					item.ActionId = dialog.IoActionId;
					item.ActionDescription = dialog.IoActionDescription;
					item.Header = new HeaderConfiguration(m_headerFieldSeparator, dialog.IoTag);
					listItem.SubItems[0].Text = item.Id;
					listItem.SubItems[1].Text = item.ActionDescription;
					NotifySettingsChanged();
				}
			}
		}

		private void OnButtonRemoveClick(object sender, EventArgs e)
		{
			if (m_listViewTags.SelectedItems.Count == 0)
			{
				return;
			}
			m_listViewTags.Items.Remove(m_listViewTags.SelectedItems[0]);
			// The removed row was the selection, so the buttons are refreshed to disable Edit and
			// Remove.
			UpdateButtons();
			NotifySettingsChanged();
		}

		#endregion

		private void NotifySettingsChanged()
		{
			if (SettingsChanged != null)
			{
				SettingsChanged(this, EventArgs.Empty);
			}
		}
	}
}
