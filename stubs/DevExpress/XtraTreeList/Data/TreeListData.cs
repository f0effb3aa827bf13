// Stand-in for DevExpress.XtraTreeList.Data.TreeListData (third-party DevExpress): the records behind the nodes of a
// bound TreeList; a node's Id is the index of its record; a value written to a field of another type is converted to it
// (the field's converter, else IConvertible), as the grid's SetRowCellValue does.
namespace DevExpress.XtraTreeList.Data
{
    public abstract class TreeListData
    {
        protected TreeListData(TreeListDataHelper helper)
        {
            DataHelper = helper;
        }

        public TreeListDataHelper DataHelper { get; }

        public virtual object GetDataRow(int nodeID)
        {
            return null;
        }

        /// <summary>Creates the nodes of the records through DataHelper.CreateNode.</summary>
        protected internal virtual void CreateAllNodes()
        {
        }

        /// <summary>The value of the field (a column's FieldName) of the record with the given index.</summary>
        public virtual object GetValue(int nodeID, object columnID)
        {
            mLastNodeID = nodeID;
            DataColumnInfo info = GetColumnInfo(columnID);
            object record = GetDataRow(nodeID);
            return info != null && record != null ? info.Descriptor.GetValue(record) : null;
        }

        /// <summary>Writes a value to the field of the record with the given index.</summary>
        public bool SetValue(int nodeID, object columnID, object value)
        {
            return SetValueCore(nodeID, columnID, value);
        }

        protected virtual bool SetValueCore(int nodeID, object columnID, object value)
        {
            mLastNodeID = nodeID;
            DataColumnInfo info = GetColumnInfo(columnID);
            object record = GetDataRow(nodeID);
            if (info == null || record == null || info.Descriptor.IsReadOnly)
            {
                return false;
            }
            SetValueCore(info, nodeID, record, value);
            return true;
        }

        protected virtual void SetValueCore(DataColumnInfo info, int nodeID, object listItem, object value)
        {
            info.Descriptor.SetValue(listItem, DevExpress.Data.FieldValue.ConvertTo(info.Descriptor, value));
        }

        private int mLastNodeID;

        protected DataColumnInfo GetColumnInfo(object columnID)
        {
            string field = columnID as string ?? (columnID as DevExpress.XtraTreeList.Columns.TreeListColumn)?.FieldName;
            object record = GetDataRow(mLastNodeID);
            System.ComponentModel.PropertyDescriptor descriptor = record != null && !string.IsNullOrEmpty(field)
                ? System.ComponentModel.TypeDescriptor.GetProperties(record).Find(field, false) : null;
            return descriptor != null ? new DataColumnInfo(descriptor) : null;
        }
    }
}
