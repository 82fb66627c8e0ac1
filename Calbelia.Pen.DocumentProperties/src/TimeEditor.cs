/*
 * Offers a drop-down time picker for a time-of-day property, bounded to a single calendar day. The
 * current value is turned into a DateTime by TimeSpanTypeConverter and placed on the bag's
 * calendar entry date, or on its own day when no entry date is set. Only the hour and minute can
 * change, and a new TimeSpan is returned only when one of them differs.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Threading;
using Calbelia.Collections;

namespace Calbelia.Pen.DocumentProperties
{
	internal class TimeEditor : UITypeEditor
	{
		IWindowsFormsEditorService m_service;
		/// <summary>
		/// Width of the picker's allowed window, from MinDate at midnight up to the following
		/// midnight.
		/// </summary>
		readonly TimeSpan TwentyFourHours = new TimeSpan(24,0,0);

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object val)
		{
			if (context != null && context.Instance != null && provider != null)
			{
				m_service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				
				if (m_service != null)
				{
					// Setup the Date control.
					DateTimePicker dtp = new DateTimePicker();

					// Setup current type conversion for val param.
					TimeSpanTypeConverter conv = new TimeSpanTypeConverter();
					DateTime currentTime = (DateTime)conv.ConvertTo(context, Thread.CurrentThread.CurrentCulture, val, typeof(DateTime));

					// Setup the actual created time (Day) from the resident Document properties object.
					DocumentPropertyBag theBag = (DocumentPropertyBag)context.Instance;
					// DateTime.MinValue means no calendar entry date is set, so the converted
					// value's own day is used.
					if(theBag.CalendarEntryDate == DateTime.MinValue)
					{
						dtp.Value = currentTime;
						dtp.MinDate = new DateTime(currentTime.Year, currentTime.Month, currentTime.Day, 0, 0, 0);
					}
					else
					{
						// Combines the entry's date with the current hour and minute; seconds are
						// set to zero.
						dtp.Value = new DateTime(theBag.CalendarEntryDate.Year, theBag.CalendarEntryDate.Month, theBag.CalendarEntryDate.Day, currentTime.Hour, currentTime.Minute, 0);
						dtp.MinDate = new DateTime(theBag.CalendarEntryDate.Year, theBag.CalendarEntryDate.Month, theBag.CalendarEntryDate.Day, 0, 0, 0);
					}

					// Setup up the parameters of the editor control.
					dtp.ShowUpDown = true;
					// For a window starting at 00:00 on a given day, MaxDate is 00:00 on the next
					// day, which keeps the spinner inside that day.
					dtp.MaxDate = dtp.MinDate + TwentyFourHours; // Within the range of 24 hours
					dtp.Format = DateTimePickerFormat.Custom;
					dtp.CustomFormat = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortTimePattern;

					m_service.DropDownControl(dtp);

					// Compares only hours and minutes, so closing the picker without change
					// returns the original object; for example, 09:30 changed to 10:15 yields
					// TimeSpan(10, 15, 0).
					if(dtp.Value.Hour != currentTime.Hour || dtp.Value.Minute != currentTime.Minute)
					{
						val = new TimeSpan(dtp.Value.Hour, dtp.Value.Minute, 0);
					}
				}
			}
			return val; 
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if (context != null && context.Instance != null)
			{
				return UITypeEditorEditStyle.DropDown;
			}

			return base.GetEditStyle(context);
		}
	}
}
