/*
 * Menu item that shows and hides one grid column; its caption comes from the column, and clicking
 * toggles the column's Visible flag.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;

namespace ZenraRo.NodeSignalPanel
{
    class VColumnToolStripMenuItem : ToolStripMenuItem
    {
        private GridColumn mColumn = null;

        public VColumnToolStripMenuItem(GridColumn col)
        {
            mColumn = col;
            Text = mColumn.Caption;
            this.CheckOnClick = true;
            this.Click += new EventHandler(OnClick);
        }

        /// <summary>
        /// CheckOnClick flips the check before Click is raised, so CheckState already holds the new
        /// value here.
        /// </summary>
        private void OnClick(object sender, EventArgs e)
        {
            mColumn.Visible = (CheckState == CheckState.Checked);
        }

        public GridColumn Column
        {
            get { return mColumn; }
        }
    }
}
