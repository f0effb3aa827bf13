// Stand-in for DevExpress.XtraEditors.XtraScrollableControl (third-party DevExpress): a panel that scrolls.
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraEditors
{
    public class XtraScrollableControl : Panel
    {
        public XtraScrollableControl()
        {
            AutoScroll = true;
        }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }
}
