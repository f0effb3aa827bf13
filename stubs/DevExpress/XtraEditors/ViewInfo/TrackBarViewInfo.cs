// Stand-in for DevExpress.XtraEditors.ViewInfo.TrackBarViewInfo (third-party DevExpress).
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
    public class TrackBarViewInfo : BaseEditViewInfo
    {
        public TrackBarViewInfo(RepositoryItem item)
            : base(item)
        {
        }
    }
}
