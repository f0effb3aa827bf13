/*
 * Shows one checkable row per default-layout column with its default width. It hands the checked
 * names back in row order, and the page controller builds the own layout from them.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Vector.Common.Forms;

namespace ZenraRo.TestTrace
{
    /// <summary>
    /// View of the columns page: the default layout's columns, checked where the own layout shows them.
    /// </summary>
    public class PageColumnsCfgView : ConfigurationPageView
    {
        private ListView mColumnList;

        public PageColumnsCfgView()
            : base()
        {
            // Details view with check boxes: the check state is the only user input, and the Width
            // column only displays the default width.
            mColumnList = new ListView();
            mColumnList.Name = "mColumnList";
            mColumnList.View = System.Windows.Forms.View.Details;
            mColumnList.CheckBoxes = true;
            mColumnList.FullRowSelect = true;
            mColumnList.Columns.Add("Column", 200);
            mColumnList.Columns.Add("Width", 80);
            mColumnList.Dock = DockStyle.Fill;
            Controls.Add(mColumnList);
        }

        /// <summary>
        /// Lists the default layout's columns; without an own layout all are checked.
        /// </summary>
        internal void SetColumns(ColumnLayout defaultLayout, ColumnLayout ownLayout)
        {
            // Clearing first lets the list be refilled without duplicate rows.
            mColumnList.Items.Clear();
            foreach (Column column in defaultLayout.Columns)
            {
                ListViewItem item = new ListViewItem(column.ColumnName);
                item.SubItems.Add(column.ColumnWidth.ToString());
                // A row is checked when the own layout has a column of the same name; columns are
                // matched by name only.
                item.Checked = (ownLayout == null) || ownLayout.Columns.Exists(delegate(Column own) { return own.ColumnName == column.ColumnName; });
                mColumnList.Items.Add(item);
            }
        }

        internal ListView ColumnList
        {
            get { return mColumnList; }
        }

        internal IList<string> CheckedColumns
        {
            get
            {
                // Built anew on each read from the current check states, in row order, which is
                // the default layout's order.
                List<string> names = new List<string>();
                foreach (ListViewItem item in mColumnList.Items)
                {
                    if (item.Checked)
                    {
                        names.Add(item.Text);
                    }
                }
                return names;
            }
        }
    }
}
