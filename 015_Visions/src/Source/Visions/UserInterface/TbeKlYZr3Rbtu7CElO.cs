using System.Collections;
using System.Windows.Forms;

namespace TbeKlYZr3Rbtu7CElO
{    
    /// <summary>
    /// This class is an implementation of the 'IComparer' interface.
    /// </summary>
    sealed partial class YbsBbbodpCWmDwdgks : IComparer
    {
        #region public_methods
        /// <summary>Constructs a new instance</summary>
        public YbsBbbodpCWmDwdgks(int column) : this(column, false)
        {
        }

        /// <summary>Compares two objects.</summary>
        public int Compare(object x, object y)
        {
            if (!descending)
                return string.Compare(((ListViewItem)x).SubItems[column].Text,
                ((ListViewItem)y).SubItems[column].Text);

            return string.Compare(((ListViewItem)y).SubItems[column].Text,
                    ((ListViewItem)x).SubItems[column].Text);
        }
        #endregion

        #region instance fields
        /// <summary>Sort order</summary>
        bool descending;
        /// <summary>Column number</summary>
        int column;
        #endregion
    }
}
