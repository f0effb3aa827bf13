// Stand-in for DevExpress.XtraEditors.PanelControl (third-party DevExpress): a panel with a border.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraEditors
{
    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl()
        {
            // A fixed Windows border, not the real control's skinned border.
            BorderStyle = BorderStyle.FixedSingle;
        }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
