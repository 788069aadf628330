//
// Certifique-se que ao não renomear os métodos, pois o mesmo é implemnetado pela interface: IComparer
//

using System;
using System.Collections;
using System.Windows.Forms;
using CysaNor.Util;

namespace CysaNor.UI.Desktop.Controls
{
	/// <summary>
	/// This class is an implementation of the 'IComparer' interface.
	/// </summary>
	public class ListViewColumnSorter : IComparer
	{
		/// <summary>
		/// Specifies the column to be sorted
		/// </summary>
		private int ColumnToSort;
		/// <summary>
		/// Specifies the order in which to sort (i.e. 'Ascending').
		/// </summary>
		private SortOrder OrderOfSort;
		
		/// <summary>
		/// Case insensitive comparer object
		/// </summary>
		private CaseInsensitiveComparer ObjectCompare;

		/// <summary>
		/// Class constructor.  Initializes various elements
		/// </summary>
		public ListViewColumnSorter()
		{
			// Initialize the column to '0'
			ColumnToSort = 0;
			
			// Initialize the sort order to 'none'
			OrderOfSort = SortOrder.None;
			
			// Initialize the CaseInsensitiveComparer object
			ObjectCompare = new CaseInsensitiveComparer();
		}

		/// <summary>
		/// Both arguments must be ListViewItem and must have a subitem at SortColumn, or the cast
		/// or the SubItems index throws. With SortOrder.None every pair compares equal, so the sort
		/// imposes no order.
		/// </summary>
		public int Compare(object x, object y)
		{
			int compareResult;
			ListViewItem listviewX, listviewY;
			
			// Cast the objects to be compared to ListViewItem objects
			listviewX = (ListViewItem)x;
			listviewY = (ListViewItem)y;
			
				// Numbers are compared as numbers only when both cells pass IsValidNumber, which
				// puts "9" before "10". If either cell fails, both are compared as text ignoring
				// case, and then "10" comes before "9".
				if (NumericUtil.IsValidNumber(listviewX.SubItems[ColumnToSort].Text) && NumericUtil.IsValidNumber(listviewY.SubItems[ColumnToSort].Text))
				{
					compareResult = ObjectCompare.Compare(Convert.ToDouble(listviewX.SubItems[ColumnToSort].Text), Convert.ToDouble(listviewY.SubItems[ColumnToSort].Text));
				}
				else
				{
					compareResult = ObjectCompare.Compare(listviewX.SubItems[ColumnToSort].Text, listviewY.SubItems[ColumnToSort].Text);
				}
			
			// Calculate correct return value based on object comparison
			if (OrderOfSort == SortOrder.Ascending)
			{
				// Ascending sort is selected, return normal result of compare operation
				return compareResult;
			}
			else if (OrderOfSort == SortOrder.Descending)
			{
				// Descending sort is selected, return negative result of compare operation
				return (-compareResult);
			}
			else
			{
				// Return '0' to indicate they are equal
				return 0;
			}
		}
		
		/// <summary>
		/// Gets or sets the number of the column to which to apply the sorting operation (Defaults to '0').
		/// </summary>
		public int SortColumn
		{
			set
			{
				// Setting the column or the order does not re-sort the items. The ListView has to
				// be sorted again.
				ColumnToSort = value;
			}
			get
			{
				return ColumnToSort;
			}
		}
		
		/// <summary>
		/// Gets or sets the order of sorting to apply (for example, 'Ascending' or 'Descending').
		/// </summary>
		public SortOrder Order
		{
			set
			{
				OrderOfSort = value;
			}
			get
			{
				return OrderOfSort;
			}
		}
		
	}
}
