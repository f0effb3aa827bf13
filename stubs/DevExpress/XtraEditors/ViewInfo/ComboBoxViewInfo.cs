// Stand-in for DevExpress.XtraEditors.ViewInfo.ComboBoxViewInfo (third-party DevExpress).
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
    public class ComboBoxViewInfo : ButtonEditViewInfo
    {
        public ComboBoxViewInfo(RepositoryItem item)
            : base(item)
        {
        }
    }
}
