// Stand-in for DevExpress.XtraVerticalGrid.Rows.BaseRow (third-party DevExpress): a row of a vertical grid (one field of
// the records) with child rows.
using System.ComponentModel;

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class BaseRow : Component
    {
        public BaseRow()
        {
            ChildRows = new VGridRows(this);
        }

        public string Name { get; set; } = "";
        public RowProperties Properties { get; } = new RowProperties();
        public VGridRows ChildRows { get; }
        public bool Visible { get; set; } = true;
        public bool Expanded { get; set; } = true;
        public VGridControlBase Grid { get; internal set; }
        public BaseRow ParentRow { get; internal set; }
    
        public VGridRowOptions OptionsRow { get; } = new VGridRowOptions();
    }
}
