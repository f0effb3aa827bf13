// Stand-in for DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo (third-party DevExpress).
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
    public class CheckEditViewInfo : BaseEditViewInfo
    {
        public CheckEditViewInfo(RepositoryItem item)
            : base(item)
        {
        }
    }
}
