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
    
        /// <summary>What the check painter draws: glyph, caption and their bounds.</summary>
        public DevExpress.Utils.Drawing.BaseCheckObjectInfoArgs CheckInfo { get; } = new DevExpress.Utils.Drawing.BaseCheckObjectInfoArgs();

        public DevExpress.Utils.Drawing.CheckObjectPainter CheckPainter { get; } = new DevExpress.Utils.Drawing.CheckObjectPainter();
    }
}
