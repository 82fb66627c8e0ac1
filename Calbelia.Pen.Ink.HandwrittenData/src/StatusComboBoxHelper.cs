/*
 * Fills a combo box with one item per status value, each holding the numeric status and its
 * localized text from the package resources.
 */
using System.Windows.Forms;

using Calbelia.UI.Extensions;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// Fills a combo box with localized document statuses.
	/// </summary>
	public class StatusComboBoxHelper : ComboBoxHelper
	{
		public StatusComboBoxHelper(ComboBox comboBox) : base(comboBox)
		{
		}

		/// <summary>Adds an item for each given status.</summary>
		public override void Fill(uint[] statuses)
		{
			foreach (uint status in statuses)
			{
				// Any uint is accepted here; a value outside the four handled statuses keeps an
				// empty text.
				EditableDocumentInformation.StatusType statusType = (EditableDocumentInformation.StatusType)status;
				string text = string.Empty;
				switch (statusType)
				{
					case EditableDocumentInformation.StatusType.None:
						text = Resources.Manager.GetString("StatusNone");
						break;
					case EditableDocumentInformation.StatusType.Done:
						text = Resources.Manager.GetString("StatusDone");
						break;
					case EditableDocumentInformation.StatusType.Draft:
						text = Resources.Manager.GetString("StatusDraft");
						break;
					case EditableDocumentInformation.StatusType.All:
						text = Resources.Manager.GetString("StatusAny");
						break;
				}
				// The item is added even when its text is empty, so the combo box always receives
				// one entry per input value.
				ComboBoxItem item = new ComboBoxItem((uint)statusType, text);
				m_comboBox.Items.Add(item);
			}
		}
	}
}
