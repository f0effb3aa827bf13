// Stand-in for DevExpress.XtraGrid.Columns.GridColumnCollection (third-party DevExpress): the columns of a view.
using System.Collections.ObjectModel;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly ColumnView mView;

        public GridColumnCollection(ColumnView view)
        {
            mView = view;
        }

        public GridColumn this[string fieldName] => ColumnByFieldName(fieldName);

        public GridColumn ColumnByFieldName(string fieldName)
        {
            foreach (GridColumn column in this)
            {
                if (column.FieldName == fieldName)
                {
                    return column;
                }
            }
            return null;
        }

        public GridColumn AddField(string fieldName)
        {
            var column = new GridColumn { FieldName = fieldName, Name = "col" + fieldName };
            Add(column);
            return column;
        }

        public GridColumn AddVisible(string fieldName)
        {
            GridColumn column = AddField(fieldName);
            column.Visible = true;
            return column;
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn column in columns)
            {
                Add(column);
            }
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            item.View = mView;
            base.InsertItem(index, item);
            mView?.LayoutChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].View = null;
            base.RemoveItem(index);
            mView?.LayoutChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            mView?.LayoutChanged();
        }

        public GridColumn ColumnByName(string name)
        {
            foreach (GridColumn column in this)
            {
                if (column.Name == name)
                {
                    return column;
                }
            }
            return null;
        }
    }
}
