// Stand-in for the maker popup list editor's repository item (a text editor whose popup lists symbols) (namespace Vector.PopupList.Editors).
using DevExpress.XtraEditors.Repository;

namespace Vector.PopupList.Editors
{
    public class RepositoryItemPopupListEdit : RepositoryItemButtonEdit
    {
    }
}
