// Stand-in for DevExpress.XtraEditors.ViewInfo.ColorEditViewInfo (third-party DevExpress): lays a colour editor out.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
    public class ColorEditViewInfo : ButtonEditViewInfo
    {
        public ColorEditViewInfo(RepositoryItem item)
            : base(item)
        {
        }
    }
}
