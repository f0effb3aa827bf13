// Stand-in for DevExpress.XtraEditors.ViewInfo.PopupContainerEditViewInfo (third-party DevExpress).
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
    public class PopupContainerEditViewInfo : ButtonEditViewInfo
    {
        public PopupContainerEditViewInfo(RepositoryItem item)
            : base(item)
        {
        }
    }
}
