// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemComboBox (third-party DevExpress): a combo box's items.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemComboBox : RepositoryItemPopupBaseAutoSearch
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();

        public bool Sorted { get; set; }
    }
}
