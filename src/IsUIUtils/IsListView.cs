using System.Windows.Forms;

using DevExpress.XtraLayout;

namespace IsUIUtils
{
	/// <summary>
	/// ListView whose selected item can be moved up or down one place, by swapping its content with
	/// the neighbouring item.
	/// </summary>
	public class IsListView : ListView
    {
		// If a field has been moved, let the person consuming this field know it has been modified
		private bool m_bFieldOrderMoodified = false;

		public bool FieldOrderModified
		{
			get
			{
				return m_bFieldOrderMoodified;
			}
		}

		/// <summary>
		/// Exactly one item should be selected. With none selected, SelectedIndices[0] throws. The
		/// flag is set even when the item is already at the end and nothing moves.
		/// </summary>
		public void MoveListViewItem(bool moveUp)
		{
			m_bFieldOrderMoodified = true;

			string       temporaryText;
			bool         temporaryChecked = false;
			object       temporaryTag = null;

			int          selectedIndex;

			selectedIndex = SelectedIndices[0];

			if (moveUp)
			{
				// Check to make sure the selected item is not the first in the list
				if (selectedIndex == 0)
				{
					return;
				}

				// Swap the texts of the selected item and the item above
				for  (int  Count = 0;  Count < Items[selectedIndex].SubItems.Count;  ++Count)
				{
					temporaryText = Items[selectedIndex - 1].SubItems[Count].Text;
					Items[selectedIndex - 1].SubItems[Count].Text = Items[selectedIndex].SubItems[Count].Text;
					Items[selectedIndex].SubItems[Count].Text = temporaryText;
				}

				// Swap the checked state and the tag
				temporaryChecked = Items[selectedIndex - 1].Checked;
				temporaryTag = Items[selectedIndex - 1].Tag;
				Items[selectedIndex - 1].Checked = Items[selectedIndex].Checked;
				Items[selectedIndex - 1].Tag = Items[selectedIndex].Tag;
				Items[selectedIndex].Checked = temporaryChecked;
				Items[selectedIndex].Tag = temporaryTag;

				// Select the item that was selected in the first place
				ListViewItem item = Items[selectedIndex - 1];
                // The original item stays selected, so with a MultiSelect list both rows end up
                // selected.
                item.Selected = true; 
                EnsureVisible(selectedIndex - 1);
				Focus();
				Refresh();
			}
			else
			{
				// If the item is the last item, there is no need to process this event
				if (selectedIndex == Items.Count - 1)
				{
					return;
				}

				// Swap the texts of the selected item and the item below
				for  (int  Count = 0;  Count < Items[selectedIndex].SubItems.Count;  ++Count)
				{
					temporaryText = Items[selectedIndex + 1].SubItems[Count].Text;
					Items[selectedIndex + 1].SubItems[Count].Text = Items[selectedIndex].SubItems[Count].Text;
					Items[selectedIndex].SubItems[Count].Text = temporaryText;
				}

				// Swap the checked state and the tag
				temporaryChecked = Items[selectedIndex + 1].Checked;
				temporaryTag = Items[selectedIndex + 1].Tag;
				Items[selectedIndex + 1].Checked = Items[selectedIndex].Checked;
				Items[selectedIndex + 1].Tag = Items[selectedIndex].Tag;
				Items[selectedIndex].Checked = temporaryChecked;
				Items[selectedIndex].Tag = temporaryTag;

				// Select the item that was selected in the first place
				ListViewItem item = Items[selectedIndex + 1];
                Items[selectedIndex].Selected = false;
                item.Selected = true;
				EnsureVisible(selectedIndex + 1);
				Focus();
				Refresh();
			}
		}            

	}

	class EmptyMarker
	{
	}
}
