// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit (third-party DevExpress): a lookup whose popup list is a
// tree list.
using DevExpress.Utils;
using DevExpress.XtraTreeList;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTreeListLookUpEdit : RepositoryItemLookUpEdit
    {
        public override string EditorTypeName => "TreeListLookUpEdit";

        public TreeList TreeList { get; set; }
        public DefaultBoolean AllowDropDownWhenReadOnly { get; set; }
    }
}
