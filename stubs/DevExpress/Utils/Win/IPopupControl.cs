// Stand-in for DevExpress.Utils.Win.IPopupControl (third-party DevExpress): an editor that opens a popup window.
using System.Windows.Forms;

namespace DevExpress.Utils.Win
{
    public interface IPopupControl
    {
        Control PopupWindow { get; }
    }
}
