// Stand-in for DevExpress.XtraEditors.LookUpEdit (third-party DevExpress): an editor that picks a value from a list.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class LookUpEdit : PopupBaseEdit
    {
        public new RepositoryItemLookUpEdit Properties
        {
            get { return mProperties ?? (mProperties = new RepositoryItemLookUpEdit()); }
        }

        private RepositoryItemLookUpEdit mProperties;
    }
}
