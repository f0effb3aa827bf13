// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit (third-party DevExpress): the settings of a
// multi-line text editor in a grid column.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public override string EditorTypeName => "MemoEdit";

        public bool WordWrap { get; set; } = true;
    }
}
