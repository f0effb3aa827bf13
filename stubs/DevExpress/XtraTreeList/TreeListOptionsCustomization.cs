// Stand-in for DevExpress.XtraTreeList.TreeListOptionsCustomization (third-party DevExpress): what the user may change.
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;

        public bool AllowSort { get; set; } = true;
        public bool AllowBandMoving { get; set; } = true;
    }
}
