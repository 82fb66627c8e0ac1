/*
 * Fills a combo box with date-range choices. Each uint is cast to DateCriterion.DateRangeType,
 * mapped to its localized label from the search resources, and added as a ComboBoxItem that
 * carries the value and the label, in array order.
 */
using System.Windows.Forms;

using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.UI.Extensions;

namespace Calbelia.Pen.Search
{
	/// <summary>
	/// Summary description for DateRangeComboBoxHelper.
	/// </summary>
	public class DateRangeComboBoxHelper : ComboBoxHelper
	{
		public DateRangeComboBoxHelper(ComboBox comboBox)
			: base(comboBox)
		{
		}

		/// <summary>
		/// Does nothing when the helper holds no combo box. Items are appended rather than
		/// replaced, so calling Fill twice lists each range twice. Example: passing Today then
		/// Before adds two items, labelled from DateRangeToday and DateRangeBefore, in that order.
		/// </summary>
		public override void Fill(uint[] dateRanges)
		{
			if (m_comboBox != null)
			{
				DateCriterion.DateRangeType dateRangeType;
				foreach (uint dateRange in dateRanges)
				{
					dateRangeType = (DateCriterion.DateRangeType) dateRange;
					// A value that matches no case keeps this empty text but is still added as an
					// item.
					string text = string.Empty;
					switch (dateRangeType)
					{
						case DateCriterion.DateRangeType.Any:
							text = Calbelia.Pen.Search.Resources.Manager.GetString("DateRangeAny");
							break;

						case DateCriterion.DateRangeType.Today:
							text = Calbelia.Pen.Search.Resources.Manager.GetString("DateRangeToday");
							break;
						
						case DateCriterion.DateRangeType.Yesterday:
							text = Calbelia.Pen.Search.Resources.Manager.GetString("DateRangeYesterday");
							break;
						
						case DateCriterion.DateRangeType.Exactly:
							text = Calbelia.Pen.Search.Resources.Manager.GetString("DateRangeExactly");
							break;
					
						case DateCriterion.DateRangeType.Before:
							text = Calbelia.Pen.Search.Resources.Manager.GetString("DateRangeBefore");
							break;
					
						case DateCriterion.DateRangeType.After:
							text = Calbelia.Pen.Search.Resources.Manager.GetString("DateRangeAfter");
							break;
					
						case DateCriterion.DateRangeType.WithinTwoDays:
							text = Calbelia.Pen.Search.Resources.Manager.GetString("DateRangeWithinTwoDays");
							break;
					
						case DateCriterion.DateRangeType.WithinTwoMonths:
							text = Calbelia.Pen.Search.Resources.Manager.GetString("DateRangeWithinTwoMonths");
							break;

						case DateCriterion.DateRangeType.WithinTwoWeeks:
							text = Calbelia.Pen.Search.Resources.Manager.GetString("DateRangeWithinTwoWeeks");
							break;

					}
					
					ComboBoxItem item = new ComboBoxItem((uint) dateRangeType, text);
					m_comboBox.Items.Add(item);
				}
			}
		}
	}
}
