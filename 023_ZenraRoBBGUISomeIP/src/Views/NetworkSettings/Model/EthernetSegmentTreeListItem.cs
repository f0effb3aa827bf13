using ZenraRo.BBGUI.SomeIP.DatamodelWrapper;

namespace ZenraRo.BBGUI.SomeIP.Views.NetworkSettings.Model
{
    /// <summary>
    /// Row of an Ethernet segment (a root row).
    /// </summary>
    internal class EthernetSegmentTreeListItem : TreeListItemPresenter
    {
        public EthernetSegmentTreeListItem(VEthernetSegment ethernetSegment)
            : base(ethernetSegment, null, TreeListItemType.EthernetSegment)
        {
        }
    }
}
