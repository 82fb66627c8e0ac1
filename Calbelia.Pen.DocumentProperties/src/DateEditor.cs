using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;

namespace Calbelia.Pen.DocumentProperties
{
	/// <summary>
	/// Property grid editor that shows a drop-down calendar and returns a DateTime only when the
	/// user picks a different day.
	/// </summary>
	class DateEditor : UITypeEditor
	{
		private IWindowsFormsEditorService	m_service;
		private readonly TimeSpan			TwentyFourHours = new TimeSpan(24, 0, 0);
		private bool						m_dateChanged = false;
		
		// This function determines if the received date is changed inside of the Calendar in date picker box.
		// If it's changed, then it returns the new time in received type which is DateTime. Otherwise, it's returning the passed value. 
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object val)
		{
			if(context != null && context.Instance != null && provider != null)
			{
				m_service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if(m_service != null)
				{
					DateTimePicker dateTimePicker = new DateTimePicker();
					dateTimePicker.Format = DateTimePickerFormat.Short;
					
					// MinValue marks an unset date, so the picker keeps its own default instead of
					// showing that date.
					if(((DateTime)val) != DateTime.MinValue)
					{
						dateTimePicker.Value = (DateTime)val;
					}
					else
					{
						dateTimePicker.CloseUp += new System.EventHandler(this.OnDateChanged);
					}

					// Reset for every edit because one editor instance can serve many edits.
					m_dateChanged = false;
					dateTimePicker.ValueChanged += new System.EventHandler(this.OnDateChanged);
					m_service.DropDownControl(dateTimePicker);
					
					if(DateChanged)
					{
						// Only the day is compared, so a pick on the same day keeps the original
						// value and its time.
						if(((DateTime)val).Date != dateTimePicker.Value.Date)
						{
							val = dateTimePicker.Value;
						}
					}
				}
			}
			return (val);
		}
		
		/// <summary>
		///  Returns true if the date has been changes.
		/// </summary>
		
		private bool DateChanged
		{
			get {return (m_dateChanged);}
		}
		
		/// <summary>
		/// Set the m_dateChanged on every call of ValueChanged event, and of CloseUp for an unset date.
		/// </summary>
		private void OnDateChanged(object sender, EventArgs e)
		{
			m_dateChanged = true;
		}
		
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// The drop-down is offered only when there is an object being edited; otherwise the
			// base style applies.
			if(context != null && context.Instance != null)
			{
				return (UITypeEditorEditStyle.DropDown);
			}
			return(base.GetEditStyle(context));
		}
	}
}
