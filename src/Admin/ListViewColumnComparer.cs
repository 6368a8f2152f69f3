/*
 * Sorts ListView items by the subitem text at SortColumn, with Order choosing the direction.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace SelviRio.Plugins.Admin
{
    /// <summary>
    /// Sorts ListView items by the text of one column, numerically when both texts are whole numbers.
    /// </summary>
    public class ListViewColumnComparer : IComparer
    {
        public int SortColumn { get; set; }

        public SortOrder Order { get; set; } = SortOrder.Ascending;

        public int Compare(object x, object y)
        {
            if (Order == SortOrder.None)
            {
                return 0;
            }

            string textX = ((ListViewItem)x).SubItems[SortColumn].Text;
            string textY = ((ListViewItem)y).SubItems[SortColumn].Text;
            // Numbers compare only when both texts parse as integers, so "9" sorts before "10",
            // while "9" against "a" falls back to culture-aware, case-insensitive text order.
            int result = int.TryParse(textX, out int numberX) && int.TryParse(textY, out int numberY)
                ? numberX.CompareTo(numberY)
                : string.Compare(textX, textY, StringComparison.CurrentCultureIgnoreCase);
            // Descending negates the comparison.
            return Order == SortOrder.Descending ? -result : result;
        }
    }
}
