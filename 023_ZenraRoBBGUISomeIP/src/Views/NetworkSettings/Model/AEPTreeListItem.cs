using ZenraRo.BBGUI.SomeIP.DatamodelWrapper;

namespace ZenraRo.BBGUI.SomeIP.Views.NetworkSettings.Model
{
    /// <summary>
    /// Row of an application endpoint, under its network endpoint.
    /// </summary>
    internal class AEPTreeListItem : TreeListItemPresenter
    {
        public AEPTreeListItem(VAEP aep, TreeListItemPresenter parentItem)
            : base(aep, parentItem, TreeListItemType.AEP)
        {
        }
    }
}
