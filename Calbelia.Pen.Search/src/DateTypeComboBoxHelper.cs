/*
 * Fills a combo box with date-type choices by casting each uint to DateCriterion.DateTypeType,
 * looking up its localized label in the search resources and appending a ComboBoxItem with the
 * value and label, in array order.
 */
using System.Windows.Forms;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.UI.Extensions;

namespace Calbelia.Pen.Search
{
	/// <summary>
	/// Summary description for DateTypeComboBoxHelper.
	/// </summary>
	public class DateTypeComboBoxHelper : ComboBoxHelper
	{
		public DateTypeComboBoxHelper(ComboBox comboBox)
			: base(comboBox)
		{}

		public override void Fill(uint[] dateTypes)
		{
			// With no combo box nothing is added; otherwise items are appended to any already
			// present.
			if (m_comboBox != null)
			{
				DateCriterion.DateTypeType dateTypeType;
				foreach (uint dateType in dateTypes)
				{
					dateTypeType = (DateCriterion.DateTypeType) dateType;
					// Values outside the four handled types are still added, with empty text.
					string text = string.Empty;
					switch (dateTypeType)
					{
						case DateCriterion.DateTypeType.Creation:
							text = Calbelia.Pen.Search.Resources.Manager.GetString("DateTypeCreation");
							break;

						case DateCriterion.DateTypeType.Download:
							text = Calbelia.Pen.Search.Resources.Manager.GetString("DateTypeDownload");
							break;
						
						case DateCriterion.DateTypeType.LastDownloadOnly:
							text = Calbelia.Pen.Search.Resources.Manager.GetString("DateTypeLastDownloadOnly");
							break;
					
						case DateCriterion.DateTypeType.Modification:
							text = Calbelia.Pen.Search.Resources.Manager.GetString("DateTypeModification");
							break;
					}
					
					ComboBoxItem item = new ComboBoxItem((uint) dateTypeType, text);
					m_comboBox.Items.Add(item);
				}
			}
		}
	}
}
