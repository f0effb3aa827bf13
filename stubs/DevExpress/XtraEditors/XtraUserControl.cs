// Stand-in for DevExpress.XtraEditors.XtraUserControl (third-party DevExpress): a skinned user control.
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class XtraUserControl : UserControl
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
}
