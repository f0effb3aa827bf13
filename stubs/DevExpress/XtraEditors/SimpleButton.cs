// Stand-in for DevExpress.XtraEditors.SimpleButton (third-party DevExpress): a push button.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class SimpleButton : Button
    {
    }
}
