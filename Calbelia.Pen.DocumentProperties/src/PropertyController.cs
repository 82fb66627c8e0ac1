/*
 * Manages one shared properties dialog for documents. The dialog is shown for a document through a
 * property bag built from it, and a bag's changes are saved back through it. ToolTip gives a short
 * text summary of a document. ShowProperties loads the page, binds the bag, sizes and titles the
 * dialog, then shows it modally. Editable decides whether the grid takes input when the dialog
 * opens.
 */
using System;
using System.IO;
using Calbelia.Pen.Ink.HandwrittenData;
namespace Calbelia.Pen.DocumentProperties
{
	public class PropertyController
	{
		/// <summary>
		/// Created on the first GetInstance call and reused after that, so every caller shares one
		/// dialog page and one Editable setting.
		/// </summary>
		static PropertyController m_instance = null;
		protected PropertyPage m_propertyPage;
		IDocument m_document;
		protected bool m_editable = true;		// by default, editable.

		protected PropertyController()
		{
			m_propertyPage = new PropertyPage(this);
		}

		// accessor method to instance variable(static member)
		public static PropertyController GetInstance()
		{
			if(m_instance == null)
			{
				m_instance = new PropertyController();
			}
			return m_instance;
		}

		public virtual void ShowProperties(IDocument doc)
		{
			m_document = doc;
			m_propertyPage.Reload();

			IPropertyBag propBag = PropertyBagFactory.Create(doc);
			
			m_propertyPage.PropertyGrid.SelectedObject = propBag;

			// Each bag supplies its own sizes, so the dialog is resized for every document.
			// The page first: the grid is anchored to it, so sizing the page after the grid would size
			// the grid again.
			m_propertyPage.Size = propBag.PageSize;
			m_propertyPage.PropertyGrid.Size = propBag.GridSize;
			m_propertyPage.Text = string.Format(Resources.Manager.GetString("PropertiesTitle"), Path.GetFileName(doc.Name));
			m_propertyPage.ResetPropertySelection();

			// Editable is read only here, so changing it takes effect on the next ShowProperties
			// call.
			m_propertyPage.PropertyGrid.Enabled = this.Editable;
			m_propertyPage.ShowDialog();
		}

		public virtual void Save(IPropertyBag properties)
		{
			// The bag's values are copied into the document before the bag itself is saved.
			properties.UpdateDocument();
			properties.Save();
		}

		public virtual string ToolTip(IDocument doc)
		{
			string tooltip = string.Empty;
			// Each field found adds a line of the form label: value, with a newline only before
			// lines after the first; for example, a To of x and 3 pages give the To line, a
			// newline, then the page-count line.
			if (doc.Properties.Lss.To != string.Empty)
			{
				string to = Resources.Manager.GetString("To");
				tooltip += string.Format("{0}: {1}", to, doc.Properties.Lss.To);
			}
			if (doc.Properties.Lss.Subject != string.Empty)
			{
				string subject = Resources.Manager.GetString("Subject");
				if (tooltip != string.Empty)
				{
					tooltip += "\n";
				}
				tooltip += string.Format("{0}: {1}", subject, doc.Properties.Lss.Subject);
			}
			// A LastDownloaded of DateTime.MinValue counts as unset and adds no line.
			if (doc.History.LastDownloaded != DateTime.MinValue)
			{
				string lastDownload = Resources.Manager.GetString("LastDownloaded");
				if (tooltip != string.Empty)
				{
					tooltip += "\n";
				}
				tooltip += string.Format("{0}: {1}", lastDownload, doc.History.LastDownloaded);
			}
			if (doc.Pages.Count != 0)
			{
				string pages = Resources.Manager.GetString("NumberOfPages");
				if (tooltip != string.Empty)
				{
					tooltip += "\n";
				}
				tooltip += string.Format("{0}: {1}", pages, doc.Pages.Count);
			}
			if (doc.Properties.Comment != string.Empty)
			{
				string comment = Resources.Manager.GetString("Comment");
				if (tooltip != string.Empty)
				{
					tooltip += "\n";
				}
				tooltip += string.Format("{0}: {1}", comment, doc.Properties.Comment);
			}
			// Keywords is tested through its ToString text, and the same text is what the format
			// call writes.
			if (doc.Properties.Keywords.ToString() != string.Empty)
			{
				string keywords = Resources.Manager.GetString("Keywords");
				if (tooltip != string.Empty)
				{
					tooltip += "\n";
				}
				tooltip += string.Format("{0}: {1}", keywords, doc.Properties.Keywords);
			}
			return (tooltip);
		}

		#region properties

		public virtual bool Editable
		{
			get { return(m_editable); }
			set { m_editable = value; }
		}

		public virtual bool HasChanged
		{
			// Comes from the page, which follows edits made in the dialog.
			get { return(m_propertyPage.HasChanged); }
		}
		#endregion
	}
}
