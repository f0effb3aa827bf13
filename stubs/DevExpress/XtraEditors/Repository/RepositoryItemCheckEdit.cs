// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit (third-party DevExpress).
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public override string EditorTypeName => "CheckEdit";

        public string Caption { get; set; } = "";
    }
}
