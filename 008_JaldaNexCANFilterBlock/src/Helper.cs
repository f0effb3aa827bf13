using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace JaldaNex.CAN.FilterBlock
{
	internal class Helper
	{
		#region Constructor

		/// <summary>
		/// Prevent Instances.
		/// </summary>
		private Helper()
		{
		}


		#endregion

		/// <summary>
		/// Gets the text displayed for the given frame filter item.
		/// </summary>
		/// <returns>The name of the item, its ID text if it has no name, or "-" if there is no item</returns>
		internal static string GetDisplayText(IConfiguredFrameFilter item)
		{
			if (item == null)
			{
				return "-";
			}

			// An empty name falls back to the ID text; a null Name would throw here.
			if (item.Name.Length == 0)
			{
				return item.IDText;
			}
			else
			{
				return item.Name;
			}
		}

		


		#region Grid data functions

		/// <summary>
		/// Get the <see cref="IConfiguredFilter"/> object of the given grid row
		/// </summary>
		/// <param name="gridView">Grid in which the row is found</param>
		/// <param name="rowHandle">Handle of the row</param>
		/// <returns>The <see cref="IConfiguredFilter"/> object of the row, or null</returns>
		private static IConfiguredFilter GetDataTableRowFromGridRowHandle(GridView gridView, int rowHandle)
		{
			// A null is returned when the row object is not an IConfiguredFilter, and callers skip
			// such rows.
			return gridView.GetRow(rowHandle) as IConfiguredFilter;
		}

		/// <summary>
		/// Get <see cref="IConfiguredFilter"/> objects that are focussed and / or selected
		/// </summary>
		/// <param name="gridView">Grid in which the selected objects should be found</param>
		/// <returns>List of <see cref="IConfiguredFilter"/> objects that are focussed and / or selected</returns>
		internal static List<IConfiguredFilter> GetSelectedAndFocusedGridRowItems(GridView gridView)
		{
			List<IConfiguredFilter> filters = new List<IConfiguredFilter>();

			foreach (int rowHandle in GetSelectedAndFocusedRowHandlesInternal(gridView))
			{
				IConfiguredFilter filter = GetDataTableRowFromGridRowHandle(gridView, rowHandle);
				if (filter != null)
				{
					filters.Add(filter);
				}
			}

			return filters;
		}

		/// <summary>
		/// Get number of selected items
		/// </summary>
		/// <param name="gridView">Grid in which the items are selected</param>
		/// <returns>Number of selected rows</returns>
		internal static int GetSelectedRowsCount(GridView gridView)
		{
			// The focused row is not counted here, so the result can be zero while a row has
			// focus.
			ICollection<int> rowHandles = GetSelectedRowHandlesInternal(gridView);
			return rowHandles.Count;
		}

		/// <summary>
		/// Get <see cref="IConfiguredFilter"/> objects that are selected
		/// </summary>
		/// <param name="gridView">Grid in which the selected objects should be found</param>
		/// <returns>List of <see cref="IConfiguredFilter"/> objects that are selected</returns>
		internal static List<IConfiguredFilter> GetSelectedGridRowItems(GridView gridView)
		{
			List<IConfiguredFilter> filters = new List<IConfiguredFilter>();

			foreach (int rowHandle in GetSelectedRowHandlesInternal(gridView))
			{
				IConfiguredFilter filter = GetDataTableRowFromGridRowHandle(gridView, rowHandle);
				if (filter != null)
				{
					filters.Add(filter);
				}
			}

			return filters;
		}

		/// <summary>
		/// Get the row handle that has to be focused after the selected rows are deleted
		/// </summary>
		/// <param name="gridView">Current grid view</param>
		/// <returns>Handle of the row that has to be focused</returns>
		internal static int GetTargetHandleAfterDeletion(GridView gridView)
		{
			// The index starts at -1 so that an empty selection leaves it below every valid
			// handle.
			int maxIndex = -1;
			ICollection<int> rowHandles = GetSelectedRowHandlesInternal(gridView);
			foreach (int rowHandle in rowHandles)
			{
				maxIndex = (rowHandle > maxIndex) ? rowHandle : maxIndex;
			}

			// The first row in the grid
			if (maxIndex == 0)
			{
				return 0;
			}
			// The last row in the grid
			if (maxIndex == gridView.RowCount - 1)
			{
				return gridView.RowCount - 1 - rowHandles.Count;
			}

			// Else return the following row
			return maxIndex + 1 - rowHandles.Count;
		}

		/// <summary>
		/// Get all selected and focused rows
		/// </summary>
		/// <param name="gridView">Grid view</param>
		/// <returns>Collection of selected (and focused) row handles</returns>
		private static ICollection<int> GetSelectedAndFocusedRowHandlesInternal(GridView gridView)
		{
			if (gridView == null)
			{
				return new List<int>();
			}
			// Using a dictionary keyed by handle removes duplicates when the focused row is also
			// selected.
			Dictionary<int, int> monitorRowHandles = new Dictionary<int, int>();

			foreach (int selectedRowHandle in gridView.GetSelectedRows())
			{
				// negative handles denote special rows (e.g. new item row, filter row)
				if (selectedRowHandle >= 0)
				{
					monitorRowHandles[selectedRowHandle] = selectedRowHandle;
				}
			}

			// treat the focused row as selected as well.
			if (gridView.FocusedRowHandle >= 0)
			{
				monitorRowHandles[gridView.FocusedRowHandle] = gridView.FocusedRowHandle;
			}

			// Key order follows the dictionary, not the grid row order, so callers must not depend
			// on the sequence.
			return monitorRowHandles.Keys;
		}


		/// <summary>
		/// Get all selected rows
		/// </summary>
		/// <param name="gridView">Grid view</param>
		/// <returns>Collection of selected row handles</returns>
		private static ICollection<int> GetSelectedRowHandlesInternal(GridView gridView)
		{
			if (gridView == null)
			{
				return new List<int>();
			}
			// The dictionary removes duplicate handles; only non-negative data row handles are
			// kept.
			Dictionary<int, int> monitorRowHandles = new Dictionary<int, int>();

			foreach (int selectedRowHandle in gridView.GetSelectedRows())
			{
				// negative handles denote special rows (e.g. new item row, filter row)
				if (selectedRowHandle >= 0)
				{
					monitorRowHandles[selectedRowHandle] = selectedRowHandle;
				}
			}
			return monitorRowHandles.Keys;
		}

		/// <summary>
		/// Get all selected and focused rows
		/// </summary>
		/// <param name="gridView">Grid view</param>
		/// <returns>Collection of selected (and focused) row handles</returns>
		internal static ICollection<int> GetSelectedAndFocusedRowsHandles(GridView gridView)
		{
			return GetSelectedAndFocusedRowHandlesInternal(gridView);
		}

		#endregion



	} //end of helper
}
