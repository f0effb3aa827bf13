/*
 * Gives NavigationTree a view info whose resource cache is a CustomResourceInfo. Once the base
 * resources are built, it sets the level width to 6. If RC were not a CustomResourceInfo, the
 * as-cast would yield null and the call would throw.
 */
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.ViewInfo;

namespace JaldaNex.IO.View.Navigator
{
    internal class CustomTreeListViewInfo : TreeListViewInfo
    {
        public CustomTreeListViewInfo(NavigationTree tree): base(tree)
        {
        }

        protected override ResourceInfo CreateResourceCache()
        {
            return new CustomResourceInfo(this);
        }

        public override void CreateResources()
        {
            base.CreateResources();

            var rcExtended = RC as CustomResourceInfo;
            rcExtended.SetLevelWidthEx(6);
        }
    }
}
