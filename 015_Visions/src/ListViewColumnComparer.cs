/*
 * Orders ListViewItem objects by the text of one subitem column, using string CompareTo, and gives
 * descending order by swapping the two items.
 */
using System.Collections;

internal sealed class ListViewColumnComparer : IComparer
{
    private bool _bDesc;
    private int _iSubItemIndex;

    public ListViewColumnComparer(int ColumnIndex, bool Descending)
    {
        this._bDesc = Descending;
        this._iSubItemIndex = ColumnIndex;
    }

    public int Compare(object x, object y)
    {
        // Both arguments must be ListViewItems with a subitem at the stored column index,
        // otherwise the cast or the index fails.
        if (!this._bDesc)
            return ((System.Windows.Forms.ListViewItem)x).SubItems[this._iSubItemIndex].Text.CompareTo(((System.Windows.Forms.ListViewItem)y).SubItems[this._iSubItemIndex].Text);
        else
            return ((System.Windows.Forms.ListViewItem)y).SubItems[this._iSubItemIndex].Text.CompareTo(((System.Windows.Forms.ListViewItem)x).SubItems[this._iSubItemIndex].Text);
    }
}
