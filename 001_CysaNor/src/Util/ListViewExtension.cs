/*
 * Extension methods for Windows Forms list views. They cycle through the view modes, look up a
 * column by its Tag text, set the checked state of every item, and size each column to the wider
 * of its header and its contents. The second resize overload is for the project's own ListView
 * type and does not suspend redrawing.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using com = CysaNor.UI.Desktop.Controls;

namespace CysaNor.Util
{
    public static class ListViewExtension
    {
        #region Public Methods

        /// <summary>
        /// Moves through all five views in a fixed cycle: SmallIcon, List, Tile, LargeIcon,
        /// Details, then back to SmallIcon.
        /// </summary>
        public static void GetNextView(this ListView pListView)
        {
            switch (pListView.View)
            {
                case View.SmallIcon:
                    pListView.View = View.List;
                    break;
                case View.LargeIcon:
                    pListView.View = View.Details;
                    break;
                case View.List:
                    pListView.View = View.Tile;
                    break;
                case View.Details:
                    pListView.View = View.SmallIcon;
                    break;
                case View.Tile:
                    pListView.View = View.LargeIcon;
                    break;
            }
        }

        public static Boolean HasColumnTag(this ListView pListView, String pTag)
        {
            // Compares each column's Tag text with pTag exactly, so case matters. Columns with a
            // null Tag never match.
            return pListView.Columns.Cast<ColumnHeader>().Where(ch => ch.Tag != null && ch.Tag.ToString() == pTag).Count() > 0;
        }

        /// <summary>
        /// Each assignment can raise the list view's item-check events, once for each item.
        /// </summary>
        public static void ChangeChecked(this ListView pListView, Boolean pChecked)
        {
            foreach (ListViewItem lListViewItem in pListView.Items)
            {
                lListViewItem.Checked = pChecked;
            }
        }

        public static void AutoResizeColumns(this ListView pListView)
        {
            // BeginUpdate and EndUpdate hold back redrawing while each column is resized up to
            // three times.
            pListView.BeginUpdate();
            foreach (ColumnHeader lColumnHeader in pListView.Columns)
            {
                lColumnHeader.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                Int32 w1 = lColumnHeader.Width;
                lColumnHeader.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                Int32 w2 = lColumnHeader.Width;
                // Fit to the header and note the width, then fit to the contents. If the header
                // was wider, fit to the header again. With a header width of 80 and content width
                // of 50, the column ends at 80.
                if (w1 > w2)
                    lColumnHeader.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
            pListView.EndUpdate();
        }

        /// <summary>
        /// Same header-or-content rule as above, but with no BeginUpdate/EndUpdate, so the list may
        /// redraw between resizes.
        /// </summary>
        public static void AutoResizeColumns(this com.ListView pListView)
        {
            foreach (ColumnHeader lColumnHeader in pListView.Columns)
            {
                lColumnHeader.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                Int32 w1 = lColumnHeader.Width;
                lColumnHeader.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                Int32 w2 = lColumnHeader.Width;
                if (w1 > w2)
                    lColumnHeader.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
        }
        #endregion    
    }
}
