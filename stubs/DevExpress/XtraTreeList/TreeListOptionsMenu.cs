// Stand-in for DevExpress.XtraTreeList.TreeListOptionsMenu (third-party DevExpress).
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool ShowExpandCollapseItems { get; set; } = true;
        public bool ShowAutoFilterRowItem { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;

        public bool ShowConditionalFormattingItem { get; set; } = true;
    }
}
