// Stand-in for DevExpress.XtraEditors.ControlNavigator (third-party DevExpress): the record navigator a grid can show;
// the stand-in keeps its settings and shows nothing.
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class ControlNavigator : BaseControl
    {
        public DefaultBoolean AllowHtmlTextInToolTip { get; set; }
        public AnchorStyles Anchor { get; set; }
        public ImageLayout BackgroundImageLayout { get; set; }
        public ImeMode ImeMode { get; set; }
        public NavigatorButtonsTextLocation TextLocation { get; set; }
        public ToolTipIconType ToolTipIconType { get; set; }

        public string ToolTip { get; set; }
        public string ToolTipTitle { get; set; }
        public System.Drawing.Image BackgroundImage { get; set; }
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }
    

        public System.Drawing.Size MaximumSize { get; set; }
    }
}
