// Stand-in for DevExpress.XtraTreeList.Data.TreeListVirtualDataHelper (third-party DevExpress): the virtual mode of a
// TreeList (the stand-in has none; it binds list data sources).
namespace DevExpress.XtraTreeList.Data
{
    public class TreeListVirtualDataHelper
    {
    }
}
