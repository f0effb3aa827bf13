// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit (third-party DevExpress) (namespace DevExpress.XtraEditors.Repository).
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPictureEdit : RepositoryItem
    {
    }
}
