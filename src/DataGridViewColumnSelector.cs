/*
 * Shows a checked list of a grid's columns when its header row is right-clicked. Unchecking an
 * item hides the column at the same position, and checking it shows the column again. The list is
 * rebuilt from the columns on every right-click, so item indexes match column indexes. The grid
 * must be set, either by the constructor or the DataGridView property, before any click is
 * handled.
 */
using System.Windows.Forms;

namespace TalneZo
{
    /// <summary>
    /// Po kliknutí pravým tlačítkem na záhlaví sloupce gridu nabídne seznam sloupců se zatržítky;
    /// odškrtnutím se sloupec skryje, zatržením zobrazí.
    /// </summary>
    public class DataGridViewColumnSelector
    {
        private DataGridView mDataGridView = null;
        private readonly CheckedListBox mCheckedListBox;
        private readonly ToolStripDropDown mPopup;

        public int MaxHeight = 300;
        public int Width = 200;

        public DataGridView DataGridView
        {
            get { return mDataGridView; }
            set
            {
                // The old grid is unhooked before the new one is hooked. This keeps the selector
                // on one grid at a time, and setting the same grid twice does not subscribe twice.
                if (mDataGridView != null)
                    mDataGridView.CellMouseClick -= new DataGridViewCellMouseEventHandler(mDataGridView_CellMouseClick);
                mDataGridView = value;
                if (mDataGridView != null)
                    mDataGridView.CellMouseClick += new DataGridViewCellMouseEventHandler(mDataGridView_CellMouseClick);
            }
        }

        public DataGridViewColumnSelector()
        {
            mCheckedListBox = new CheckedListBox();
            // One click toggles an item; no separate selection click is needed.
            mCheckedListBox.CheckOnClick = true;
            mCheckedListBox.ItemCheck += new ItemCheckEventHandler(mCheckedListBox_ItemCheck);

            ToolStripControlHost mControlHost = new ToolStripControlHost(mCheckedListBox);
            mControlHost.Padding = Padding.Empty;
            mControlHost.Margin = Padding.Empty;
            // With AutoSize off, the host takes the size given to the list box just before the
            // popup opens.
            mControlHost.AutoSize = false;

            mPopup = new ToolStripDropDown();
            mPopup.Padding = Padding.Empty;
            mPopup.Items.Add(mControlHost);
        }

        public DataGridViewColumnSelector(DataGridView dgv) : this()
        {
            this.DataGridView = dgv;
        }

        private void mDataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Row index -1 is the column header row.
            if (e.Button == MouseButtons.Right && e.RowIndex == -1)
            {
                mCheckedListBox.Items.Clear();
                foreach (DataGridViewColumn c in mDataGridView.Columns)
                {
                    mCheckedListBox.Items.Add(c.HeaderText, c.Visible);
                }
                // The height is the item count times the item height plus 7, capped at MaxHeight.
                // For example, 10 columns at 16 px give 167, while 25 columns give 407, capped to
                // 300.
                int PreferredHeight = (mCheckedListBox.Items.Count * mCheckedListBox.ItemHeight) + 7;
                mCheckedListBox.Height = (PreferredHeight < MaxHeight) ? PreferredHeight : MaxHeight;
                mCheckedListBox.Width = this.Width;
                mPopup.Show(mDataGridView.PointToScreen(new System.Drawing.Point(e.X, e.Y)));
            }
        }

        private void mCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the check state changes, so NewValue is the state that is
            // about to apply.
            if (e.Index >= 0 && e.Index < mDataGridView.Columns.Count)
                mDataGridView.Columns[e.Index].Visible = (e.NewValue == CheckState.Checked);
        }
    }
}
