// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup (third-party DevExpress).
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public override string EditorTypeName => "RadioGroup";
    }
}
