/*
 * Builds a Columns drop-down whose entries toggle grid column visibility. A single view gets one
 * flat list, and a master/detail pair gets one submenu per view. Each menu that lists columns
 * re-reads column visibility when it opens, so the check marks match the grid.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;

namespace ZenraRo.NodeSignalPanel
{
    class VColumnsToolStripDropDownButton : ToolStripDropDownButton
    {
        public VColumnsToolStripDropDownButton(GridView masterView, string masterName,
            GridView detailView, string detailName)
        {
            AutoToolTip = false;
            Text = GlobalResources.STR_COLUMNS;
            InitSubmenu(masterView, masterName);
            InitSubmenu(detailView, detailName);
        }

        public VColumnsToolStripDropDownButton(GridView view)
        {
            AutoToolTip = false;
            Text = GlobalResources.STR_COLUMNS;
            InitMenu(view);
        }

        private void InitMenu(GridView view)
        {
            if (view == null)
            {
                return;
            }

            foreach (GridColumn col in view.Columns)
            {
                DropDownItems.Add(new VColumnToolStripMenuItem(col));
            }
            // In the flat form the button itself lists the columns, so the button is the sender
            // the handler receives.
            this.DropDownOpening += OnDropDownOpening;
        }

        /// <summary>
        /// A null view adds nothing here. In the master/detail form, one null view just omits its
        /// submenu, and two nulls leave the button empty.
        /// </summary>
        private void InitSubmenu(GridView view, string name)
        {
            if (view == null)
            {
                return;
            }

            ToolStripMenuItem masterSubMenuItem = new ToolStripMenuItem(name);
            foreach (GridColumn col in view.Columns)
            {
                masterSubMenuItem.DropDownItems.Add(new VColumnToolStripMenuItem(col));
            }
            DropDownItems.Add(masterSubMenuItem);
            masterSubMenuItem.DropDownOpening += OnDropDownOpening;
        }

        private void OnDropDownOpening(object sender, EventArgs e)
        {
            ToolStripDropDownItem dropDownItem = sender as ToolStripDropDownItem;
            if (dropDownItem == null)
            {
                return;
            }

            // Every item in the lists that get this handler is a VColumnToolStripMenuItem, which
            // the implicit cast in foreach relies on.
            foreach (VColumnToolStripMenuItem menuItem in dropDownItem.DropDownItems)
            {
                menuItem.Checked = menuItem.Column.Visible;
            }
        }
    }
}
