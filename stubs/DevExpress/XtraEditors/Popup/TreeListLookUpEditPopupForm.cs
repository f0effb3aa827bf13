// Stand-in for DevExpress.XtraEditors.Popup.TreeListLookUpEditPopupForm (third-party DevExpress): the popup window of a TreeListLookUpEdit.
namespace DevExpress.XtraEditors.Popup
{
    public class TreeListLookUpEditPopupForm : PopupBaseForm
    {
        public TreeListLookUpEditPopupForm(TreeListLookUpEdit ownerEdit)
            : base(ownerEdit)
        {
        }
    }
}
