// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit (third-party DevExpress) (namespace DevExpress.XtraEditors.Repository).
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public bool ShowMenu { get; set; } = true;
        public DevExpress.XtraEditors.Controls.PictureSizeMode SizeMode { get; set; }

        /// <summary>A picture has no text.</summary>
        public override string GetDisplayText(object editValue)
        {
            return editValue is System.Drawing.Image ? string.Empty : base.GetDisplayText(editValue);
        }
    }
}
