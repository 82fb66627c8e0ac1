/*
 * Edits a document's keyword set in a modal dialog opened from a property grid, with a title that
 * names the file when the edited bag has one. The grid first asks GetEditStyle, which reports
 * Modal once an instance exists, then calls EditValue, which returns either the dialog's keywords
 * or the untouched original.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using Calbelia.Collections;

namespace Calbelia.Pen.DocumentProperties
{
	internal class KeywordListEditor : UITypeEditor
	{  
		IWindowsFormsEditorService m_service;

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object val)
		{                        
			// Without an edited instance, a provider or the editor service, the value is returned
			// as passed.
			if (context != null && context.Instance != null&& provider != null)
			{                	
				m_service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                                	
				if (m_service != null)
				{
					DocumentKeywordListEditorForm form = new DocumentKeywordListEditorForm();                                

					form.DocumentKeywords = (StringSet)val;			

					// Assumes the grid is editing a DocumentPropertyBag; another instance type
					// makes this cast throw.
					DocumentPropertyBag bag = (DocumentPropertyBag)context.Instance;
					if(bag.FileName != String.Empty)
					{
						form.Text = string.Format(Calbelia.Pen.DocumentProperties.Resources.Manager.GetString("DocumentKeywordsTitleWithFileName"), bag.FileName);
					}
					else
					{
						form.Text = Calbelia.Pen.DocumentProperties.Resources.Manager.GetString("DocumentKeywordsTitleWithoutFileName");
					}
					
					// The value is replaced only when the user confirms and the keywords differ by
					// Equals, so a cancel or an unchanged set returns the same object.
					if (m_service.ShowDialog(form) == DialogResult.OK && !val.Equals(form.DocumentKeywords) )
                    {
						val = form.DocumentKeywords;
                    }
				}
			}
			return val;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if (context != null && context.Instance != null)
			{
				return UITypeEditorEditStyle.Modal;
			}

			return base.GetEditStyle(context);
		}
	}
}
