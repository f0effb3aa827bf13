// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit (third-party DevExpress).
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName => "CheckedComboBoxEdit";

        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();

        public bool ShowButtons { get; set; } = true;

        public bool ShowPopupCloseButton { get; set; } = true;

        public BorderStyles ButtonsStyle { get; set; }
    }
}
