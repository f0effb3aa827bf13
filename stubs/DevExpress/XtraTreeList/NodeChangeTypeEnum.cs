// Stand-in for DevExpress.XtraTreeList.NodeChangeTypeEnum (third-party DevExpress): what happened to a node.
namespace DevExpress.XtraTreeList
{
    public enum NodeChangeTypeEnum
    {
        Add,
        Remove,
        Expanded,
        Collapsed,
        Tag,
        CheckedState
    }
}
