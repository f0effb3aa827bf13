/*
 * Subclasses the DevExpress tree resource cache only so that its protected SetLevelWidth can be
 * called from outside through SetLevelWidthEx.
 */
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.ViewInfo;

namespace JaldaNex.IO.View.Navigator
{
    internal class CustomResourceInfo : ResourceInfo
    {
        public CustomResourceInfo(TreeListViewInfo viewInfo)
            : base(viewInfo)
        {
        }

        public void SetLevelWidthEx(int levelWidth)
        {
            SetLevelWidth(levelWidth);
        }
    }
}
