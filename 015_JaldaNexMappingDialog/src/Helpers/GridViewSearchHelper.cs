using System;
using System.Collections.Generic;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace JaldaNex.MappingDialog.Helpers
{
  /// <summary>
  /// Searches the rows of a grid for a text in the given columns, from the focused row on, forward or backward,
  /// wrapping round at the end; a hit focuses the row and the column.
  /// </summary>
  public class GridViewSearchHelper
  {
    private readonly GridView mGridView;
    private readonly List<GridColumn> mColumns;

    public GridViewSearchHelper(GridView gridView, List<GridColumn> columns)
    {
      mGridView = gridView;
      mColumns = columns;
      SearchText = string.Empty;
    }

    /// <summary>
    /// The text searched for (a part of the cell text, ignoring case).
    /// </summary>
    public string SearchText { get; set; }

    /// <summary>
    /// Focuses the next (or previous) cell holding SearchText; false where no cell holds it.
    /// </summary>
    public bool PerformSearch(bool searchForward)
    {
      int rowCount = mGridView.RowCount;
      if (string.IsNullOrEmpty(SearchText) || rowCount == 0)
      {
        return false;
      }
      int start = mGridView.FocusedRowHandle;
      int columnStart = mColumns.IndexOf(mGridView.FocusedColumn);
      if (start < 0 || start >= rowCount)
      {
        start = searchForward ? -1 : rowCount;
        columnStart = -1;
      }
      // Cells in search order: the rest of the focused row, then the other rows, then the focused row's first cells.
      int cellCount = rowCount * mColumns.Count;
      int startCell = start * mColumns.Count + (columnStart < 0 ? (searchForward ? mColumns.Count - 1 : 0) : columnStart);
      for (int step = 1; step <= cellCount; step++)
      {
        int cell = ((startCell + (searchForward ? step : -step)) % cellCount + cellCount) % cellCount;
        int row = cell / mColumns.Count;
        GridColumn column = mColumns[cell % mColumns.Count];
        object value = mGridView.GetRowCellValue(row, column);
        string text = value == null ? string.Empty : value.ToString();
        if (text.IndexOf(SearchText, StringComparison.OrdinalIgnoreCase) >= 0)
        {
          mGridView.FocusedRowHandle = row;
          mGridView.FocusedColumn = column;
          return true;
        }
      }
      return false;
    }
  }
}
