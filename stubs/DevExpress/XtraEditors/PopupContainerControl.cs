// Stand-in for DevExpress.XtraEditors.PopupContainerControl (third-party DevExpress): the panel a PopupContainerEdit
// shows in its drop-down.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class PopupContainerControl : Panel
    {
    }
}
