// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit (third-party DevExpress).
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        public override string EditorTypeName => "HyperLinkEdit";
    }
}
