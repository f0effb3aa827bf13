// Stand-in for DevExpress.XtraEditors.ViewInfo.MarqueeProgressBarViewInfo (third-party DevExpress).
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
    public class MarqueeProgressBarViewInfo : BaseEditViewInfo
    {
        public MarqueeProgressBarViewInfo(RepositoryItem item)
            : base(item)
        {
        }
    }
}
