// Host stand-in for part 040: the native trace window's event list, which the host draws and hands to the part
// (AdviseMainTraceView). It shows the rows it is given (time, event, data), hides the rows the analysis filter
// leaves out, and finds a row for a search.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace HostStart.Trace040
{
    public class TraceEventList040 : ListView
    {
        private readonly List<string[]> mRows = new List<string[]>();
        private Func<string[], bool> mFilter = row => true;

        public TraceEventList040()
        {
            View = View.Details;
            FullRowSelect = true;
            HideSelection = false;
            MultiSelect = false;
            Columns.Add("Time", 100);
            Columns.Add("Event", 160);
            Columns.Add("Data", 300);
        }

        /// <summary>The rows given to the list (shown or not).</summary>
        public IList<string[]> Rows
        {
            get { return mRows; }
        }

        public void SetRows(IEnumerable<string[]> rows)
        {
            mRows.Clear();
            mRows.AddRange(rows);
            Refill();
        }

        public void AddRow(string[] row)
        {
            mRows.Add(row);
            if (mFilter(row))
            {
                Items.Add(new ListViewItem(row));
            }
        }

        /// <summary>Shows only the rows the filter lets pass.</summary>
        public void SetFilter(Func<string[], bool> filter)
        {
            mFilter = filter ?? (row => true);
            Refill();
        }

        /// <summary>The rows shown, in order.</summary>
        public IEnumerable<string[]> ShownRows
        {
            get { return Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()); }
        }

        /// <summary>
        /// Selects the next shown row (from the selected one, down or up) that the match accepts; false if none.
        /// </summary>
        public bool Find(Func<string[], bool> match, bool down)
        {
            int start = SelectedIndices.Count > 0 ? SelectedIndices[0] : (down ? -1 : Items.Count);
            for (int i = start + (down ? 1 : -1); i >= 0 && i < Items.Count; i += down ? 1 : -1)
            {
                string[] row = Items[i].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
                if (match(row))
                {
                    SelectedIndices.Clear();
                    Items[i].Selected = true;
                    Items[i].Focused = true;
                    Items[i].EnsureVisible();
                    return true;
                }
            }
            return false;
        }

        private void Refill()
        {
            BeginUpdate();
            Items.Clear();
            foreach (string[] row in mRows.Where(r => mFilter(r)))
            {
                Items.Add(new ListViewItem(row));
            }
            EndUpdate();
        }
    }
}
