// Host stand-in for part 034: the native trace control the host draws, a plain grid that shows the rows it
// is given (marker, time, type, name, verdict, comment).
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace HostStart.TestTrace034
{
    /// <summary>
    /// Shows the rows it is given; the row of each grid line is in its Tag.
    /// </summary>
    public class TraceRowsView : DataGridView
    {
        public TraceRowsView()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            ReadOnly = true;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            BackgroundColor = SystemColors.Window;
            Columns.Add("Marker", "Marker");
            Columns.Add("Time", "Time");
            Columns.Add("Type", "Type");
            Columns.Add("Name", "Name");
            Columns.Add("Verdict", "Verdict");
            Columns.Add("Comment", "Comment");
            Columns[0].Width = 70;
            Columns[3].Width = 200;
            Columns[5].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            foreach (DataGridViewColumn column in Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.Programmatic;
            }
        }

        /// <summary>
        /// Shows the rows, the time absolute (seconds) or as the difference to the row before; failed verdicts in red.
        /// </summary>
        public void ShowRows(IList<TraceRow> rows, bool diffTime, int decimalPlaces, bool highlightFailed)
        {
            Rows.Clear();
            long previous = 0;
            string format = "F" + decimalPlaces;
            foreach (TraceRow row in rows)
            {
                double seconds = (diffTime ? row.TimeNS - previous : row.TimeNS) / 1e9;
                previous = row.TimeNS;
                string marker = (row.MarkerID != 0 && !row.MarkerHidden) ? row.MarkerName : "";
                int index = Rows.Add(marker, seconds.ToString(format), row.KindName, row.Name, row.Verdict, row.Comment);
                Rows[index].Tag = row;
                if (highlightFailed && row.Verdict == "fail")
                {
                    Rows[index].DefaultCellStyle.ForeColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// The row of the selected line (the current one first), null without one.
        /// </summary>
        public TraceRow SelectedRow
        {
            get
            {
                if (CurrentRow != null && CurrentRow.Selected)
                {
                    return CurrentRow.Tag as TraceRow;
                }
                return SelectedRows.Count > 0 ? SelectedRows[0].Tag as TraceRow : null;
            }
        }

        /// <summary>
        /// Selects the line of the row and scrolls it into view; false when the row is not shown.
        /// </summary>
        public bool SelectRow(TraceRow row)
        {
            foreach (DataGridViewRow line in Rows)
            {
                if (line.Tag == row)
                {
                    ClearSelection();
                    line.Selected = true;
                    CurrentCell = line.Cells[1];
                    return true;
                }
            }
            return false;
        }
    }
}
