// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit (third-party DevExpress): a multi-line text editor.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public bool WordWrap { get; set; } = true;
        public System.Windows.Forms.ScrollBars ScrollBars { get; set; }
    }
}
