// Stand-in for DevExpress.XtraEditors.TreeListLookUpEdit (third-party DevExpress): an editor that picks a value from a tree list popup.
using System.Windows.Forms;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class TreeListLookUpEdit : PopupBaseEdit, IPopupControl
    {
        public new RepositoryItemTreeListLookUpEdit Properties
        {
            get { return mProperties ?? (mProperties = new RepositoryItemTreeListLookUpEdit()); }
        }

        public Control PopupWindow { get; protected set; }

        public int CalcMinHeight()
        {
            return Font.Height + 6;
        }

        private RepositoryItemTreeListLookUpEdit mProperties;
    }
}
