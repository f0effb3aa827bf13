// Stand-in for DevExpress.XtraGrid.Views.Grid.GridOptionsBehavior (third-party DevExpress).
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public EditorShowMode EditorShowMode { get; set; }
        public bool ImmediateUpdateRowPosition { get; set; } = true;
        public bool AutoExpandAllGroups { get; set; }
        public bool FocusLeaveOnTab { get; set; }

        public DevExpress.Utils.DefaultBoolean AllowAddRows { get; set; }
        public DevExpress.Utils.DefaultBoolean AllowDeleteRows { get; set; }
        public DevExpress.Utils.DefaultBoolean AllowFixedGroups { get; set; }
        public bool AutoUpdateTotalSummary { get; set; } = true;
        public bool SmartVertScrollBar { get; set; } = true;

        public DevExpress.Data.CacheRowValuesMode CacheValuesOnRowUpdating { get; set; }
    }
}
