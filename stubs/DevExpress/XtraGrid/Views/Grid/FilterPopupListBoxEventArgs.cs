// Stand-in for DevExpress.XtraGrid.Views.Grid.FilterPopupListBoxEventArgs (third-party DevExpress): the values an
// auto-filter drop-down offers.
using System;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class FilterPopupListBoxEventArgs : EventArgs
    {
        public FilterPopupListBoxEventArgs(GridColumn column, RepositoryItemComboBox comboBox)
        {
            Column = column;
            ComboBox = comboBox;
        }

        public GridColumn Column { get; }
        public RepositoryItemComboBox ComboBox { get; }
    }
}
