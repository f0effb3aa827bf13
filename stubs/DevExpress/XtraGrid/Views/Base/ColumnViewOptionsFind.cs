// Stand-in for DevExpress.XtraGrid.Views.Base.ColumnViewOptionsFind (third-party DevExpress).
namespace DevExpress.XtraGrid.Views.Base
{
    public class ColumnViewOptionsFind
    {
        public bool AllowFindPanel { get; set; } = true;

        public bool AlwaysVisible { get; set; }
        public bool ShowCloseButton { get; set; } = true;
    }
}
