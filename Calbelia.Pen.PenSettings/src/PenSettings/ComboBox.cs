using System.Windows.Forms;
using System.Collections;

using Calbelia.Pen.Device;


namespace Calbelia.Pen.PenSettings
{
	public class ComboBox : System.Windows.Forms.ComboBox
	{
		public int AddPen(IPen pen)
		{
			string name = GetCaption(pen);

			// The pen list and Items are kept parallel, so the same index addresses a pen and its
			// caption; every add and remove must touch both.
			m_dataSet.Add(pen);
			this.Items.Add(name);

			UpdateDropDownWidth();

			// Adding the first pen selects it, so SelectedPen is not null while pens exist.
			if (this.SelectedIndex == -1 && this.Items.Count != 0) 
			{
				this.SelectedIndex = 0;
			}
			return m_dataSet.Count ;
		} // End AddPen

		public int RemovePen(IPen pen)
		{
			int pos = PenToIndex(pen);
			if(pos != -1)
			{
				// Mono's Items.RemoveAt moves the selection first and so may already have run
				// OnSelectedIndexChanged; the indexes are set here from the state before the removal.
				int previousIndex = m_previousIndex;
				m_dataSet.RemoveAt(pos);
				this.Items.RemoveAt(pos);
				UpdateDropDownWidth();
				m_previousIndex = previousIndex == pos ? -1 : (previousIndex > pos ? previousIndex - 1 : previousIndex);
				m_currentIndex = this.SelectedIndex;
			}
			// Removing the selected pen can leave no selection; the first remaining pen is then
			// selected.
			if (this.SelectedIndex == -1 && this.Items.Count != 0) 
			{
				this.SelectedIndex = 0;
			}
			return m_dataSet.Count;
		} // End RemovePen

		public IPen SelectedPen
		{
			get
			{
				if(this.SelectedIndex == -1)
				{
					return null;
				}
				return (IPen) m_dataSet[this.SelectedIndex];
			}
		} // End SelectedPen

		public IPen PreviousPen
		{
			get
			{
				if (m_previousIndex == -1)
				{
					return null;
				}
				return(IPen) m_dataSet[m_previousIndex];
			}
		} // End PreviousPen

		public int PensCount
		{
			get
			{
				return m_dataSet.Count;
			}
		} // PensCount

		public int PreviousIndex 
		{
			get
			{
				return m_previousIndex;
			}
		} // PreviousIndex

		public IPen IndexToPen(int index)
		{
			return (IPen) (index >= 0 && index < m_dataSet.Count ? m_dataSet[index] : null); 
		} // End IndexToPen

		public int PenToIndex(IPen pen)
		{
			for (int i = 0; i < m_dataSet.Count; i++)
			{
				// Pens are matched by Id, not by reference, so a different object with the same Id
				// finds the stored entry.
				if (((IPen)m_dataSet[i]).Id.Equals(pen.Id))
				{
					return i;
				}
			}
			// Returns -1 when no pen has that Id.
			return -1;
		} // End PenToIndex

		protected override void OnSelectedIndexChanged(System.EventArgs e)
		{	
			// Prevents infinite recursion where m_previousIndex becomes equal
			// to m_selectedIndex and watever was done in onSelectedIndexChanged
			// is repeated.
			if (! m_inOnSelectedIndexChangedMethod)
			{
				m_inOnSelectedIndexChangedMethod = true;

				// The previous index is taken from the stored current index, because SelectedIndex
				// already holds the new value here.
				m_previousIndex = m_currentIndex;
				m_currentIndex = this.SelectedIndex;

				base.OnSelectedIndexChanged(e);

				m_inOnSelectedIndexChangedMethod = false;
			}
		} // End OnSelectedIndexChanged

		public override void Refresh()
		{
			// Mono's Items[index] setter calls Refresh() again: the flag stops that recursion.
			if (! m_inRefresh)
			{
				m_inRefresh = true;
				try
				{
					for (int i = 0; i < m_dataSet.Count; i++)
					{
						Refresh(i);
					}
				}
				finally
				{
					m_inRefresh = false;
				}
			}
			base.Refresh();
		}

		public override void ResetText()
		{
			if (this.SelectedIndex != -1)
			{
				IPen pen = (IPen) m_dataSet[this.SelectedIndex];
				this.Items[this.SelectedIndex] = GetCaption(pen);
			}
			base.ResetText();
		} // End ResetText

		public void Refresh(int index)
		{
			IPen pen = (IPen) m_dataSet[index];
			this.Items[index] = GetCaption(pen);
		} // End Refresh

		public void Refresh(IPen pen)
		{
			int index = PenToIndex(pen);
			this.Items[index] = GetCaption(pen);
		} // Refresh

		private void UpdateDropDownWidth()
		{
			// The drop-down is never narrower than the control; it only widens to fit the widest
			// caption.
			int maxWidth = Width;
			foreach (string item in this.Items)
			{
				float width = CreateGraphics().MeasureString(item, Font).Width;
				if (width > maxWidth)
				{
					maxWidth = (int)width;
				}
			}
			DropDownWidth = maxWidth;
		} // End UpdateDropDownWidth

		/// <summary>
		/// Generates the title that appears in the dropdown list from the Pen that 
		/// is passed in.  If you wish to see the whole title in the control's 
		/// dropdown, increase the control's DropDownWidth property so that 
		/// control will display more characters. 
		/// </summary>
		/// <param name="pen">The pen to generate caption for.</param>
		/// <returns>Caption to be drawn in the dropdown.</returns>
		private string GetCaption(IPen pen)
		{
			System.Text.StringBuilder caption = new System.Text.StringBuilder(pen.Id);
			
			// Display owner information in the caption only if there's some available
			string ownerInfo = pen.OwnerInfo;
			// Without owner information the caption is just the Id, for example "A1"; otherwise
			// "A1 | owner".
			if (ownerInfo.Length > 0)
			{
				caption.Append(" | ");
				caption.Append(ownerInfo);
			}
			return caption.ToString();
		} // End GetCaption

		private readonly ArrayList m_dataSet = new ArrayList();
		private int m_previousIndex = -1;
		private int m_currentIndex = -1;
		private bool m_inOnSelectedIndexChangedMethod = false;
		private bool m_inRefresh = false;
	}
}
