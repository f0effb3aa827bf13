// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemBaseProgressBar (third-party DevExpress).
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemBaseProgressBar : RepositoryItem
    {
    }
}
