using ZenraRo.BBGUI.SomeIP.DatamodelWrapper;

namespace ZenraRo.BBGUI.SomeIP.Views.NetworkSettings.Model
{
    /// <summary>
    /// Row of an IPv4 or IPv6 configuration, under its Ethernet segment.
    /// </summary>
    internal class IPConfigTreeListItem : TreeListItemPresenter
    {
        public IPConfigTreeListItem(VIPConfig ipConfig, TreeListItemPresenter parentItem, TreeListItemType itemType)
            : base(ipConfig, parentItem, itemType)
        {
        }
    }
}
