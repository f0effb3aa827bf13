using ZenraRo.BBGUI.SomeIP.DatamodelWrapper;

namespace ZenraRo.BBGUI.SomeIP.Views.NetworkSettings.Model
{
    /// <summary>
    /// Row of a network endpoint, under its IP configuration (multicast: under its Ethernet segment).
    /// </summary>
    internal class NEPTreeListItem : TreeListItemPresenter
    {
        public NEPTreeListItem(VNEP nep, TreeListItemPresenter parentItem, TreeListItemType itemType)
            : base(nep, parentItem, itemType)
        {
        }
    }
}
