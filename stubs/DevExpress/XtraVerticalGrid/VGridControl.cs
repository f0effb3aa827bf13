// Stand-in for DevExpress.XtraVerticalGrid.VGridControl (third-party DevExpress): a vertical grid over the records of
// its DataSource.
using System.Collections;
using System.ComponentModel;
using System.Linq;

namespace DevExpress.XtraVerticalGrid
{
    public class VGridControl : VGridControlBase
    {
        private object mDataSource;

        public VGridOptionsFilter OptionsFilter { get; } = new VGridOptionsFilter();

        public new object DataSource
        {
            get { return mDataSource; }
            set
            {
                mDataSource = value;
                RefreshGrid();
            }
        }

        private IList Records => mDataSource is IListSource source ? source.GetList() : mDataSource as IList ?? (mDataSource as IEnumerable)?.Cast<object>().ToList();

        public override int RecordCount => Records?.Count ?? 0;

        public override object GetRecordObject(int recordIndex)
        {
            IList records = Records;
            return records != null && recordIndex >= 0 && recordIndex < records.Count ? records[recordIndex] : null;
        }
    }
}
