// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemPopupBaseAutoSearch (third-party DevExpress).
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPopupBaseAutoSearch : RepositoryItemPopupBase
    {
    }
}
