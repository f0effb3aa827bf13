/*
 * Replaces a grid's column header context menu with two entries: one hides the clicked column, the
 * other opens the column chooser under its own title. Each menu item carries a VMenuInfo in its
 * Tag holding the grid view and column, and the click handlers read the target back from there.
 * ShowGridHeaderPopupMenu has the shape of a handler for the grid's popup-menu-showing event.
 */
namespace ZenraRo.NodeSignalPanel
{
    using DevExpress.Utils.Menu;
    using DevExpress.XtraGrid.Menu;
    using DevExpress.XtraGrid.Views.Grid;
    using System;
    using System.Windows.Forms;

    class VGridHelper
    {
        #region Internal Types

        internal class VMenuInfo
        {
            #region Public Fields

            public DevExpress.XtraGrid.Columns.GridColumn Column;
            public DevExpress.XtraGrid.Views.Grid.GridView View;

            #endregion

            #region Constructors

            public VMenuInfo(GridView view, DevExpress.XtraGrid.Columns.GridColumn column)
            {
                this.View = view;
                this.Column = column;
            }

            #endregion
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Only column header menus are changed; other menu types keep their default items. The
        /// remove entry is disabled when the menu has no column, while the chooser entry is always
        /// enabled.
        /// </summary>
        public static void ShowGridHeaderPopupMenu(object sender, PopupMenuShowingEventArgs e)
        {
            if (e.MenuType == GridMenuType.Column)
            {
                GridViewColumnMenu menu = e.Menu as GridViewColumnMenu;
                menu.Items.Clear();
                menu.Items.Add(CreateMenuItem(GlobalResources.STR_REMOVE_COLUMN, sender as GridView, menu.Column, OnRemoveColumnClick, menu.Column != null));
                menu.Items.Add(CreateMenuItem(GlobalResources.STR_FIELD_CHOOSER, sender as GridView, menu.Column, OnColumnChooserClick, true));
            }
        }

        static DXMenuItem CreateMenuItem(string caption, GridView view, DevExpress.XtraGrid.Columns.GridColumn column, EventHandler handler, bool enabled)
        {
            return new DXMenuItem(caption, handler) { Tag = new VMenuInfo(view, column), Enabled = enabled };
        }

        /// <summary>
        /// Hides the column rather than deleting it, so the column chooser can still list it and
        /// bring it back.
        /// </summary>
        static void OnRemoveColumnClick(object sender, EventArgs e)
        {
            DXMenuItem menu = sender as DXMenuItem;
            VMenuInfo info = menu.Tag as VMenuInfo;
            if (info == null) return;
            info.Column.Visible = false;
        }

        /// <summary>
        /// Opens the customization form, hides it, sets its caption and shows it again, so the form
        /// reappears with the chooser title.
        /// </summary>
        static void OnColumnChooserClick(object sender, EventArgs e)
        {
            DXMenuItem menu = sender as DXMenuItem;
            VMenuInfo info = menu.Tag as VMenuInfo;
            if (info == null) return;
            info.View.ShowCustomization();
            info.View.CustomizationForm.Hide();
            info.View.CustomizationForm.Text = GlobalResources.STR_FIELD_CHOOSER_TITLE;
            info.View.CustomizationForm.Show(null);
        }

        #endregion

    }
}
