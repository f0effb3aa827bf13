// Stand-in for DevExpress.XtraEditors.BaseControl (third-party DevExpress): the base of the suite's controls, with its
// tool tip settings (kept).
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class BaseControl : Control
    {
        public DefaultBoolean AllowHtmlTextInToolTip { get; set; }
        public ToolTipIconType ToolTipIconType { get; set; }
    }
}
