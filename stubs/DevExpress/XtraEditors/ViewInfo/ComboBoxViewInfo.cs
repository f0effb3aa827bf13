// Stand-in for DevExpress.XtraEditors.ViewInfo.ComboBoxViewInfo (third-party DevExpress): the shown state of a combo box cell.
namespace DevExpress.XtraEditors.ViewInfo
{
    public class ComboBoxViewInfo : ButtonEditViewInfo
    {
        public ComboBoxViewInfo(DevExpress.XtraEditors.Repository.RepositoryItem item)
            : base(item)
        {
        }

        /// <summary>The drawing info of one of the editor's buttons.</summary>
        public DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs ButtonInfoByButton(DevExpress.XtraEditors.Controls.EditorButton button)
        {
            return new DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs(button);
        }
    }
}
