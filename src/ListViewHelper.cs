using System.Collections;
using System.Windows.Forms;

namespace ListViewHelper
{
    /// <summary>
    /// 列表排序：compares two rows by the text of the clicked column. Nothing is sorted until a
    /// column is clicked; the first click sorts ascending and a second click on the same column
    /// reverses.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        public int SortColumn = 0;
        public SortOrder Order = SortOrder.None;

        public int Compare(object x, object y)
        {
            ListViewItem itemX = (ListViewItem)x;
            ListViewItem itemY = (ListViewItem)y;
            string textX = SortColumn < itemX.SubItems.Count ? itemX.SubItems[SortColumn].Text : "";
            string textY = SortColumn < itemY.SubItems.Count ? itemY.SubItems[SortColumn].Text : "";
            int result = string.Compare(textX, textY);
            if (Order == SortOrder.Ascending)
            {
                return result;
            }
            if (Order == SortOrder.Descending)
            {
                return -result;
            }
            return 0;
        }
    }

    public class ListViewHelper
    {
        //列头点击排序
        public static void ListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListView listView = sender as ListView;
            ListViewColumnSorter sorter = listView.ListViewItemSorter as ListViewColumnSorter;
            if (sorter == null)
            {
                return;
            }
            if (e.Column == sorter.SortColumn && sorter.Order == SortOrder.Ascending)
            {
                sorter.Order = SortOrder.Descending;
            }
            else
            {
                sorter.SortColumn = e.Column;
                sorter.Order = SortOrder.Ascending;
            }
            listView.Sort();
        }
    }
}
