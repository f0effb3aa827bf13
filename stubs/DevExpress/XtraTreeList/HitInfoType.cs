// Stand-in for DevExpress.XtraTreeList.HitInfoType (third-party DevExpress): what a point in a TreeList hits.
namespace DevExpress.XtraTreeList
{
    public enum HitInfoType
    {
        None,
        Empty,
        Cell,
        Button,
        StateImage,
        SelectImage,
        Column,
        Row,
        ButtonObject,
        RowIndent,
    }
}
