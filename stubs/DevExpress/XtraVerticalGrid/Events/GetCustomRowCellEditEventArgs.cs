// Stand-in for DevExpress.XtraVerticalGrid.Events.GetCustomRowCellEditEventArgs (third-party DevExpress): the editor a
// row's cell opens with; the handler may replace RepositoryItem.
using System;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid.Events
{
    public class GetCustomRowCellEditEventArgs : EventArgs
    {
        public GetCustomRowCellEditEventArgs(BaseRow row, int recordIndex, RepositoryItem repositoryItem)
        {
            Row = row;
            RecordIndex = recordIndex;
            RepositoryItem = repositoryItem;
        }

        public BaseRow Row { get; }
        public int RecordIndex { get; }
        public RepositoryItem RepositoryItem { get; set; }
    }
}
