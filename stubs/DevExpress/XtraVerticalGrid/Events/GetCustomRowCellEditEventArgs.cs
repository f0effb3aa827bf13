// Stand-in for DevExpress.XtraVerticalGrid.Events.GetCustomRowCellEditEventArgs (third-party DevExpress): lets the
// caller choose the editor of a row's cell.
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
        public int CellIndex => 0;
        public RepositoryItem RepositoryItem { get; set; }
    }
}
