// Stand-in for DevExpress.XtraEditors.TreeListLookUpEdit (third-party DevExpress): an editor that picks a value from a tree list popup
// (the stand-in lists the rows of its data source as LookUpEdit does).
using System.Windows.Forms;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class TreeListLookUpEdit : LookUpEdit, IPopupControl
    {
        public override string EditorTypeName => "TreeListLookUpEdit";

        public new RepositoryItemTreeListLookUpEdit Properties => base.Properties as RepositoryItemTreeListLookUpEdit;

        public Control PopupWindow { get; protected set; }

        public int CalcMinHeight()
        {
            return Font.Height + 6;
        }
    }
}
