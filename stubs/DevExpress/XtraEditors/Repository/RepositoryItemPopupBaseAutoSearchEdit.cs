// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemPopupBaseAutoSearchEdit (third-party DevExpress).
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPopupBaseAutoSearchEdit : RepositoryItemPopupBase
    {
    }
}
