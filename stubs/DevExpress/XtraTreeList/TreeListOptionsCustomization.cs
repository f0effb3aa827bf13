// Stand-in for DevExpress.XtraTreeList.TreeListOptionsCustomization (third-party DevExpress).
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
    }
}
